/*
 * Turns audio level reports arriving on one serial string input into four analog volume outputs.
 * Each time the input changes, the handler searches the text for a level report for channels 1 to
 * 4 of unit 2, testing the negative form before the positive form. It copies two characters after
 * the matched prefix into the shared scratch string TEMP$ and sets the matching output to 91 minus
 * or plus that number. LogosSplusInitialize must run first, because it builds the outputs, the
 * input and the scratch string and only then attaches the handler. Only the first pattern found in
 * a message is acted on.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;

namespace UserModule_TELVILOR_VOL_ONSTART
{
    public class UserModuleClass_TELVILOR_VOL_ONSTART : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        /// <summary>
        /// Empty structure with no fields, handed to the framework as this module's NVRAM during
        /// initialization.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
            
        }
        
        
/// <summary>
/// Wraps CEvent so that Reset, Set and Wait return 1 for true and 0 for false instead of a bool.
/// </summary>
public class __CEvent__ : CEvent
    {
    public __CEvent__() : base() {}
    public void Close() { base.Close(); }
    
    public int Reset() { if(!base.Reset()) return 0; else return 1; }
    
    public int Set() { if(!base.Set()) return 0; else return 1; }
    
    public int Wait( int timeOutInMs ) { if(!base.Wait( timeOutInMs )) return 0; else return 1; }
    
    }
    
/// <summary>
/// Wraps CMutex in the same way, so WaitForMutex returns 1 or 0.
/// </summary>
public class __CMutex__ : CMutex
    {
    public __CMutex__() : base() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    
    public int WaitForMutex() { if(!base.WaitForMutex()) return 0; else return 1; }
    
    }
    
    /// <summary>
    /// Index of the single string input, used both to construct it and as its key in
    /// m_StringInputList.
    /// </summary>
    private const uint IN__DOLLAR____AnalogSerialInput__ = 0;

    StringInput IN__DOLLAR__;
    AnalogOutput OUTVOL1;
    AnalogOutput OUTVOL2;
    AnalogOutput OUTVOL3;
    AnalogOutput OUTVOL4;
    /// <summary>
    /// Scratch buffer shared by every branch of the handler; each branch overwrites it with a
    /// two-character slice before converting it.
    /// </summary>
    CrestronString TEMP__DOLLAR__;
    SplusNVRAM _SplusNVRAM;
    /// <summary>
    /// Output indices 0 to 3 match channels 1 to 4 and are the keys under which the outputs are
    /// registered in m_AnalogOutputList.
    /// </summary>
    private const uint OUTVOL1__AnalogSerialOutput__ = 0;
    private const uint OUTVOL2__AnalogSerialOutput__ = 1;
    private const uint OUTVOL3__AnalogSerialOutput__ = 2;
    private const uint OUTVOL4__AnalogSerialOutput__ = 3; 
    /// <summary>
    /// Runs on every change of IN$ and returns this module object; any exception is passed to
    /// ObjectCatchHandler rather than thrown to the caller.
    /// </summary>
    object IN__DOLLAR___OnChange_0 ( object __EventInfo__ )

    { 
     // The framework passes the signal event data as an untyped object, so it is cast back here
     // and reused by the finally block.
     SignalEventArgs __InputSignalEventArguments__  = (SignalEventArgs)__EventInfo__;
     try
     {
         
         // Paired with ObjectFinallyHandler in the finally block, which runs whether or not a
         // branch throws.
         SplusExecutionContext __context__ = SplusThreadStartCode( __InputSignalEventArguments__ );
         
        __context__.SourceCodeLine = 8;
        // The minus pattern must be tested before the plain one, because "@AUD-LVL 2,1," is a
        // prefix of "@AUD-LVL 2,1,-" and also matches a negative report. Tested first, it would
        // read the "-" as part of the value. Find returns a position above 0 only on a match.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "@AUD-LVL 2,1,-" , IN__DOLLAR__ ) > 0 ))  ) ) 
            { 
            __context__.SourceCodeLine = 10;
            // Negative form: the two digits after the minus start 14 past where Find located the
            // pattern, one later than the positive form, since the "-" takes the place before.
            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL 2,1,-" , IN__DOLLAR__ ) + 14 ) , (int)( 2 ) )  ) ; 
            __context__.SourceCodeLine = 11;
            // Example: a report ending in "-20" puts "20" into TEMP$, so OUTVOL1 = 91 - 20 = 71.
            // Smaller levels give smaller outputs and a level of 0 gives 91.
            OUTVOL1 . Value = (ushort) ( ( 91 - Functions.Atoi( TEMP__DOLLAR__ ) ) ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 14;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "@AUD-LVL 2,1," , IN__DOLLAR__ ) > 0 ))  ) ) 
                { 
                __context__.SourceCodeLine = 16;
                // Positive form: the value starts right after the comma, 13 past the pattern. A
                // one-digit value also takes whatever character follows it, and Atoi reads digits
                // only, so "5" followed by a terminator still gives 5.
                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL 2,1," , IN__DOLLAR__ ) + 13 ) , (int)( 2 ) )  ) ; 
                __context__.SourceCodeLine = 17;
                // Example: "@AUD-LVL 2,1,12" puts "12" into TEMP$, so OUTVOL1 = 12 + 91 = 103.
                // With the negative branch, the scale runs on either side of 91.
                OUTVOL1 . Value = (ushort) ( ( Functions.Atoi( TEMP__DOLLAR__ ) + 91 ) ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 21;
                // Channels 2 to 4 repeat the same negative-then-positive pair, with the offsets 14
                // and 13 and the same mapping around 91, each writing only its own output.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "@AUD-LVL 2,2,-" , IN__DOLLAR__ ) > 0 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 23;
                    TEMP__DOLLAR__  .UpdateValue ( Functions.Mid( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL 2,2,-" , IN__DOLLAR__ ) + 14 ) , (int)( 2 ) )  ) ; 
                    __context__.SourceCodeLine = 24;
                    OUTVOL2 . Value = (ushort) ( ( 91 - Functions.Atoi( TEMP__DOLLAR__ ) ) ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 27;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "@AUD-LVL 2,2," , IN__DOLLAR__ ) > 0 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 29;
                        TEMP__DOLLAR__  .UpdateValue ( Functions.Mid( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL 2,2," , IN__DOLLAR__ ) + 13 ) , (int)( 2 ) )  ) ; 
                        __context__.SourceCodeLine = 30;
                        OUTVOL2 . Value = (ushort) ( ( Functions.Atoi( TEMP__DOLLAR__ ) + 91 ) ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 34;
                        // Channel 3 is reached only when no channel 1 or channel 2 pattern appears
                        // anywhere in the string.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "@AUD-LVL 2,3,-" , IN__DOLLAR__ ) > 0 ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 36;
                            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL 2,3,-" , IN__DOLLAR__ ) + 14 ) , (int)( 2 ) )  ) ; 
                            __context__.SourceCodeLine = 37;
                            OUTVOL3 . Value = (ushort) ( ( 91 - Functions.Atoi( TEMP__DOLLAR__ ) ) ) ; 
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 40;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "@AUD-LVL 2,3," , IN__DOLLAR__ ) > 0 ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 42;
                                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL 2,3," , IN__DOLLAR__ ) + 13 ) , (int)( 2 ) )  ) ; 
                                __context__.SourceCodeLine = 43;
                                OUTVOL3 . Value = (ushort) ( ( Functions.Atoi( TEMP__DOLLAR__ ) + 91 ) ) ; 
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 47;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "@AUD-LVL 2,4,-" , IN__DOLLAR__ ) > 0 ))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 49;
                                    TEMP__DOLLAR__  .UpdateValue ( Functions.Mid( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL 2,4,-" , IN__DOLLAR__ ) + 14 ) , (int)( 2 ) )  ) ; 
                                    __context__.SourceCodeLine = 50;
                                    OUTVOL4 . Value = (ushort) ( ( 91 - Functions.Atoi( TEMP__DOLLAR__ ) ) ) ; 
                                    } 
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 53;
                                    // If this last test also fails, nothing is written, TEMP$ is
                                    // left as it was and all four outputs keep their previous
                                    // values.
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "@AUD-LVL 2,4," , IN__DOLLAR__ ) > 0 ))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 55;
                                        TEMP__DOLLAR__  .UpdateValue ( Functions.Mid( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL 2,4," , IN__DOLLAR__ ) + 13 ) , (int)( 2 ) )  ) ; 
                                        __context__.SourceCodeLine = 56;
                                        OUTVOL4 . Value = (ushort) ( ( Functions.Atoi( TEMP__DOLLAR__ ) + 91 ) ) ; 
                                        } 
                                    
                                    }
                                
                                } 
                            
                            }
                        
                        } 
                    
                    }
                
                }
            
            }
        
        
        
    }
    catch (Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __InputSignalEventArguments__ ); }
    // The framework's handler delegate expects an object result; the module itself is returned.
    return this;
    
}

/// <summary>
/// Builds every signal and buffer before the change handler is attached, so the handler can never
/// run against an unset field.
/// </summary>
public override void LogosSplusInitialize()
{
    _SplusNVRAM = new SplusNVRAM( this );
    
    // The 28-character capacity matches the input's capacity, although each branch stores only two
    // characters.
    TEMP__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 28, this );
    
    OUTVOL1 = new AnalogOutput( OUTVOL1__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( OUTVOL1__AnalogSerialOutput__, OUTVOL1 );
    
    OUTVOL2 = new AnalogOutput( OUTVOL2__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( OUTVOL2__AnalogSerialOutput__, OUTVOL2 );
    
    OUTVOL3 = new AnalogOutput( OUTVOL3__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( OUTVOL3__AnalogSerialOutput__, OUTVOL3 );
    
    OUTVOL4 = new AnalogOutput( OUTVOL4__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( OUTVOL4__AnalogSerialOutput__, OUTVOL4 );
    
    // Index 0 here is the same constant used as the key in m_StringInputList, which is how the
    // framework finds this input.
    IN__DOLLAR__ = new StringInput( IN__DOLLAR____AnalogSerialInput__, 28, this );
    m_StringInputList.Add( IN__DOLLAR____AnalogSerialInput__, IN__DOLLAR__ );
    
    
    // Attaching the handler last means it sees only fully built outputs and a ready TEMP$.
    IN__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( IN__DOLLAR___OnChange_0, false ) );
    
    // Lets the framework build its attribute list for the empty NVRAM structure before the
    // structure is assigned to NVRAM.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// Nothing extra is set up at this stage; all signals are created in LogosSplusInitialize.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    
}
/// <summary>
/// Passes the instance name, reference ID and string encoding to SplusObject; the signals are not
/// created until LogosSplusInitialize runs.
/// </summary>
public UserModuleClass_TELVILOR_VOL_ONSTART ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
/// <summary>
/// Returns 1 for null and 0 otherwise, matching the integer truth values of the wrapper classes
/// above.
/// </summary>
public int IsNull( object obj ){ return ( obj == null ) ? 1 : 0; }


    
    
}
}
