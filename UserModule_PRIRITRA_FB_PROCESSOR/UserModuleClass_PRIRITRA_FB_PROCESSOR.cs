/*
 * Turns text replies arriving on one string input into eight analog outputs: four from replies
 * carrying a video prefix and four from replies carrying an audio prefix. LogosSplusInitialize
 * creates the scratch string, the outputs and the input, then attaches IN__DOLLAR___OnChange_0 so
 * that every later change on the input runs it. The handler tests for the video prefix first, then
 * reads single characters at fixed offsets after the prefix and converts each to a number.
 * TEMP__DOLLAR__ is shared scratch space that is overwritten before each conversion, so it only
 * ever holds the latest character.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_PRIRITRA_FB_PROCESSOR
{
    public class UserModuleClass_PRIRITRA_FB_PROCESSOR : SplusObject
    {
        /// <summary>
        /// Slot numbers: the one string input uses slot 0, the video outputs use slots 0 to 3 and
        /// the audio outputs use slots 4 to 7; each output is registered in m_AnalogOutputList
        /// under its own slot.
        /// </summary>
        private const uint IN__DOLLAR____AnalogSerialInput__ = 0;
        private const uint OUTV_FB_1__AnalogSerialOutput__ = 0;
        private const uint OUTV_FB_2__AnalogSerialOutput__ = 1;
        private const uint OUTV_FB_3__AnalogSerialOutput__ = 2;
        private const uint OUTV_FB_4__AnalogSerialOutput__ = 3;
        private const uint OUTA_FB_1__AnalogSerialOutput__ = 4;
        private const uint OUTA_FB_2__AnalogSerialOutput__ = 5;
        private const uint OUTA_FB_3__AnalogSerialOutput__ = 6;
        private const uint OUTA_FB_4__AnalogSerialOutput__ = 7;
        
        Crestron.Logos.SplusObjects.StringInput IN__DOLLAR__;
        Crestron.Logos.SplusObjects.AnalogOutput OUTV_FB_1;
        Crestron.Logos.SplusObjects.AnalogOutput OUTV_FB_2;
        Crestron.Logos.SplusObjects.AnalogOutput OUTV_FB_3;
        Crestron.Logos.SplusObjects.AnalogOutput OUTV_FB_4;
        Crestron.Logos.SplusObjects.AnalogOutput OUTA_FB_1;
        Crestron.Logos.SplusObjects.AnalogOutput OUTA_FB_2;
        Crestron.Logos.SplusObjects.AnalogOutput OUTA_FB_3;
        Crestron.Logos.SplusObjects.AnalogOutput OUTA_FB_4;
        CrestronString TEMP__DOLLAR__;
        
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Find returns a 1-based position, or 0 when the prefix is absent. Each field is one
        /// character read by Mid and turned into a number by Atoi. For a reply that starts with the
        /// video prefix at position 1, outputs 1 to 4 take the characters at positions 9, 13, 17
        /// and 21, so a digit "3" there sets the output to 3.
        /// </summary>
        object IN__DOLLAR___OnChange_0(object __EventInfo__)
        {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArgs__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
        Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArgs__);
        __context__.SourceCodeLine = 8;
        // The video test comes first, and the audio test sits in its else branch. A reply that
        // contains both prefixes therefore updates only the video outputs. A reply with neither
        // prefix leaves all eight outputs at their last values.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.Find( "~01@VID " , IN__DOLLAR__ ) > 0) ))  ) ) 
            {
            __context__.SourceCodeLine = 10;
            // Mid is 1-based: 8 past where Find located the 8-character prefix is the first
            // position after it, and each later output sits 4 characters further on (12, 16, 20
            // past it), so a reply is expected to be laid out in fixed 4-character fields.
            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID " , IN__DOLLAR__ ) + 8 ) ,  (int) ( 1 )  )  ) ; 
            __context__.SourceCodeLine = 11;
            // Only one character per field is taken, so a field of two or more digits yields just
            // its first digit; the result is cast to ushort for the analog output.
            OUTV_FB_1   .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
            __context__.SourceCodeLine = 12;
            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID " , IN__DOLLAR__ ) + 12 ) ,  (int) ( 1 )  )  ) ; 
            __context__.SourceCodeLine = 13;
            OUTV_FB_2   .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
            __context__.SourceCodeLine = 14;
            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID " , IN__DOLLAR__ ) + 16 ) ,  (int) ( 1 )  )  ) ; 
            __context__.SourceCodeLine = 15;
            OUTV_FB_3   .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
            __context__.SourceCodeLine = 16;
            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID " , IN__DOLLAR__ ) + 20 ) ,  (int) ( 1 )  )  ) ; 
            __context__.SourceCodeLine = 17;
            OUTV_FB_4   .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 20;
            // The audio prefix is also 8 characters long, so the same offsets of 8, 12, 16 and 20
            // land on the same field layout as the video branch.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.Find( "~01@AUD " , IN__DOLLAR__ ) > 0) ))  ) ) 
                {
                __context__.SourceCodeLine = 22;
                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AUD " , IN__DOLLAR__ ) + 8 ) ,  (int) ( 1 )  )  ) ; 
                __context__.SourceCodeLine = 23;
                OUTA_FB_1   .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                __context__.SourceCodeLine = 24;
                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AUD " , IN__DOLLAR__ ) + 12 ) ,  (int) ( 1 )  )  ) ; 
                __context__.SourceCodeLine = 25;
                OUTA_FB_2   .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                __context__.SourceCodeLine = 26;
                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AUD " , IN__DOLLAR__ ) + 16 ) ,  (int) ( 1 )  )  ) ; 
                __context__.SourceCodeLine = 27;
                OUTA_FB_3   .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                __context__.SourceCodeLine = 28;
                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AUD " , IN__DOLLAR__ ) + 20 ) ,  (int) ( 1 )  )  ) ; 
                __context__.SourceCodeLine = 29;
                OUTA_FB_4   .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                } 
            
            }
        
        
        
        }
        catch (Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArgs__); }
        // Any exception goes to ObjectCatchHandler, and ObjectFinallyHandler runs with the same
        // event args on every path; the handler then returns the module object.
        return this;
        
    }
    

    /// <summary>
    /// The scratch string and all outputs are created before the change handler is attached,
    /// because the handler writes to them as soon as the input changes.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM( this );
        // 28 characters is enough for the fields read here, since the last one ends 20 past the
        // prefix; it matches the input's buffer size.
        TEMP__DOLLAR__  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 28, this );
        
        
        // Each output is built with its slot constant and added to m_AnalogOutputList under that
        // same constant; the two must match for the output to appear on the right slot.
        OUTV_FB_1 = new Crestron.Logos.SplusObjects.AnalogOutput( OUTV_FB_1__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTV_FB_1__AnalogSerialOutput__, OUTV_FB_1 );
        
        OUTV_FB_2 = new Crestron.Logos.SplusObjects.AnalogOutput( OUTV_FB_2__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTV_FB_2__AnalogSerialOutput__, OUTV_FB_2 );
        
        OUTV_FB_3 = new Crestron.Logos.SplusObjects.AnalogOutput( OUTV_FB_3__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTV_FB_3__AnalogSerialOutput__, OUTV_FB_3 );
        
        OUTV_FB_4 = new Crestron.Logos.SplusObjects.AnalogOutput( OUTV_FB_4__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTV_FB_4__AnalogSerialOutput__, OUTV_FB_4 );
        
        OUTA_FB_1 = new Crestron.Logos.SplusObjects.AnalogOutput( OUTA_FB_1__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTA_FB_1__AnalogSerialOutput__, OUTA_FB_1 );
        
        OUTA_FB_2 = new Crestron.Logos.SplusObjects.AnalogOutput( OUTA_FB_2__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTA_FB_2__AnalogSerialOutput__, OUTA_FB_2 );
        
        OUTA_FB_3 = new Crestron.Logos.SplusObjects.AnalogOutput( OUTA_FB_3__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTA_FB_3__AnalogSerialOutput__, OUTA_FB_3 );
        
        OUTA_FB_4 = new Crestron.Logos.SplusObjects.AnalogOutput( OUTA_FB_4__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTA_FB_4__AnalogSerialOutput__, OUTA_FB_4 );
        
        // The input holds at most 28 characters. With the prefix at position 1, the last field
        // read sits at position 21, which is within this length.
        IN__DOLLAR__ = new Crestron.Logos.SplusObjects.StringInput( IN__DOLLAR____AnalogSerialInput__, 28, this );
        m_StringInputList.Add( IN__DOLLAR____AnalogSerialInput__, IN__DOLLAR__ );
        
        
        IN__DOLLAR__.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( IN__DOLLAR___OnChange_0, false ) );
        
        // The NVRAM structure declares no members, so no values are stored in it; it is still
        // populated and assigned to NVRAM.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
    }
    
    /// <summary>
    /// This override is empty, so all setup happens in LogosSplusInitialize.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// All three arguments are passed unchanged to the SplusObject base; setup of the inputs and
    /// outputs happens later in LogosSplusInitialize.
    /// </summary>
    public UserModuleClass_PRIRITRA_FB_PROCESSOR ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    
    /// <summary>
    /// Because this field is static, one critical section is shared by every instance of the module
    /// class.
    /// </summary>
    private static Crestron.SimplSharp.CCriticalSection g_criticalSection = new Crestron.SimplSharp.CCriticalSection();
    
    
    [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
    /// <summary>
    /// Reports null as the integer 1 and anything else as 0, giving an integer-style true or false.
    /// </summary>
    public int IsNull ( object obj )
    {
        return (obj == null) ? 1 : 0;
    }
    
    /// <summary>
    /// Each wrapper forwards to CEvent and turns its bool result into 1 for true or 0 for false.
    /// </summary>
    public class __CEvent__ : Crestron.SimplSharp.CEvent
    {
        public __CEvent__() : base() {}
        public new void Close() { base.Close(); }
        public new int Reset() { return base.Reset() ? 1 : 0; }
        public new int Set() { return base.Set() ? 1 : 0; }
        public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
        
    /// <summary>
    /// This works like the event wrapper: WaitForMutex's bool result becomes 1 or 0, and Close and
    /// ReleaseMutex forward to CMutex unchanged.
    /// </summary>
    public class __CMutex__ : Crestron.SimplSharp.CMutex
    {
        public __CMutex__() : base() {}
        public new void Close() { base.Close(); }
        public new void ReleaseMutex() { base.ReleaseMutex(); }
        public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
     }
     
}

}
