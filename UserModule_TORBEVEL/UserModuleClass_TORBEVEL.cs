/*
 * Turns serial replies from a device into eight analog feedback values. LogosSplusInitialize must
 * run first: it creates the string input, the eight analog outputs and the scratch string TEMP$,
 * then attaches the change handler. On each change of IN$, the handler checks for the reply prefix
 * and then for a terminator ">N\r\n" with N from 1 to 8. It reads the single character after the
 * prefix as a number and writes it to output N. All branches share TEMP$, which holds only the
 * most recently extracted character.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_TORBEVEL
{
    public class UserModuleClass_TORBEVEL : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        /// <summary>
        /// Index of the only string input. It shares the value 0 with the first analog output
        /// without conflict because inputs go into m_StringInputList and outputs into
        /// m_AnalogOutputList.
        /// </summary>
        const uint IN__DOLLAR____AnalogSerialInput__ = 0;
        /// <summary>
        /// Output indices run 0 to 7, so OUT_FB_N sits at index N-1, and the reply terminator
        /// "&gt;N\r\n" selects OUT_FB_N.
        /// </summary>
        const uint OUT_FB_1__AnalogSerialOutput__ = 0;
        const uint OUT_FB_2__AnalogSerialOutput__ = 1;
        const uint OUT_FB_3__AnalogSerialOutput__ = 2;
        const uint OUT_FB_4__AnalogSerialOutput__ = 3;
        const uint OUT_FB_5__AnalogSerialOutput__ = 4;
        const uint OUT_FB_6__AnalogSerialOutput__ = 5;
        const uint OUT_FB_7__AnalogSerialOutput__ = 6;
        const uint OUT_FB_8__AnalogSerialOutput__ = 7;
        
        /// <summary>
        /// Receive buffer, created with a 28-character capacity during initialization and searched
        /// as a whole on every change.
        /// </summary>
        StringInput IN__DOLLAR__;
        AnalogOutput OUT_FB_1;
        AnalogOutput OUT_FB_2;
        AnalogOutput OUT_FB_3;
        AnalogOutput OUT_FB_4;
        AnalogOutput OUT_FB_5;
        AnalogOutput OUT_FB_6;
        AnalogOutput OUT_FB_7;
        AnalogOutput OUT_FB_8;
        /// <summary>
        /// ASCII scratch string of 28 characters, overwritten with one character before each Atoi.
        /// It keeps its last value between events.
        /// </summary>
        CrestronString TEMP__DOLLAR__;
        SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Runs on every serial change of IN$. The terminators are tested in order 1 to 8 and only
        /// the first one found is acted on. For example, a buffer holding both "&gt;2\r\n" and
        /// "&gt;6\r\n" updates OUT_FB_2 only. At most one output changes per event.
        /// </summary>
        object IN__DOLLAR___OnChange_0 (object __EventInfo__)
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                // The context is set up from the same event arguments that the finally block later
                // passes to ObjectFinallyHandler, so every path through the handler is closed out.
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 8;
                // The whole reply is parsed only when this prefix appears anywhere in the buffer.
                // Without it nothing is published and the buffer is not cleared; the next change
                // replaces its contents.
                if ( Functions.TestForTrue  ( (Functions.BoolToInt ( Functions.Find( "~01@VID ", IN__DOLLAR__ ) > 0 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 10;
                    // The terminator may appear anywhere in the buffer, not necessarily directly
                    // after the extracted digit.
                    if ( Functions.TestForTrue  ( (Functions.BoolToInt ( Functions.Find( ">1\r\n", IN__DOLLAR__ ) > 0 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 12;
                        // Mid is 1-based, and the prefix "~01@VID " is 8 characters, so 8 past where
                        // Find located the prefix is the character just after it.
                        // Example: "~01@VID 3>5\r\n" gives "3", and the ">5\r\n" branch sets
                        // OUT_FB_5 to 3. Only one character is read, so the published input number
                        // is a single digit.
                        TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID ", IN__DOLLAR__ ) + 8 ) ,  (int) ( 1 ) )  ) ; 
                        __context__.SourceCodeLine = 13;
                        // The parsed value is cast to ushort for the analog output. With one
                        // character read, the value stays within a single digit when that
                        // character is a digit.
                        OUT_FB_1  .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 15;
                        // Each later terminator is tested only when every earlier one is absent.
                        // The nesting makes the order of these checks decide which output wins.
                        if ( Functions.TestForTrue  ( (Functions.BoolToInt ( Functions.Find( ">2\r\n", IN__DOLLAR__ ) > 0 ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 17;
                            // The same extraction is repeated in every branch, and the prefix is
                            // located again each time rather than stored.
                            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID ", IN__DOLLAR__ ) + 8 ) ,  (int) ( 1 ) )  ) ; 
                            __context__.SourceCodeLine = 18;
                            OUT_FB_2  .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 20;
                            if ( Functions.TestForTrue  ( (Functions.BoolToInt ( Functions.Find( ">3\r\n", IN__DOLLAR__ ) > 0 ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 22;
                                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID ", IN__DOLLAR__ ) + 8 ) ,  (int) ( 1 ) )  ) ; 
                                __context__.SourceCodeLine = 23;
                                OUT_FB_3  .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 25;
                                if ( Functions.TestForTrue  ( (Functions.BoolToInt ( Functions.Find( ">4\r\n", IN__DOLLAR__ ) > 0 ))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 27;
                                    TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID ", IN__DOLLAR__ ) + 8 ) ,  (int) ( 1 ) )  ) ; 
                                    __context__.SourceCodeLine = 28;
                                    OUT_FB_4  .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                    } 
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 30;
                                    if ( Functions.TestForTrue  ( (Functions.BoolToInt ( Functions.Find( ">5\r\n", IN__DOLLAR__ ) > 0 ))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 32;
                                        TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID ", IN__DOLLAR__ ) + 8 ) ,  (int) ( 1 ) )  ) ; 
                                        __context__.SourceCodeLine = 33;
                                        OUT_FB_5  .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                        } 
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 35;
                                        if ( Functions.TestForTrue  ( (Functions.BoolToInt ( Functions.Find( ">6\r\n", IN__DOLLAR__ ) > 0 ))  ) ) 
                                            { 
                                            __context__.SourceCodeLine = 37;
                                            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID ", IN__DOLLAR__ ) + 8 ) ,  (int) ( 1 ) )  ) ; 
                                            __context__.SourceCodeLine = 38;
                                            OUT_FB_6  .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                            } 
                                        
                                        else 
                                            {
                                            __context__.SourceCodeLine = 40;
                                            if ( Functions.TestForTrue  ( (Functions.BoolToInt ( Functions.Find( ">7\r\n", IN__DOLLAR__ ) > 0 ))  ) ) 
                                                { 
                                                __context__.SourceCodeLine = 42;
                                                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID ", IN__DOLLAR__ ) + 8 ) ,  (int) ( 1 ) )  ) ; 
                                                __context__.SourceCodeLine = 43;
                                                OUT_FB_7  .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                                } 
                                            
                                            else 
                                                {
                                                __context__.SourceCodeLine = 45;
                                                // If none of the eight terminators is present, no
                                                // output changes, but the buffer is still cleared
                                                // below.
                                                if ( Functions.TestForTrue  ( (Functions.BoolToInt ( Functions.Find( ">8\r\n", IN__DOLLAR__ ) > 0 ))  ) ) 
                                                    { 
                                                    __context__.SourceCodeLine = 47;
                                                    TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@VID ", IN__DOLLAR__ ) + 8 ) ,  (int) ( 1 ) )  ) ; 
                                                    __context__.SourceCodeLine = 48;
                                                    OUT_FB_8  .Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                                    } 
                                                
                                                }
                                            
                                            }
                                        
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    __context__.SourceCodeLine = 50;
                    // The buffer is cleared whenever the prefix was found, whether or not a
                    // terminator matched. The next change therefore starts from an empty buffer.
                    Functions.ClearBuffer ( IN__DOLLAR__ ) ; 
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            // The handler returns its own object, whether it parsed a reply or not.
            return this;
            
        }
        
    /// <summary>
    /// The order matters. TEMP$ and the outputs must exist before the handler can run, and the
    /// handler is attached only after IN$ is created and registered.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Capacity matches the 28 characters of IN$, although the handler only ever stores one
        // character here.
        TEMP__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 28, this );
        
        // Each output is built with its index and registered under that same index, which is how
        // the base class looks it up.
        OUT_FB_1 = new AnalogOutput( OUT_FB_1__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUT_FB_1__AnalogSerialOutput__, OUT_FB_1 );
        
        OUT_FB_2 = new AnalogOutput( OUT_FB_2__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUT_FB_2__AnalogSerialOutput__, OUT_FB_2 );
        
        OUT_FB_3 = new AnalogOutput( OUT_FB_3__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUT_FB_3__AnalogSerialOutput__, OUT_FB_3 );
        
        OUT_FB_4 = new AnalogOutput( OUT_FB_4__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUT_FB_4__AnalogSerialOutput__, OUT_FB_4 );
        
        OUT_FB_5 = new AnalogOutput( OUT_FB_5__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUT_FB_5__AnalogSerialOutput__, OUT_FB_5 );
        
        OUT_FB_6 = new AnalogOutput( OUT_FB_6__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUT_FB_6__AnalogSerialOutput__, OUT_FB_6 );
        
        OUT_FB_7 = new AnalogOutput( OUT_FB_7__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUT_FB_7__AnalogSerialOutput__, OUT_FB_7 );
        
        OUT_FB_8 = new AnalogOutput( OUT_FB_8__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUT_FB_8__AnalogSerialOutput__, OUT_FB_8 );
        
        // The input is registered under index 0 in the string input list, separate from the output
        // list.
        IN__DOLLAR__ = new StringInput( IN__DOLLAR____AnalogSerialInput__, 28, this );
        m_StringInputList.Add( IN__DOLLAR____AnalogSerialInput__, IN__DOLLAR__ );
        
        
        // After this point, every serial change on IN$ calls IN__DOLLAR___OnChange_0.
        IN__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( IN__DOLLAR___OnChange_0, false ) );
        
        
        // SplusNVRAM declares no members, so no attribute entries come from fields of this module.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// No SIMPL# initialization steps are needed. All setup happens in LogosSplusInitialize.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and encoding to SplusObject. Signals are created
    /// later, in LogosSplusInitialize, not here.
    /// </summary>
    public UserModuleClass_TORBEVEL ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    
    
    
        /// <summary>
        /// Returns an int flag, 1 for null and 0 otherwise, in place of a bool.
        /// </summary>
        public int IsNull ( object obj )
        {
        return (obj == null) ? 1 : 0;
        }
        
/// <summary>
/// Empty non-volatile structure. It exists so that NVRAM can be assigned in LogosSplusInitialize.
/// </summary>
[SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
    /// <summary>
    /// Wraps CEvent so that Reset, Set and Wait report success as 1 or 0 instead of a bool.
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
    /// Wraps CMutex the same way: WaitForMutex returns 1 on success and 0 otherwise.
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
