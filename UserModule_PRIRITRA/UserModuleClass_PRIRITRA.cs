/*
 * Turns changes on eight analog inputs into command strings and turns serial replies back into
 * eight analog feedback values. LogosSplusInitialize creates and registers every signal, then
 * attaches the two change handlers. FunctionMain then waits for initialization and empties the
 * input buffer. When any analog input changes, OUT_OnChange_0 builds one command from that input's
 * index and level and sends it on the string output. When the string input changes,
 * IN__DOLLAR___OnChange_1 cuts the reported number out of the reply and stores it on the feedback
 * output whose number the reply ends with, using TEMP__DOLLAR__ as scratch.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using Amib.Threading.Internal;
namespace UserModule_PRIRITRA
{
    public class UserModuleClass_PRIRITRA : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        /// <summary>
        /// LogosSplusInitialize gives this input a 28-character capacity. The reply parser searches
        /// it in place and empties it after each reply that carries the prefix.
        /// </summary>
        Crestron.Logos.SplusObjects.StringInput IN__DOLLAR__;
        Crestron.Logos.SplusObjects.StringOutput OUT__DOLLAR__;
        /// <summary>
        /// Eight analog inputs used at indexes 1 to 8, with index 0 left unassigned. All eight
        /// share OUT_OnChange_0, which tells them apart by the last modified index.
        /// </summary>
        InOutArray<Crestron.Logos.SplusObjects.AnalogInput> OUT;
        /// <summary>
        /// OUT_FB_n is written only when a reply carries the prefix and ends with &gt;n followed by
        /// \r\n. Otherwise it keeps its last value.
        /// </summary>
        Crestron.Logos.SplusObjects.AnalogOutput OUT_FB_1;
        Crestron.Logos.SplusObjects.AnalogOutput OUT_FB_2;
        Crestron.Logos.SplusObjects.AnalogOutput OUT_FB_3;
        Crestron.Logos.SplusObjects.AnalogOutput OUT_FB_4;
        Crestron.Logos.SplusObjects.AnalogOutput OUT_FB_5;
        Crestron.Logos.SplusObjects.AnalogOutput OUT_FB_6;
        Crestron.Logos.SplusObjects.AnalogOutput OUT_FB_7;
        Crestron.Logos.SplusObjects.AnalogOutput OUT_FB_8;
        /// <summary>
        /// Scratch string that holds the single character cut from a reply until Atoi turns it into
        /// a number. Each match overwrites it.
        /// </summary>
        CrestronString TEMP__DOLLAR__;
        
        object OUT_OnChange_0(object __EventInfo__)
        {
            var __SignalEventArg__ = __EventInfo__ as SignalEventArgs;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                ushort I = 0;
                
                
                __context__.SourceCodeLine = 11;
                // GetLastModifiedArrayIndex gives the 1-based position of the input that raised
                // this event, so one handler serves all eight inputs.
                I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ;
                __context__.SourceCodeLine = 12;
                // The command is four fixed character codes, the changed input's level in decimal,
                // one more fixed character, the input's index in decimal, and finally the
                // character of code 13. For example, input 3 set to 5 gives the four fixed
                // characters, then 5, the separator, 3 and code 13. ItoA writes no padding, so the
                // command's length grows with the digits of the level.
                OUT__DOLLAR__  .UpdateValue ( Functions.Chr (  (int) ( 35 ) ) + Functions.Chr (  (int) ( 65 ) ) + Functions.Chr (  (int) ( 86 ) ) + Functions.Chr (  (int) ( 32 ) ) + Functions.ItoA (  (int) ( OUT[ I ] .UshortValue ) ) + Functions.Chr (  (int) ( 62 ) ) + Functions.ItoA (  (int) ( I ) ) + Functions.Chr (  (int) ( 13 ) )  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            
        }
        
    /// <summary>
    /// Parses a switcher reply from the 28-character input buffer. Parsing starts only once the
    /// reply prefix is present. A change without it is left in the buffer until the next change
    /// replaces it.
    /// </summary>
    object IN__DOLLAR___OnChange_1(object __EventInfo__)
    {
        var __SignalEventArg__ = __EventInfo__ as SignalEventArgs;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 21;
            // Find returns the 1-based position of the prefix, or 0 when it is absent. A buffer
            // without the prefix skips everything inside, including the clear at the end.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "~01@AV " , IN__DOLLAR__ ) > 0))  ) ) 
                { 
                __context__.SourceCodeLine = 23;
                // Terminators are tested from >1 upward and the chain stops at the first hit, so a
                // buffer holding several terminators updates only the lowest-numbered feedback.
                // Example: for ~01@AV 3>2 followed by \r\n, the prefix is at 1 and >1 is absent.
                // >2 matches, Mid reads position 8, which holds 3, and OUT_FB_2 becomes 3.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( ">1\r\n" , IN__DOLLAR__ ) > 0))  ) ) 
                    { 
                    __context__.SourceCodeLine = 25;
                    // Only the single character 7 past where Find located the prefix is read,
                    // the character right after the prefix's trailing space. Input numbers of two
                    // digits or more are therefore reported by their first digit only.
                    TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AV " , IN__DOLLAR__ ) + 7 ) ,  (int) ( 1 ) )  ) ; 
                    __context__.SourceCodeLine = 26;
                    // Atoi converts the one-character string to a number, which is cast to ushort
                    // for the analog output.
                    OUT_FB_1 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 28;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( ">2\r\n" , IN__DOLLAR__ ) > 0))  ) ) 
                        { 
                        __context__.SourceCodeLine = 30;
                        // Each branch repeats the same prefix lookup and single-character read;
                        // only the target output differs.
                        TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AV " , IN__DOLLAR__ ) + 7 ) ,  (int) ( 1 ) )  ) ; 
                        __context__.SourceCodeLine = 31;
                        OUT_FB_2 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 33;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( ">3\r\n" , IN__DOLLAR__ ) > 0))  ) ) 
                            { 
                            __context__.SourceCodeLine = 35;
                            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AV " , IN__DOLLAR__ ) + 7 ) ,  (int) ( 1 ) )  ) ; 
                            __context__.SourceCodeLine = 36;
                            OUT_FB_3 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 38;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( ">4\r\n" , IN__DOLLAR__ ) > 0))  ) ) 
                                { 
                                __context__.SourceCodeLine = 40;
                                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AV " , IN__DOLLAR__ ) + 7 ) ,  (int) ( 1 ) )  ) ; 
                                __context__.SourceCodeLine = 41;
                                OUT_FB_4 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 43;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( ">5\r\n" , IN__DOLLAR__ ) > 0))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 45;
                                    TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AV " , IN__DOLLAR__ ) + 7 ) ,  (int) ( 1 ) )  ) ; 
                                    __context__.SourceCodeLine = 46;
                                    OUT_FB_5 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                    } 
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 48;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( ">6\r\n" , IN__DOLLAR__ ) > 0))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 50;
                                        TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AV " , IN__DOLLAR__ ) + 7 ) ,  (int) ( 1 ) )  ) ; 
                                        __context__.SourceCodeLine = 51;
                                        OUT_FB_6 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                        } 
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 53;
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( ">7\r\n" , IN__DOLLAR__ ) > 0))  ) ) 
                                            { 
                                            __context__.SourceCodeLine = 55;
                                            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AV " , IN__DOLLAR__ ) + 7 ) ,  (int) ( 1 ) )  ) ; 
                                            __context__.SourceCodeLine = 56;
                                            OUT_FB_7 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                            } 
                                        
                                        else 
                                            {
                                            __context__.SourceCodeLine = 58;
                                            // If the prefix is present but none of the eight
                                            // terminators match, no feedback output changes, yet
                                            // the clear below still runs.
                                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( ">8\r\n" , IN__DOLLAR__ ) > 0))  ) ) 
                                                { 
                                                __context__.SourceCodeLine = 60;
                                                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "~01@AV " , IN__DOLLAR__ ) + 7 ) ,  (int) ( 1 ) )  ) ; 
                                                __context__.SourceCodeLine = 61;
                                                OUT_FB_8 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                                } 
                                            
                                            }
                                        
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    }
                
                __context__.SourceCodeLine = 65;
                // This clear runs after every branch, matched or not, so a reply that has been
                // handled is not parsed again on the next change.
                Functions.ClearBuffer ( IN__DOLLAR__ ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArg__); }
        return this;
        
    }
    
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 70;
        // Waits for the framework's initialization before touching the input. Then it discards
        // whatever the buffer held before start, so that text is not taken for a reply.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 71;
        Functions.ClearBuffer ( IN__DOLLAR__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
    }
    
/// <summary>
/// Signal registration. The join positions the module exposes are the constants below. Changing
/// them changes which signal appears at which position.
/// </summary>
public override void LogosSplusInitialize()
{
    // The socket info and NVRAM object are created before any signal. The NVRAM object reaches the
    // base property only at the end, after its attribute list is filled.
    SocketInfo __socketinfo__ = new SocketInfo( 1, this );
    InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
    _SplusNVRAM = new SplusNVRAM( this );
    // Sized to 28 characters like the input, though the parser only ever stores one character
    // here.
    TEMP__DOLLAR__  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 28, this );
    OUT = new InOutArray<AnalogInput>( 8, this );
    for( uint i = 0; i < 8; i++ )
    {
        // The array is 1-based: slot i+1 gets join OUT__AnalogSerialInput__ + i, so joins 1 to 8
        // map to OUT[1] through OUT[8]. The second argument passes the array's first join.
        OUT[i+1] = new AnalogInput( OUT__AnalogSerialInput__ + i, OUT__AnalogSerialInput__, this );
        m_AnalogInputList.Add( OUT__AnalogSerialInput__ + i, OUT[i+1] );
    }
    
    // Every signal is created and then added to the list for its kind, keyed by its join number.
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
    
    // The 28-character capacity set here is the length within which a whole reply, prefix through
    // terminator, has to fit.
    IN__DOLLAR__  = new StringInput( IN__DOLLAR____AnalogSerialInput__, 28, this );
    m_StringInputList.Add( IN__DOLLAR____AnalogSerialInput__, IN__DOLLAR__ );
    
    OUT__DOLLAR__ = new StringOutput( OUT__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( OUT__DOLLAR____AnalogSerialOutput__, OUT__DOLLAR__ );
    
    
    for( uint i = 0; i < 8; i++ )
    {
        // Handlers are attached only after all signals are created, so every output a handler
        // writes already exists when it is added.
        OUT[i+1].OnAnalogChange.Add( new InputChangeHandlerWrapper( new SmartThreadSPLUSGLobalEventHandler( OUT_OnChange_0 ), false ) );
        
    }
    
    // Fires on each serial change. Each change replaces the buffer, so a reply has to arrive in one
    // piece.
    IN__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( new SmartThreadSPLUSGLobalEventHandler( IN__DOLLAR___OnChange_1 ), false ) );
    
    
    // Fills the attribute list of the member-less NVRAM structure before it is assigned to the
    // base NVRAM property.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// Nothing to set up here; all signal setup is in LogosSplusInitialize.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    
    
}

/// <summary>
/// Passes instance name, reference ID and encoding to the base; signals are created later in
/// LogosSplusInitialize.
/// </summary>
public UserModuleClass_PRIRITRA ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base(InstanceName, ReferenceID, nEncodingType) {}


/// <summary>
/// Join positions used by the registrations above: the string input and output at 0, routing
/// inputs starting at 1, feedback outputs 1 to 8.
/// </summary>
const uint IN__DOLLAR____AnalogSerialInput__ = 0;
const uint OUT__DOLLAR____AnalogSerialOutput__ = 0;
const uint OUT__AnalogSerialInput__ = 1;
const uint OUT_FB_1__AnalogSerialOutput__ = 1;
const uint OUT_FB_2__AnalogSerialOutput__ = 2;
const uint OUT_FB_3__AnalogSerialOutput__ = 3;
const uint OUT_FB_4__AnalogSerialOutput__ = 4;
const uint OUT_FB_5__AnalogSerialOutput__ = 5;
const uint OUT_FB_6__AnalogSerialOutput__ = 6;
const uint OUT_FB_7__AnalogSerialOutput__ = 7;
const uint OUT_FB_8__AnalogSerialOutput__ = 8;

/// <summary>
/// Returns 1 for null and 0 otherwise, an integer in place of a bool.
/// </summary>
public int IsNull ( object obj ) { return (obj == null) ? 1 : 0; }
/// <summary>
/// NVRAM structure with no members; it is created, populated and assigned only in
/// LogosSplusInitialize.
/// </summary>
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{
    
    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
    
}

/// <summary>
/// Stays null until LogosSplusInitialize creates it.
/// </summary>
SplusNVRAM _SplusNVRAM = null;

/// <summary>
/// Wraps CEvent so that each bool result comes back as 1 for true and 0 for false. Close passes
/// straight through.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() {}
    /// <summary>
    /// Close Method
    /// </summary>
    public new void Close () { base.Close(); }
    
    /// <summary>
    /// Reset Method
    /// </summary>
    public new int Reset () { if (!base.Reset()) return 0; else return 1; }
    
    /// <summary>
    /// Set Method
    /// </summary>
    public new int Set () { if (!base.Set()) return 0; else return 1; }
    
    /// <summary>
    /// Wait Method
    /// </summary>
    public new int Wait (  int timeOutInMs ) { if (!base.Wait( timeOutInMs )) return 0; else return 1; }
    
    
}

/// <summary>
/// Wraps CMutex the same way: WaitForMutex returns 1 or 0 in place of a bool, and Close and
/// ReleaseMutex pass straight through.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() {}
    /// <summary>
    /// Close Method
    /// </summary>
    public new void Close () { base.Close(); }
    
    /// <summary>
    /// ReleaseMutex Method
    /// </summary>
    public new void ReleaseMutex () { base.ReleaseMutex(); }
    
    /// <summary>
    /// WaitForMutex Method
    /// </summary>
    public new int WaitForMutex () { if (!base.WaitForMutex()) return 0; else return 1; }
    
    
}

}
}
