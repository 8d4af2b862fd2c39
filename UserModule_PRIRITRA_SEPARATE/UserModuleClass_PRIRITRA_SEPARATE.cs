/*
 * Converts between eight analog level inputs and one serial text line, in both directions. When
 * any element of OUTVIDEO or OUTAUDIO changes, the handler for that array formats the new value
 * and its 1-based array index into one string on OUT$. When text arrives on IN$, a handler looks
 * for a video or audio tag plus an output-number suffix, reads one character after the tag as a
 * number and writes it to the matching one of eight feedback outputs, then clears IN$.
 * LogosSplusInitialize must run first: it creates every signal, registers it in the inherited
 * signal lists and attaches the three handlers, after which FunctionMain clears IN$ once
 * initialization completes. TEMP$ is the only state shared between handler calls.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using Amib.Threading.Internal;
namespace UserModule_PRIRITRA_SEPARATE
{
    /// <summary>
    /// The m_*List collections, the thread start code and the catch and finally handlers used below
    /// all come from the SplusObject base, since none are declared here.
    /// </summary>
    public class UserModuleClass_PRIRITRA_SEPARATE : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Holds no members; LogosSplusInitialize still builds it, fills its attribute list and
        /// assigns it to NVRAM.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ){}
            
        }
        
        /// <summary>
        /// Wraps CEvent so that each bool result is returned as 1 or 0.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() : base() {}
            public new void Close() { base.Close(); }
            public new int Reset() { return base.Reset() ? 1 : 0; }
            public new int Set() { return base.Set() ? 1 : 0; }
            public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
        }
        
        /// <summary>
        /// Same pattern as __CEvent__: WaitForMutex reports its bool result as 1 or 0.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() : base() {}
            public new void Close() { base.Close(); }
            public new void ReleaseMutex() { base.ReleaseMutex(); }
            public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
        
        /// <summary>
        /// Each number is a position within one signal list. OUTVIDEO and OUTAUDIO are bases to
        /// which LogosSplusInitialize adds the loop index, so video takes analog inputs 1 to 4 and
        /// audio 5 to 8. The feedback outputs take analog outputs 1 to 8, and the string input and
        /// string output both use 0 in their own separate lists.
        /// </summary>
        const uint IN__DOLLAR____AnalogSerialInput__ = 0;
        const uint OUT__DOLLAR____AnalogSerialOutput__ = 0;
        const uint OUTVIDEO__AnalogSerialInput__ = 1;
        const uint OUTAUDIO__AnalogSerialInput__ = 5;
        const uint OUTVIDEO_FB_1__AnalogSerialOutput__ = 1;
        const uint OUTVIDEO_FB_2__AnalogSerialOutput__ = 2;
        const uint OUTVIDEO_FB_3__AnalogSerialOutput__ = 3;
        const uint OUTVIDEO_FB_4__AnalogSerialOutput__ = 4;
        const uint OUTAUDIO_FB_1__AnalogSerialOutput__ = 5;
        const uint OUTAUDIO_FB_2__AnalogSerialOutput__ = 6;
        const uint OUTAUDIO_FB_3__AnalogSerialOutput__ = 7;
        const uint OUTAUDIO_FB_4__AnalogSerialOutput__ = 8;
        StringInput IN__DOLLAR__;
        StringOutput OUT__DOLLAR__;
        InOutArray<AnalogInput> OUTVIDEO;
        InOutArray<AnalogInput> OUTAUDIO;
        AnalogOutput OUTVIDEO_FB_1;
        AnalogOutput OUTVIDEO_FB_2;
        AnalogOutput OUTVIDEO_FB_3;
        AnalogOutput OUTVIDEO_FB_4;
        AnalogOutput OUTAUDIO_FB_1;
        AnalogOutput OUTAUDIO_FB_2;
        AnalogOutput OUTAUDIO_FB_3;
        AnalogOutput OUTAUDIO_FB_4;
        /// <summary>
        /// Scratch string of up to 28 ASCII characters, rewritten by each matching IN$ branch with
        /// the one character taken from the message before Atoi reads it.
        /// </summary>
        CrestronString TEMP__DOLLAR__;
        private UserModuleClass_PRIRITRA_SEPARATE.SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// One handler serves all four OUTVIDEO elements and uses the signal event to work out
        /// which element fired.
        /// </summary>
        object OUTVIDEO_OnChange_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                ushort I = 0;
                __context__.SourceCodeLine = 12;
                I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ;
                __context__.SourceCodeLine = 13;
                // The message is a fixed prefix built from character codes, then the new value, a
                // fixed separator character, the array index and a fixed final character. Example:
                // OUTVIDEO[2] set to 7 gives I = 2, so the prefix is followed by "7", the
                // separator, "2" and the final character.
                MakeString ( OUT__DOLLAR__ , "{0}{1}{2}{3}{4}{5}{6}{7}{8}" , new object[] { Functions.Chr ( 35 ) , Functions.Chr ( 86 ) , Functions.Chr ( 73 ) , Functions.Chr ( 68 ) , Functions.Chr ( 32 ) , Functions.ItoA ( (int)( OUTVIDEO[ I ] .UshortValue ) ) , Functions.Chr ( 62 ) , Functions.ItoA ( (int)( I ) ) , Functions.Chr ( 13 ) } ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Same as the video handler except for the prefix character codes and the array it reads, so
    /// the two must be changed together.
    /// </summary>
    object OUTAUDIO_OnChange_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            ushort I = 0;
            __context__.SourceCodeLine = 19;
            I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ;
            __context__.SourceCodeLine = 20;
            MakeString ( OUT__DOLLAR__ , "{0}{1}{2}{3}{4}{5}{6}{7}{8}" , new object[] { Functions.Chr ( 35 ) , Functions.Chr ( 65 ) , Functions.Chr ( 85 ) , Functions.Chr ( 68 ) , Functions.Chr ( 32 ) , Functions.ItoA ( (int)( OUTAUDIO[ I ] .UshortValue ) ) , Functions.Chr ( 62 ) , Functions.ItoA ( (int)( I ) ) , Functions.Chr ( 13 ) } ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// The if/else chain tries four video suffixes and then four audio suffixes. Only the first pair
/// that matches updates an output, so each IN$ change moves at most one feedback value.
/// </summary>
object IN__DOLLAR___OnChange_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 27;
        // Find returns the 1-based position of a match, or 0 when there is none, so the tag test
        // is true for any match. The suffix test only checks that the literal appears somewhere in
        // IN$, not that it follows the tag.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "@VID" , IN__DOLLAR__ )) && Functions.TestForTrue( Functions.BoolToInt ( ( Functions.Find( ">1\x0D\x0A" , IN__DOLLAR__ ) > 0 )  ) ) ))  ) ) 
            { 
            __context__.SourceCodeLine = 29;
            // The input number is taken as the single character 5 past where Find located "@VID",
            // so only a one-digit input number fits this parse.
            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "@VID" , IN__DOLLAR__ ) + 5 ) ,  (int) ( 1 ) )  ) ; 
            // Example: for IN$ starting "@VID 3>1" and ending in the suffix's two trailing bytes,
            // Find gives 1, so Mid reads position 6, which is "3", and FB_1 becomes 3.
            __context__.SourceCodeLine = 30;
            OUTVIDEO_FB_1 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 32;
            // This branch is reached only when the ">1" test above failed, so a string holding
            // both the ">1" and ">2" suffixes updates FB_1 alone.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "@VID" , IN__DOLLAR__ )) && Functions.TestForTrue( Functions.BoolToInt ( ( Functions.Find( ">2\x0D\x0A" , IN__DOLLAR__ ) > 0 )  ) ) ))  ) ) 
                { 
                __context__.SourceCodeLine = 34;
                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "@VID" , IN__DOLLAR__ ) + 5 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 35;
                OUTVIDEO_FB_2 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 37;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "@VID" , IN__DOLLAR__ )) && Functions.TestForTrue( Functions.BoolToInt ( ( Functions.Find( ">3\x0D\x0A" , IN__DOLLAR__ ) > 0 )  ) ) ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 39;
                    TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "@VID" , IN__DOLLAR__ ) + 5 ) ,  (int) ( 1 ) )  ) ; 
                    __context__.SourceCodeLine = 40;
                    OUTVIDEO_FB_3 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 42;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "@VID" , IN__DOLLAR__ )) && Functions.TestForTrue( Functions.BoolToInt ( ( Functions.Find( ">4\x0D\x0A" , IN__DOLLAR__ ) > 0 )  ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 44;
                        TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "@VID" , IN__DOLLAR__ ) + 5 ) ,  (int) ( 1 ) )  ) ; 
                        __context__.SourceCodeLine = 45;
                        OUTVIDEO_FB_4 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 50;
                        // The audio tag includes its trailing space, making it 5 characters long,
                        // so the same +5 lands on the character right after the tag. Audio is
                        // tested only after all four video checks fail.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "@AUD " , IN__DOLLAR__ )) && Functions.TestForTrue( Functions.BoolToInt ( ( Functions.Find( ">1\x0D\x0A" , IN__DOLLAR__ ) > 0 )  ) ) ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 52;
                            // Example: for IN$ "@AUD 4>3" with the trailing bytes, no "@VID" is
                            // found, the ">1" and ">2" tests fail, and this chain reaches the ">3"
                            // branch. There Find gives 1, Mid reads position 6, which is "4", and
                            // OUTAUDIO_FB_3 becomes 4.
                            TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "@AUD " , IN__DOLLAR__ ) + 5 ) ,  (int) ( 1 ) )  ) ; 
                            __context__.SourceCodeLine = 53;
                            OUTAUDIO_FB_1 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 55;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "@AUD " , IN__DOLLAR__ )) && Functions.TestForTrue( Functions.BoolToInt ( ( Functions.Find( ">2\x0D\x0A" , IN__DOLLAR__ ) > 0 )  ) ) ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 57;
                                TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "@AUD " , IN__DOLLAR__ ) + 5 ) ,  (int) ( 1 ) )  ) ; 
                                __context__.SourceCodeLine = 58;
                                OUTAUDIO_FB_2 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 60;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "@AUD " , IN__DOLLAR__ )) && Functions.TestForTrue( Functions.BoolToInt ( ( Functions.Find( ">3\x0D\x0A" , IN__DOLLAR__ ) > 0 )  ) ) ))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 62;
                                    TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "@AUD " , IN__DOLLAR__ ) + 5 ) ,  (int) ( 1 ) )  ) ; 
                                    __context__.SourceCodeLine = 63;
                                    OUTAUDIO_FB_3 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                    } 
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 65;
                                    // Last branch of the chain; if it also fails, no feedback
                                    // output changes for this event.
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "@AUD " , IN__DOLLAR__ )) && Functions.TestForTrue( Functions.BoolToInt ( ( Functions.Find( ">4\x0D\x0A" , IN__DOLLAR__ ) > 0 )  ) ) ))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 67;
                                        TEMP__DOLLAR__  .UpdateValue ( Functions.Mid ( IN__DOLLAR__ ,  (int) ( Functions.Find( "@AUD " , IN__DOLLAR__ ) + 5 ) ,  (int) ( 1 ) )  ) ; 
                                        __context__.SourceCodeLine = 68;
                                        OUTAUDIO_FB_4 . Value = (ushort) ( Functions.Atoi( TEMP__DOLLAR__ ) ) ; 
                                        } 
                                    
                                    } 
                                
                                } 
                            
                            } 
                        
                        } 
                    
                    }
                
                }
            
            } 
        
        __context__.SourceCodeLine = 71;
        // Runs after the chain whether or not a branch matched, so IN$ is empty before the next
        // change arrives.
        Functions.ClearBuffer ( IN__DOLLAR__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Waits for the framework to finish initializing, then empties IN$ so the first parse starts from
/// no leftover text.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 77;
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 78;
        Functions.ClearBuffer ( IN__DOLLAR__ ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( ); }
    return __obj__;
    }
    
    /// <summary>
    /// Order matters here: every signal is created and added to its list before any handler is
    /// attached, so no handler can fire against a field that is still null.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new UserModuleClass_PRIRITRA_SEPARATE.SplusNVRAM( this );
        
        // Capacity of 28 ASCII characters, the same size as IN$.
        TEMP__DOLLAR__  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 28, this );
        OUTVIDEO  = new InOutArray<AnalogInput>( 4, this );
        // The loop index runs 0 to 3 but fills slots 1 to 4, which matches the 1-based index the
        // handler reads back. Example: i = 2 puts OUTVIDEO[3] on analog input 1 + 2 = 3.
        for( uint i = 0; i < 4; i++ )
        {
            OUTVIDEO[i+1] = new AnalogInput( OUTVIDEO__AnalogSerialInput__ + i, OUTVIDEO__AnalogSerialInput__, this );
            m_AnalogInputList.Add( OUTVIDEO__AnalogSerialInput__ + i, OUTVIDEO[i+1] );
        }
        
        OUTAUDIO  = new InOutArray<AnalogInput>( 4, this );
        // Same layout from base 5: i = 0 to 3 gives analog inputs 5 to 8 in slots OUTAUDIO[1] to
        // OUTAUDIO[4].
        for( uint i = 0; i < 4; i++ )
        {
            OUTAUDIO[i+1] = new AnalogInput( OUTAUDIO__AnalogSerialInput__ + i, OUTAUDIO__AnalogSerialInput__, this );
            m_AnalogInputList.Add( OUTAUDIO__AnalogSerialInput__ + i, OUTAUDIO[i+1] );
        }
        
        OUTVIDEO_FB_1 = new AnalogOutput( OUTVIDEO_FB_1__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTVIDEO_FB_1__AnalogSerialOutput__, OUTVIDEO_FB_1 );
        
        OUTVIDEO_FB_2 = new AnalogOutput( OUTVIDEO_FB_2__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTVIDEO_FB_2__AnalogSerialOutput__, OUTVIDEO_FB_2 );
        
        OUTVIDEO_FB_3 = new AnalogOutput( OUTVIDEO_FB_3__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTVIDEO_FB_3__AnalogSerialOutput__, OUTVIDEO_FB_3 );
        
        OUTVIDEO_FB_4 = new AnalogOutput( OUTVIDEO_FB_4__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTVIDEO_FB_4__AnalogSerialOutput__, OUTVIDEO_FB_4 );
        
        OUTAUDIO_FB_1 = new AnalogOutput( OUTAUDIO_FB_1__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTAUDIO_FB_1__AnalogSerialOutput__, OUTAUDIO_FB_1 );
        
        OUTAUDIO_FB_2 = new AnalogOutput( OUTAUDIO_FB_2__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTAUDIO_FB_2__AnalogSerialOutput__, OUTAUDIO_FB_2 );
        
        OUTAUDIO_FB_3 = new AnalogOutput( OUTAUDIO_FB_3__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTAUDIO_FB_3__AnalogSerialOutput__, OUTAUDIO_FB_3 );
        
        OUTAUDIO_FB_4 = new AnalogOutput( OUTAUDIO_FB_4__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OUTAUDIO_FB_4__AnalogSerialOutput__, OUTAUDIO_FB_4 );
        
        // IN$ holds up to 28 characters, which bounds how long a message the handler can search.
        IN__DOLLAR__ = new StringInput( IN__DOLLAR____AnalogSerialInput__, 28, this );
        m_StringInputList.Add( IN__DOLLAR____AnalogSerialInput__, IN__DOLLAR__ );
        
        OUT__DOLLAR__ = new StringOutput( OUT__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( OUT__DOLLAR____AnalogSerialOutput__, OUT__DOLLAR__ );
        
        
        // Every element of each array gets the same handler, which tells the elements apart by the
        // last modified index.
        for( uint i = 0; i < 4; i++ )
            OUTVIDEO[i+1].OnAnalogChange.Add( new InputChangeHandlerWrapper( OUTVIDEO_OnChange_0, false ) );
            
        for( uint i = 0; i < 4; i++ )
            OUTAUDIO[i+1].OnAnalogChange.Add( new InputChangeHandlerWrapper( OUTAUDIO_OnChange_1, false ) );
            
        // Attached last among the handlers, so IN$ changes are only parsed once all eight feedback
        // outputs exist.
        IN__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( IN__DOLLAR___OnChange_2, false ) );
            // The attribute list is built before the structure is published through the inherited
            // NVRAM member on the next line.
            _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// Left empty, so this module needs no setup beyond LogosSplusInitialize.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Passes everything to the base class; no signals exist until LogosSplusInitialize runs.
    /// </summary>
    public UserModuleClass_PRIRITRA_SEPARATE ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    /// <summary>
    /// Reports null as the integer 1 and anything else as 0, rather than returning a bool.
    /// </summary>
    public int IsNull ( object obj )
    {
    	return (obj == null) ? 1 : 0;
    }
}
}
