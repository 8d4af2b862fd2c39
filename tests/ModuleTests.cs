/*
 * Tests drive each module through the stub runtime. Started creates a module by name the same way
 * the example host does, subscribes to both output events, runs start-up and records each driven
 * output in order. Analog and Serial return the same Started, so inputs chain. Each assertion
 * compares the whole recorded list, so extra outputs, missing outputs or a changed order all fail.
 * ModuleJobs checks the commands and feedback of each module, and ReplyRules checks replies
 * without the expected prefix and edge cases of the feedback processor.
 */
using System;
using System.Collections.Generic;
using Crestron.Logos.SplusObjects;
using Xunit;

/// <summary>
/// Starts a module as the processor does and records every output it drives, as "a{join}={value}"
/// or "s{join}={text}".
/// </summary>
sealed class Started
{
    readonly SplusObject _module;
    /// <summary>
    /// In driving order; an output driven twice appears twice.
    /// </summary>
    public readonly List<string> Driven = new List<string>();

    public Started( string name )
    {
        Type type = typeof( UserModule_TORBEVEL.UserModuleClass_TORBEVEL ).Assembly.GetType( $"UserModule_{name}.UserModuleClass_{name}" );
        _module = (SplusObject)Activator.CreateInstance( type, name, "1", CrestronStringEncoding.eEncodingASCII );
        // Subscribed before start-up, so an exact-list assertion also covers anything driven while
        // the module starts.
        _module.AnalogOutputDriven += ( join, value ) => Driven.Add( $"a{join}={value}" );
        _module.SerialOutputDriven += ( join, text ) => Driven.Add( $"s{join}={text}" );
        _module.LogosSplusInitialize();
        _module.LogosSimplSharpInitialize();
        _module.FunctionMain( null );
    }

    public Started Analog( uint join, ushort value ) { _module.SetAnalogInput( join, value ); return this; }

    /// <summary>
    /// Every serial value goes to string input join 0.
    /// </summary>
    public Started Serial( string text ) { _module.SetSerialInput( 0, text ); return this; }
}

public class ModuleJobs
{
    [Fact]
    public void TorbevelReplySetsTheTaggedFeedback()
    {
        Assert.Equal( new[] { "a4=3", "a5=2" }, new Started( "TORBEVEL" ).Serial( "~01@VID 3>5\r\n" ).Serial( "\n~01@VID 2>6\r\n" ).Driven );
    }

    [Fact]
    public void PriritraOutputChangeSendsRouteCommand()
    {
        // Analog input 3 set to 5 gives "#AV 5>3\r": the value comes first and the join second.
        Assert.Equal( new[] { "s0=#AV 5>3\r" }, new Started( "PRIRITRA" ).Analog( 3, 5 ).Driven );
    }

    [Fact]
    public void PriritraReplySetsTheTaggedFeedback()
    {
        // Reply "AV 4>2" drives a2=4: the number after ">" picks the join, and the number before
        // it is the value.
        Assert.Equal( new[] { "a2=4", "a1=6" }, new Started( "PRIRITRA" ).Serial( "~01@AV 4>2\r\n" ).Serial( "\n~01@AV 6>1\r\n" ).Driven );
    }

    [Fact]
    public void FbProcessorReadsFourFieldsOfVideoAndAudioReplies()
    {
        var module = new Started( "PRIRITRA_FB_PROCESSOR" ).Serial( "~01@VID 4>1,3>2,2>3,1>4" ).Serial( "~01@AUD 4>1,1>2,2>3,3>4" ).Serial( "\n~01@VID 1>1,2>2,3>3,4>4" );
        // Each VID reply drives joins 0 to 3 and each AUD reply drives joins 4 to 7, using the
        // number before ">" in each field: "4>1,3>2,2>3,1>4" gives a0=4, a1=3, a2=2 and a3=1.
        Assert.Equal( new[] { "a0=4", "a1=3", "a2=2", "a3=1", "a4=4", "a5=1", "a6=2", "a7=3", "a0=1", "a1=2", "a2=3", "a3=4" }, module.Driven );
    }

    [Fact]
    public void SeparateSendsVideoAndAudioRoutes()
    {
        var module = new Started( "PRIRITRA_SEPARATE" ).Analog( 2, 3 ).Analog( 8, 1 );
        // Analog 2 set to 3 sends "#VID 3>2"; analog 8 set to 1 sends "#AUD 1>4".
        Assert.Equal( new[] { "s0=#VID 3>2\r", "s0=#AUD 1>4\r" }, module.Driven );
    }

