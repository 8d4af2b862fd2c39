// Stand-in for the control processor's SIMPL+ runtime: the SIMPL# threading primitives that the
// modules' __CEvent__ and __CMutex__ wrappers derive from, handed on to .NET's own.
using System.Threading;

namespace Crestron.SimplSharp
{
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        readonly AutoResetEvent _event = new AutoResetEvent( false );

        public void Close() { _event.Close(); }
        public bool Reset() { return _event.Reset(); }
        public bool Set() { return _event.Set(); }
        public bool Wait( int timeOutInMs ) { return _event.WaitOne( timeOutInMs ); }
    }

    public class CMutex
    {
        readonly Mutex _mutex = new Mutex();

        public void Close() { _mutex.Close(); }
        public void ReleaseMutex() { _mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return _mutex.WaitOne(); }
    }

    /// <summary>
    /// Start-up parameters of the program; the modules only copy their socket setting here.
    /// </summary>
    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }
}

namespace Crestron.SimplSharp.CrestronIO
{
    /// <summary>
    /// 005 imports this namespace and calls nothing in it; a namespace exists only through a type.
    /// </summary>
    public static class CrestronIONamespace
    {
    }
}

namespace Amib.Threading.Internal
{
    /// <summary>
    /// The form of every change handler and of FunctionMain: event arguments in, the module out.
    /// </summary>
    public delegate object SmartThreadSPLUSGLobalEventHandler( object EventInfo );
}
