/*
 * Converts four analog volume levels into text level commands for a device and turns the device's
 * text replies back into four analog feedback values. Each of the VOL1..VOL4 change handlers maps
 * its value around a midpoint of 91 and writes one "#ADL 2,N,..." command to OUT$. The IN$ handler
 * searches the latest reply for a level report, applies the inverse mapping and sets the matching
 * OUTVOL output. LogosSplusInitialize must run first: it creates every signal, registers it under
 * its index, and only then attaches the change handlers.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronIO;
using Amib.Threading;
using Crestron;


namespace UserModule_TELVILOR_VOL_CONTROL
{
    /// <summary>
    /// The S+ runtime delivers signal changes to the handlers below. The handlers share no state
    /// except the TEMP$ scratch string, which only the reply handler uses.
    /// </summary>
    public class UserModuleClass_TELVILOR_VOL_CONTROL : Crestron.Logos.SplusObjects.SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        /// <summary>
        /// These are signal indices. String and analog signals sit in separate lists, so index 0
        /// can serve both IN$ and OUT$ without clashing with the analog channels 1 to 4.
        /// </summary>
        private const uint IN__DOLLAR____AnalogSerialInput__ = 0;
        private const uint VOL1__AnalogSerialInput__ = 1;
        private const uint VOL2__AnalogSerialInput__ = 2;
        private const uint VOL3__AnalogSerialInput__ = 3;
        private const uint VOL4__AnalogSerialInput__ = 4;
        private const uint OUT__DOLLAR____AnalogSerialOutput__ = 0;
        private const uint OUTVOL1__AnalogSerialOutput__ = 1;
        private const uint OUTVOL2__AnalogSerialOutput__ = 2;
        private const uint OUTVOL3__AnalogSerialOutput__ = 3;
        private const uint OUTVOL4__AnalogSerialOutput__ = 4;
        /// <summary>
        /// IN$ receives device replies, and OUT$ carries the commands built from VOL1..VOL4.
        /// </summary>
        private StringInput IN__DOLLAR__; 
        private AnalogInput VOL1;
        private AnalogInput VOL2;
        private AnalogInput VOL3;
        private AnalogInput VOL4;
        private StringOutput OUT__DOLLAR__; 
        /// <summary>
        /// OUTVOL1..OUTVOL4 change only when a reply is parsed, never directly from VOL1..VOL4, so
        /// they track what the device reports.
        /// </summary>
        private AnalogOutput OUTVOL1;
        private AnalogOutput OUTVOL2;
        private AnalogOutput OUTVOL3;
        private AnalogOutput OUTVOL4;
        /// <summary>
        /// TEMP$ holds the two digit characters cut from a reply before Atoi converts them.
        /// </summary>
        private CrestronString TEMP__DOLLAR__;
        /// <summary>
        /// This structure declares no fields, so nothing here persists across restarts.
        /// </summary>
        private SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// VOL1 is the command path for channel 1. A value below 91 is sent as a negative offset 91
        /// - v, and anything from 91 up is sent as v - 91. For example, 80 sends "#ADL 2,1,-11\r",
        /// 91 sends "#ADL 2,1,0\r" and 100 sends "#ADL 2,1,9\r".
        /// </summary>
        object VOL1_OnChange_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs e = (SignalEventArgs)__EventInfo__;
            try
            {
                // This prepares the execution context for this event. The finally block closes it
                // with ObjectFinallyHandler.
                SplusExecutionContext __context__ = SplusThreadStartCode(e);
                /* Start Of User Code For VOL1 */
                __context__.SourceCodeLine = 11;
                // Below the midpoint, the subtraction is written as 91 - v so the number stays
                // positive and the minus sign is part of the literal text.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (VOL1.UshortValue < 91) ) ) ) ) 
                    { 
                    __context__.SourceCodeLine = 13;
                    // Functions.ItoA writes the offset without padding, so values 0 to 9 go out as
                    // a single digit. The command ends with a carriage return.
                    OUT__DOLLAR__  .UpdateValue ( "#ADL 2,1,-" + Functions.ItoA (  (int) ( 91 - VOL1.UshortValue ) ) + "\r" ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 15;
                    // From 91 up, v - 91 cannot go below zero, so the ushort arithmetic does not
                    // wrap here.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (VOL1.UshortValue >= 91) ) ) ) ) 
                        { 
                        __context__.SourceCodeLine = 17;
                        OUT__DOLLAR__  .UpdateValue ( "#ADL 2,1," + Functions.ItoA (  (int) ( VOL1.UshortValue - 91 ) ) + "\r" ) ; 
                        } 
                    
                    }
                
                
                /* End Of User Code For VOL1 */
                
            }
            catch(System.Exception ex)
            {
                // Any exception thrown while handling the event goes to the base class handler and
                // is not rethrown.
                ObjectCatchHandler(ex);
                
            }
            finally
            
            {
                // This runs whether or not an exception occurred, so the context opened by
                // SplusThreadStartCode is always finished.
                ObjectFinallyHandler( e );
            
            }
            
            // Every handler returns the module instance to the wrapper that invoked it.
            return this;
            
        }
        
    /// <summary>
    /// Channel 2 uses the same midpoint mapping as VOL1, with "2,2" in the command. For example, 70
    /// sends "#ADL 2,2,-21\r".
    /// </summary>
    object VOL2_OnChange_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs e = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(e);
            /* Start Of User Code For VOL2 */
            __context__.SourceCodeLine = 22;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (VOL2.UshortValue < 91) ) ) ) ) 
                { 
                __context__.SourceCodeLine = 24;
                OUT__DOLLAR__  .UpdateValue ( "#ADL 2,2,-" + Functions.ItoA (  (int) ( 91 - VOL2.UshortValue ) ) + "\r" ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 27;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (VOL2.UshortValue >= 91) ) ) ) ) 
                    { 
                    __context__.SourceCodeLine = 29;
                    OUT__DOLLAR__  .UpdateValue ( "#ADL 2,2," + Functions.ItoA (  (int) ( VOL2.UshortValue - 91 ) ) + "\r" ) ; 
                    } 
                
                }
            
            
            /* End Of User Code For VOL2 */
            
        }
        catch(System.Exception ex)
        {
            ObjectCatchHandler(ex);
            
        }
        finally
        
        {
            ObjectFinallyHandler( e );
        
        }
        
        return this;
        
    }
    
