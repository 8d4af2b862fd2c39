/*
 * Turns four analog level inputs into decibel text: when an input changes, its handler subtracts a
 * fixed offset of 91 from the raw value and writes the signed result, with a "dB" suffix, to the
 * matching string output. LogosSplusInitialize has to run before any events arrive. It creates the
 * input and output signal objects, registers each one by index in the base class lists, and only
 * then attaches the four change handlers. Each channel pairs one input with one output and shares
 * no state with the others. The nested event, mutex and null-check helpers turn boolean results
 * into the integers 1 or 0.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_TELVILOR_VOL_SERIAL_DBS
{
    public class UserModuleClass_TELVILOR_VOL_SERIAL_DBS : Crestron.Logos.SplusObjects.SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        
        /// <summary>
        /// Inputs and outputs are numbered separately, each starting at 0, so input 0 and output 0
        /// can both exist. Each constant is the key used when its signal is registered in
        /// LogosSplusInitialize.
        /// </summary>
        const uint AIN01__AnalogSerialInput__ = 0;
        const uint AIN02__AnalogSerialInput__ = 1;
        const uint AIN03__AnalogSerialInput__ = 2;
        const uint AIN04__AnalogSerialInput__ = 3;
        const uint VU01__DOLLAR____AnalogSerialOutput__ = 0;
        const uint VU02__DOLLAR____AnalogSerialOutput__ = 1;
        const uint VU03__DOLLAR____AnalogSerialOutput__ = 2;
        const uint VU04__DOLLAR____AnalogSerialOutput__ = 3;
        /// <summary>
        /// These signal fields stay null until LogosSplusInitialize assigns them. The change
        /// handlers read and write them without any null check.
        /// </summary>
        Crestron.Logos.SplusObjects.AnalogInput AIN01;
        Crestron.Logos.SplusObjects.AnalogInput AIN02;
        Crestron.Logos.SplusObjects.AnalogInput AIN03;
        Crestron.Logos.SplusObjects.AnalogInput AIN04;
        Crestron.Logos.SplusObjects.StringOutput VU01__DOLLAR__;
        Crestron.Logos.SplusObjects.StringOutput VU02__DOLLAR__;
        Crestron.Logos.SplusObjects.StringOutput VU03__DOLLAR__;
        Crestron.Logos.SplusObjects.StringOutput VU04__DOLLAR__;
        SplusNVRAM _SplusNVRAM;
        
        
        /// <summary>
        /// Publishes AIN01's level relative to 91 on VU01__DOLLAR__. The ushort value is promoted
        /// to int before the subtraction, so it cannot wrap around. For example, 100 gives "9dB",
        /// 91 gives "0dB", 80 gives "-11dB" and 0 gives "-91dB".
        /// </summary>
        private object AIN01_OnChange_0(object __EventInfo__)
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                // The finally block below passes these same event arguments to
                // ObjectFinallyHandler whether the body completes or throws. Exceptions go to
                // ObjectCatchHandler instead of escaping the handler.
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                 
                __context__.SourceCodeLine = 6;
                // At or above 91 the difference is zero or positive, so no sign is added. A raw 91
                // prints as "0dB", not "-0dB".
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (AIN01  .UshortValue >= 91))  ) ) 
                    { 
                    __context__.SourceCodeLine = 8;
                    VU01__DOLLAR__  .UpdateValue ( Functions.ItoA (  (int) ( AIN01  .UshortValue - 91 ) )  + "dB"  ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 10;
                    // Below 91 the subtraction is reversed so the number stays positive, and the
                    // minus sign is prepended as text. For example, 85 gives 91 - 85 = 6, which is
                    // published as "-6dB".
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (AIN01  .UshortValue < 91))  ) ) 
                        { 
                        __context__.SourceCodeLine = 12;
                        VU01__DOLLAR__  .UpdateValue ( "-" + Functions.ItoA (  (int) ( 91 - AIN01  .UshortValue ) )  + "dB"  ) ; 
                        } 
                    
                    } 
                
                
            }
            catch (Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            // The handler returns the module instance no matter which branch ran or whether an
            // exception was caught.
            return this;
            
        }
        
    /// <summary>
    /// Same conversion for channel 2: AIN02 is read and VU02__DOLLAR__ is written. For example, 120
    /// gives "29dB" and 50 gives "-41dB".
    /// </summary>
    private object AIN02_OnChange_1(object __EventInfo__)
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
             
            __context__.SourceCodeLine = 18;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (AIN02  .UshortValue >= 91))  ) ) 
                { 
                __context__.SourceCodeLine = 20;
                VU02__DOLLAR__  .UpdateValue ( Functions.ItoA (  (int) ( AIN02  .UshortValue - 91 ) )  + "dB"  ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 22;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (AIN02  .UshortValue < 91))  ) ) 
                    { 
                    __context__.SourceCodeLine = 24;
                    VU02__DOLLAR__  .UpdateValue ( "-" + Functions.ItoA (  (int) ( 91 - AIN02  .UshortValue ) )  + "dB"  ) ; 
                    } 
                
                } 
            
            
        }
        catch (Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArg__); }
        return this;
        
    }
    
/// <summary>
/// Same conversion for channel 3: AIN03 drives VU03__DOLLAR__. For example, 92 gives "1dB" and 90
/// gives "-1dB".
/// </summary>
private object AIN03_OnChange_2(object __EventInfo__)

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
         
        __context__.SourceCodeLine = 31;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (AIN03  .UshortValue >= 91))  ) ) 
            { 
            __context__.SourceCodeLine = 33;
            VU03__DOLLAR__  .UpdateValue ( Functions.ItoA (  (int) ( AIN03  .UshortValue - 91 ) )  + "dB"  ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 35;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (AIN03  .UshortValue < 91))  ) ) 
                { 
                __context__.SourceCodeLine = 37;
                VU03__DOLLAR__  .UpdateValue ( "-" + Functions.ItoA (  (int) ( 91 - AIN03  .UshortValue ) )  + "dB"  ) ; 
                } 
            
            } 
        
        
    }
    catch (Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Same conversion for channel 4: AIN04 drives VU04__DOLLAR__. The largest ushort, 65535, gives
/// "65444dB".
/// </summary>
private object AIN04_OnChange_3(object __EventInfo__)

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
         
        __context__.SourceCodeLine = 43;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (AIN04  .UshortValue >= 91))  ) ) 
            { 
            __context__.SourceCodeLine = 45;
            VU04__DOLLAR__  .UpdateValue ( Functions.ItoA (  (int) ( AIN04  .UshortValue - 91 ) )  + "dB"  ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 47;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (AIN04  .UshortValue < 91))  ) ) 
                { 
                __context__.SourceCodeLine = 49;
                VU04__DOLLAR__  .UpdateValue ( "-" + Functions.ItoA (  (int) ( 91 - AIN04  .UshortValue ) )  + "dB"  ) ; 
                } 
            
            } 
        
        
    }
    catch (Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Order matters here. Every signal must be constructed and registered before the handlers that
/// read and write them are attached, and the NVRAM object is populated and published last.
/// </summary>
public override void LogosSplusInitialize()
{
    // The NVRAM structure is created first but handed to the base NVRAM property only at the end
    // of setup.
    _SplusNVRAM = new SplusNVRAM( this );
    
    AIN01  = new Crestron.Logos.SplusObjects.AnalogInput( AIN01__AnalogSerialInput__, this );
    // The index constant is the dictionary key. Registering two signals under the same index in
    // one list would clash.
    m_AnalogInputList.Add( AIN01__AnalogSerialInput__, AIN01 );
    
    AIN02  = new Crestron.Logos.SplusObjects.AnalogInput( AIN02__AnalogSerialInput__, this );
    m_AnalogInputList.Add( AIN02__AnalogSerialInput__, AIN02 );
    
    AIN03  = new Crestron.Logos.SplusObjects.AnalogInput( AIN03__AnalogSerialInput__, this );
    m_AnalogInputList.Add( AIN03__AnalogSerialInput__, AIN03 );
    
    AIN04  = new Crestron.Logos.SplusObjects.AnalogInput( AIN04__AnalogSerialInput__, this );
    m_AnalogInputList.Add( AIN04__AnalogSerialInput__, AIN04 );
    
    // Outputs use their own index constants and their own list, so they do not collide with inputs
    // of the same number.
    VU01__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( VU01__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( VU01__DOLLAR____AnalogSerialOutput__, VU01__DOLLAR__ );
    
    VU02__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( VU02__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( VU02__DOLLAR____AnalogSerialOutput__, VU02__DOLLAR__ );
    
    VU03__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( VU03__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( VU03__DOLLAR____AnalogSerialOutput__, VU03__DOLLAR__ );
    
    VU04__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( VU04__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( VU04__DOLLAR____AnalogSerialOutput__, VU04__DOLLAR__ );
    
    
    // Each wrapper routes changes on one input to its own handler only. A change on AIN01 never
    // touches the other outputs.
    AIN01.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( AIN01_OnChange_0, false ) );
    
    AIN02.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( AIN02_OnChange_1, false ) );
    
    AIN03.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( AIN03_OnChange_2, false ) );
    
    AIN04.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( AIN04_OnChange_3, false ) );
    
    // Runs after all signals exist, so the attribute list is built once the module is fully wired.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// No extra setup is done at this stage. All wiring happens in LogosSplusInitialize.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    
    
}

/// <summary>
/// The instance name, reference ID and string encoding are passed straight to the base class. No
/// signals exist until LogosSplusInitialize runs.
/// </summary>
public UserModuleClass_TELVILOR_VOL_SERIAL_DBS (string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType) : base(InstanceName, ReferenceID, nEncodingType) {}


/// <summary>
/// A persistent structure that declares no fields of its own, so the module keeps no stored values
/// beyond what the base structure provides.
/// </summary>
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
    
}


/// <summary>
/// Exposes the event's Reset, Set and Wait results as 1 for true and 0 for false instead of bool.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() {}
    public void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    /// <summary>
    /// Returns 1 if the event was signalled within timeOutInMs milliseconds, otherwise 0.
    /// </summary>
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}
/// <summary>
/// Wraps the mutex the same way, reporting a successful WaitForMutex as 1 and a failed one as 0.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}
 /// <summary>
 /// Returns 1 for a null reference and 0 otherwise, as an integer rather than a bool.
 /// </summary>
 public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
}

}