    [Fact]
    public void SeparateRepliesSetVideoAndAudioFeedback()
    {
        var module = new Started( "PRIRITRA_SEPARATE" ).Serial( "~01@VID 3>2\r\n" ).Serial( "~01@AUD 2>4\r\n" ).Serial( "\n~01@VID 2>3\r\n" );
        Assert.Equal( new[] { "a2=3", "a8=2", "a3=2" }, module.Driven );
    }

    [Fact]
    public void VolControlSendsSignedOffsetFrom91()
    {
        var module = new Started( "TELVILOR_VOL_CONTROL" ).Analog( 1, 80 ).Analog( 2, 91 ).Analog( 4, 100 );
        // The sent level is the value minus 91: 80 gives -11, 91 gives 0 and 100 gives 9.
        Assert.Equal( new[] { "s0=#ADL 2,1,-11\r", "s0=#ADL 2,2,0\r", "s0=#ADL 2,4,9\r" }, module.Driven );
    }

    [Fact]
    public void VolControlRepliesSetLevelAround91()
    {
        var module = new Started( "TELVILOR_VOL_CONTROL" ).Serial( "~01@AUD-LVL OUT,2,-11\r\n" ).Serial( "~01@AUD-LVL OUT,3,09\r\n" ).Serial( "\n~01@AUD-LVL OUT,1,-20\r\n" );
        // The reverse of sending: 91 plus the reply level, on the reply's join: -11 gives 80, 09
        // gives 100 and -20 gives 71.
        Assert.Equal( new[] { "a2=80", "a3=100", "a1=71" }, module.Driven );
    }

    [Fact]
    public void VolOnStartReportsSetLevelAround91()
    {
        var module = new Started( "TELVILOR_VOL_ONSTART" ).Serial( "~01@AUD-LVL 2,3,-20\r\n" ).Serial( "~01@AUD-LVL 2,1,15\r\n" ).Serial( "\n~01@AUD-LVL 2,4,05\r\n" );
        // The join is one less than the middle field, and the value is 91 plus the level:
        // "2,3,-20" gives a2=71 and "2,1,15" gives a0=106.
        Assert.Equal( new[] { "a2=71", "a0=106", "a3=96" }, module.Driven );
    }

    [Fact]
    public void SerialDbsWritesSignedDecibels()
    {
        var module = new Started( "TELVILOR_VOL_SERIAL_DBS" ).Analog( 0, 80 ).Analog( 1, 91 ).Analog( 3, 100 );
        // Analog input n drives serial output n with the value minus 91 followed by "dB".
        Assert.Equal( new[] { "s0=-11dB", "s1=0dB", "s3=9dB" }, module.Driven );
    }
}

public class ReplyRules
{
    [Theory]
    [InlineData( "TORBEVEL", "~01@AV 3>5\r\n" )]
    [InlineData( "PRIRITRA", "~01@VID 3>5\r\n" )]
    [InlineData( "PRIRITRA_FB_PROCESSOR", "~02@VID 4>1,3>2,2>3,1>4" )]
    [InlineData( "PRIRITRA_SEPARATE", "~01@AV 3>2\r\n" )]
    [InlineData( "TELVILOR_VOL_CONTROL", "~01@AUD-LVL IN,1,-11\r\n" )]
    [InlineData( "TELVILOR_VOL_ONSTART", "~01@AUD-LVL 1,1,-11\r\n" )]
    public void ReplyWithoutThePrefixChangesNoOutput( string name, string reply )
    {
        // Each reply has the wrong command word or device number, so nothing is driven.
        Assert.Empty( new Started( name ).Serial( reply ).Driven );
    }

    [Fact]
    public void FbProcessorTestsVideoPrefixBeforeAudio()
    {
        var module = new Started( "PRIRITRA_FB_PROCESSOR" ).Serial( "~01@VID 4>1,~01@AUD 2>1" );
        // Text holding both prefixes is read as video, so only joins 0 to 3 are driven.
        Assert.Equal( new[] { "a0=4", "a1=0", "a2=0", "a3=2" }, module.Driven );
    }

    [Fact]
    public void FbProcessorDrivesFieldWithNoDigitToZero()
    {
        var module = new Started( "PRIRITRA_FB_PROCESSOR" ).Serial( "~01@AUD 4>1,\r\n" );
        // A field with no digit, and fields that are absent, drive 0, as Atoi returns 0 when there
        // is no run of digits.
        Assert.Equal( new[] { "a4=4", "a5=0", "a6=0", "a7=0" }, module.Driven );
    }
}