/// <summary>
/// Channel 3 uses the same mapping, with "2,3" in the command.
/// </summary>
object VOL3_OnChange_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs e = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(e);
        /* Start Of User Code For VOL3 */
        __context__.SourceCodeLine = 34;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (VOL3.UshortValue < 91) ) ) ) ) 
            { 
            __context__.SourceCodeLine = 36;
            OUT__DOLLAR__  .UpdateValue ( "#ADL 2,3,-" + Functions.ItoA (  (int) ( 91 - VOL3.UshortValue ) ) + "\r" ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 38;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (VOL3.UshortValue >= 91) ) ) ) ) 
                { 
                __context__.SourceCodeLine = 40;
                OUT__DOLLAR__  .UpdateValue ( "#ADL 2,3," + Functions.ItoA (  (int) ( VOL3.UshortValue - 91 ) ) + "\r" ) ; 
                } 
            
            }
        
        
        /* End Of User Code For VOL3 */
        
    }
    catch(System.Exception ex)
    {
        ObjectCatchHandler(ex);
        
    }
    finally
    
    {
        ObjectFinallyHandler( e );
    
    }
    
    return this;
    
}

/// <summary>
/// Channel 4 uses the same mapping, with "2,4" in the command. For example, 120 sends "#ADL
/// 2,4,29\r".
/// </summary>
object VOL4_OnChange_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs e = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(e);
        /* Start Of User Code For VOL4 */
        __context__.SourceCodeLine = 45;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (VOL4.UshortValue < 91) ) ) ) ) 
            { 
            __context__.SourceCodeLine = 47;
            OUT__DOLLAR__  .UpdateValue ( "#ADL 2,4,-" + Functions.ItoA (  (int) ( 91 - VOL4.UshortValue ) ) + "\r" ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 49;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (VOL4.UshortValue >= 91) ) ) ) ) 
                { 
                __context__.SourceCodeLine = 51;
                OUT__DOLLAR__  .UpdateValue ( "#ADL 2,4," + Functions.ItoA (  (int) ( VOL4.UshortValue - 91 ) ) + "\r" ) ; 
                } 
            
            }
        
        
        /* End Of User Code For VOL4 */
        
    }
    catch(System.Exception ex)
    {
        ObjectCatchHandler(ex);
        
    }
    finally
    
    {
        ObjectFinallyHandler( e );
    
    }
    
    return this;
    
}

