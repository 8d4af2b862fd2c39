// Stand-in for the control processor's SIMPL+ runtime: the SIMPL+ string and number functions the
// modules call. Positions are 1-based and a missing match is 0, as in SIMPL+.
using System;
using System.Globalization;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue( int value ) { return value != 0; }

        public static int BoolToInt( bool value ) { return value ? 1 : 0; }

        public static int Find( string match, CrestronString source )
        {
            return source.Value.IndexOf( match, StringComparison.Ordinal ) + 1;
        }

        /// <summary>
        /// Cut short at the end of the text, and empty past it.
        /// </summary>
        public static string Mid( CrestronString source, int start, int count )
        {
            string text = source.Value;
            if ( start < 1 || start > text.Length )
                return "";
            return text.Substring( start - 1, Math.Min( count, text.Length - start + 1 ) );
        }

        /// <summary>
        /// The value of the first run of digits, or 0 when there is none.
        /// </summary>
        public static int Atoi( CrestronString source )
        {
            string text = source.Value;
            int i = 0;
            while ( i < text.Length && !char.IsAsciiDigit( text[i] ) )
                i++;
            int value = 0;
            for ( ; i < text.Length && char.IsAsciiDigit( text[i] ); i++ )
                value = value * 10 + ( text[i] - '0' );
            return value;
        }

        public static string ItoA( int value ) { return value.ToString( CultureInfo.InvariantCulture ); }

        public static string Chr( int code ) { return ( (char)code ).ToString(); }

        public static void ClearBuffer( CrestronString buffer ) { buffer.UpdateValue( "" ); }

        public static int GetLastModifiedArrayIndex( SignalEventArgs args ) { return args.ArrayIndex; }
    }
}
