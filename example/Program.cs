// Does the control processor's part for one module: creates it, starts it as the processor would,
// then sets its inputs from standard input and prints every output it drives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Crestron.Logos.SplusObjects;

static class Program
{
    static readonly string[] Names = { "TORBEVEL", "PRIRITRA", "PRIRITRA_FB_PROCESSOR", "PRIRITRA_SEPARATE", "TELVILOR_VOL_CONTROL", "TELVILOR_VOL_ONSTART", "TELVILOR_VOL_SERIAL_DBS" };
    const string Usage = "a <join> <value>    set an analog input\ns <join> <text>     send text to a serial input (\\r, \\n and \\xHH allowed)";

    static int Main( string[] args )
    {
        // Anything but exactly one argument becomes the empty name, which is not listed, so it
        // ends with the usage text and exit code 2.
        string name = args.Length == 1 ? args[0] : "";
        if ( Array.IndexOf( Names, name ) < 0 )
        {
            Console.Error.WriteLine( "usage: Example <module>, one of: " + string.Join( ", ", Names ) );
            return 2;
        }

        Type type = typeof( UserModule_TORBEVEL.UserModuleClass_TORBEVEL ).Assembly.GetType( $"UserModule_{name}.UserModuleClass_{name}" );
        var module = (SplusObject)Activator.CreateInstance( type, name, "1", CrestronStringEncoding.eEncodingASCII );
        // The handlers are attached before the initialize calls and FunctionMain, so outputs
        // driven during start-up are printed too.
        module.AnalogOutputDriven += ( join, value ) => Console.WriteLine( $"analog output {join}: {value}" );
        module.SerialOutputDriven += ( join, text ) => Console.WriteLine( $"serial output {join}: {Escape( text )}" );
        // Both initialize calls return before FunctionMain runs, which is the order
        // WaitForInitializationComplete relies on.
        module.LogosSplusInitialize();
        module.LogosSimplSharpInitialize();
        module.FunctionMain( null );

        string line;
        while ( ( line = Console.ReadLine() ) != null )
        {
            // At most three parts, so serial text keeps its own spaces: "s 0 #AV 5>3" gives "s",
            // "0" and "#AV 5>3".
            string[] parts = line.Split( ' ', 3 );
            // A bad number, a value above 65535, or a join missing from the module's input
            // dictionaries prints the usage text, and reading goes on.
            try
            {
                if ( parts.Length == 3 && parts[0] == "a" )
                    module.SetAnalogInput( uint.Parse( parts[1] ), ushort.Parse( parts[2] ) );
                else if ( parts.Length == 3 && parts[0] == "s" )
                    module.SetSerialInput( uint.Parse( parts[1] ), Unescape( parts[2] ) );
                else
                    Console.WriteLine( Usage );
            }
            catch ( Exception e ) when ( e is FormatException || e is OverflowException || e is KeyNotFoundException )
            {
                Console.WriteLine( Usage );
            }
        }
        // Reached only at the end of standard input.
        return 0;
    }

    static string Unescape( string text )
    {
        // Only \r, \n and \x with exactly two hex digits are replaced; any other backslash stays
        // as typed.
        return Regex.Replace( text, @"\\(r|n|x[0-9A-Fa-f]{2})", m =>
            m.Value == @"\r" ? "\r" : m.Value == @"\n" ? "\n" : ( (char)int.Parse( m.Value.Substring( 2 ), NumberStyles.HexNumber ) ).ToString() );
    }

    static string Escape( string text )
    {
        // Printable form of output text: CR and LF show as \r and \n, other characters below space
        // and DEL as \x with two upper-case hex digits, so char 27 prints as \x1B.
        var escaped = new StringBuilder();
        foreach ( char c in text )
            escaped.Append( c == '\r' ? @"\r" : c == '\n' ? @"\n" : c < ' ' || c == 127 ? $"\\x{(int)c:X2}" : c.ToString() );
        return escaped.ToString();
    }
}