/// <summary>
/// This parses one level report per change of IN$. Patterns are tried in the order channel 1 to
/// channel 4, and the first match ends the chain. If a reply mentions several channels, only the
/// first matching channel is updated. A reply matching no pattern leaves every OUTVOL output and
/// TEMP$ unchanged.
/// </summary>
object IN__DOLLAR___OnChange_4 ( Object __EventInfo__ )

    { 
    SignalEventArgs e = (SignalEventArgs)__EventInfo__;
    try
    {
        // The context set up here is closed in the finally block, just as in the volume handlers.
        SplusExecutionContext __context__ = SplusThreadStartCode(e);
        /* Start Of User Code For IN__DOLLAR__ */
        __context__.SourceCodeLine = 57;
        // The "-" pattern for each output must be tested before the unsigned one. "@AUD-LVL
        // OUT,1," is a prefix of "@AUD-LVL OUT,1,-", so testing it first would also match negative
        // replies and read the minus sign as part of the number. The digits are read from the
        // position Find returns.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.Find( "@AUD-LVL OUT,1,-" , IN__DOLLAR__ ) > 0) ) ) ) ) 
            { 
            __context__.SourceCodeLine = 59;
            // The digits are taken just after where Find located the pattern, 16 on, which skips
            // the minus sign. For example, "~01@AUD-LVL OUT,1,-11" reads "11", and
            // OUTVOL1 = 91 - 11 = 80, which mirrors the command mapping.
            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL OUT,1,-" , IN__DOLLAR__ ) + 16 ) , (int)( 2 ) )  ) ; 
            __context__.SourceCodeLine = 60;
            OUTVOL1  .Value = (ushort) ( ( 91 - Functions.Atoi( TEMP__DOLLAR__ ) ) ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 63;
            // This is reached only when the negative pattern for channel 1 was not found, so any
            // match here is a non-negative report.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.Find( "@AUD-LVL OUT,1," , IN__DOLLAR__ ) > 0) ) ) ) ) 
                { 
                __context__.SourceCodeLine = 65;
                // For the unsigned reply the digits start just after the comma, 15 on. For
                // example, "09" there gives OUTVOL1 = 9 + 91 = 100.
                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL OUT,1," , IN__DOLLAR__ ) + 15 ) , (int)( 2 ) )  ) ; 
                __context__.SourceCodeLine = 66;
                OUTVOL1  .Value = (ushort) ( (Functions.Atoi( TEMP__DOLLAR__ ) + 91) ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 70;
                // Channel 2 follows the same negative-first order and offsets: 16 past the start
                // for "-" replies and 15 for unsigned ones.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.Find( "@AUD-LVL OUT,2,-" , IN__DOLLAR__ ) > 0) ) ) ) ) 
                    { 
                    __context__.SourceCodeLine = 72;
                    TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL OUT,2,-" , IN__DOLLAR__ ) + 16 ) , (int)( 2 ) )  ) ; 
                    __context__.SourceCodeLine = 73;
                    OUTVOL2  .Value = (ushort) ( ( 91 - Functions.Atoi( TEMP__DOLLAR__ ) ) ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 76;
                    // The unsigned channel 2 reply maps to digits + 91. For example, "20" gives
                    // OUTVOL2 = 111.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.Find( "@AUD-LVL OUT,2," , IN__DOLLAR__ ) > 0) ) ) ) ) 
                        { 
                        __context__.SourceCodeLine = 78;
                        TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL OUT,2," , IN__DOLLAR__ ) + 15 ) , (int)( 2 ) )  ) ; 
                        __context__.SourceCodeLine = 79;
                        OUTVOL2  .Value = (ushort) ( (Functions.Atoi( TEMP__DOLLAR__ ) + 91) ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 83;
                        // Channel 3 is tested only after both channel 1 and channel 2 patterns
                        // have failed.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.Find( "@AUD-LVL OUT,3,-" , IN__DOLLAR__ ) > 0) ) ) ) ) 
                            { 
                            __context__.SourceCodeLine = 85;
                            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL OUT,3,-" , IN__DOLLAR__ ) + 16 ) , (int)( 2 ) )  ) ; 
                            __context__.SourceCodeLine = 86;
                            OUTVOL3  .Value = (ushort) ( ( 91 - Functions.Atoi( TEMP__DOLLAR__ ) ) ) ; 
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 89;
                            // For channel 3 the unsigned reply maps to digits + 91, and the digits
                            // start 15 past the position Find returns.
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.Find( "@AUD-LVL OUT,3," , IN__DOLLAR__ ) > 0) ) ) ) ) 
                                { 
                                __context__.SourceCodeLine = 91;
                                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL OUT,3," , IN__DOLLAR__ ) + 15 ) , (int)( 2 ) )  ) ; 
                                __context__.SourceCodeLine = 92;
                                OUTVOL3  .Value = (ushort) ( (Functions.Atoi( TEMP__DOLLAR__ ) + 91) ) ; 
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 96;
                                // Channel 4 is the last case. If neither of its patterns matches,
                                // the reply is ignored.
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.Find( "@AUD-LVL OUT,4,-" , IN__DOLLAR__ ) > 0) ) ) ) ) 
                                    { 
                                    __context__.SourceCodeLine = 98;
                                    TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL OUT,4,-" , IN__DOLLAR__ ) + 16 ) , (int)( 2 ) )  ) ; 
                                    __context__.SourceCodeLine = 99;
                                    OUTVOL4  .Value = (ushort) ( ( 91 - Functions.Atoi( TEMP__DOLLAR__ ) ) ) ; 
                                    } 
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 102;
                                    // Mid always takes two characters, so a report with more
                                    // digits is read only by its first two.
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.Find( "@AUD-LVL OUT,4," , IN__DOLLAR__ ) > 0) ) ) ) ) 
                                        { 
                                        __context__.SourceCodeLine = 104;
                                        TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ , (int)( Functions.Find( "@AUD-LVL OUT,4," , IN__DOLLAR__ ) + 15 ) , (int)( 2 ) )  ) ; 
                                        __context__.SourceCodeLine = 105;
                                        OUTVOL4  .Value = (ushort) ( (Functions.Atoi( TEMP__DOLLAR__ ) + 91) ) ; 
                                        } 
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    }
                
                }
            
            }
        
        
        /* End Of User Code For IN__DOLLAR__ */
        
    }
    catch(System.Exception ex)
    {
        // A failure while parsing, for example in Mid or Atoi, is handled here. Any OUTVOL set
        // before the failure keeps its new value.
        ObjectCatchHandler(ex);
        
    }
    finally
    
    {
        ObjectFinallyHandler( e );
    
    }
    
    return this;
    
}

    /// <summary>
    /// The runtime calls this to build the signal objects. Signals must exist and be registered
    /// before handlers are attached, since the handlers dereference them.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        // The NVRAM structure is created first, so it can be published at the end through the
        // NVRAM property.
        _SplusNVRAM = new SplusNVRAM( this );
        
        // This capacity matches IN$'s 28 characters, so any two-character slice of a reply fits.
        TEMP__DOLLAR__  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 28, this );
        // Each analog input is registered under its index constant, which ties this object to the
        // module's input position.
        VOL1 = new AnalogInput( VOL1__AnalogSerialInput__, this );
        m_AnalogInputList.Add( VOL1__AnalogSerialInput__, VOL1 );
        
        VOL2 = new AnalogInput( VOL2__AnalogSerialInput__, this );
        m_AnalogInputList.Add( VOL2__AnalogSerialInput__, VOL2 );
        
        VOL3 = new AnalogInput( VOL3__AnalogSerialInput__, this );
        m_AnalogInputList.Add( VOL3__AnalogSerialInput__, VOL3 );
        
        VOL4 = new AnalogInput( VOL4__AnalogSerialInput__, this );
        m_AnalogInputList.Add( VOL4__AnalogSerialInput__, VOL4 );
        
        // Output registration mirrors the inputs: indices 1 to 4 in the analog output list.
        OUTVOL1 = new AnalogOutput( OUTVOL1__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTVOL1__AnalogSerialOutput__, OUTVOL1 );
        
        OUTVOL2 = new AnalogOutput( OUTVOL2__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTVOL2__AnalogSerialOutput__, OUTVOL2 );
        
        OUTVOL3 = new AnalogOutput( OUTVOL3__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTVOL3__AnalogSerialOutput__, OUTVOL3 );
        
        OUTVOL4 = new AnalogOutput( OUTVOL4__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTVOL4__AnalogSerialOutput__, OUTVOL4 );
        
        // IN$ keeps at most 28 characters of device reply, which bounds where the reply parser reads.
        IN__DOLLAR__ = new StringInput( IN__DOLLAR____AnalogSerialInput__, 28, this );
        m_StringInputList.Add( IN__DOLLAR____AnalogSerialInput__, IN__DOLLAR__ );
        
        // OUT$ takes no length argument here, unlike IN$.
        OUT__DOLLAR__ = new StringOutput( OUT__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( OUT__DOLLAR____AnalogSerialOutput__, OUT__DOLLAR__ );
        
        
        // The second argument, false, is passed the same way for all five handlers. VOL1..VOL4
        // fire on analog changes.
        VOL1.OnAnalogChange.Add( new InputChangeHandlerWrapper( VOL1_OnChange_0, false ) );
        VOL2.OnAnalogChange.Add( new InputChangeHandlerWrapper( VOL2_OnChange_1, false ) );
        VOL3.OnAnalogChange.Add( new InputChangeHandlerWrapper( VOL3_OnChange_2, false ) );
        VOL4.OnAnalogChange.Add( new InputChangeHandlerWrapper( VOL4_OnChange_3, false ) );
        // IN$ fires on serial change, so each new reply triggers a full reparse of the current
        // buffer.
        IN__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( IN__DOLLAR___OnChange_4, false ) );
        // The parameterless SplusNVRAM is populated before it is assigned to NVRAM.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// The module needs no SIMPL# startup work, so this override is empty.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// The constructor only forwards the instance name, reference ID and encoding to SplusObject.
    /// All signal setup waits for LogosSplusInitialize.
    /// </summary>
    public UserModuleClass_TELVILOR_VOL_CONTROL ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    /// <summary>
    /// Returns 1 for null and 0 otherwise, giving an integer result in S+ style.
    /// </summary>
    public int IsNull(object obj){ if(obj == null) return  1; else return  0; }
    
    /// <summary>
    /// The attribute describes the NVRAM structure to the runtime. The structure itself holds no
    /// members.
    /// </summary>
    [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
        
        
    }
    
    /// <summary>
    /// This wraps CEvent so Reset, Set and Wait return 1 or 0 instead of bool. Wait returns 0 when
    /// the timeout passes without the event being set.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
            
    /// <summary>
    /// This wraps CMutex in the same way: WaitForMutex returns 1 when the mutex is acquired and 0
    /// otherwise, while Close and ReleaseMutex pass straight through.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
}
}
