// Stand-in for the Crestron processor runtime (Crestron.SimplSharp and the namespaces the modules
// import). The processor itself is not rebuilt: this holds only what the project's parts call,
// handing on to System.Threading, System.IO and System.Net.
using System;
using System.Threading;

namespace Crestron.SimplSharp
{
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        private readonly AutoResetEvent _event = new AutoResetEvent(false);
        public void Close() { _event.Close(); }
        public bool Reset() { return _event.Reset(); }
        public bool Set() { return _event.Set(); }
        public bool Wait(int timeOutInMs) { return _event.WaitOne(timeOutInMs); }
    }

    public class CMutex
    {
        private readonly Mutex _mutex = new Mutex();
        public void Close() { _mutex.Close(); }
        public void ReleaseMutex() { _mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return _mutex.WaitOne(); }
    }

    /// <summary>
    /// Whether a module's sockets resolve host names; set by each module as it initialises.
    /// </summary>
    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }
}

// Namespaces the modules import without using a type of them; each needs one type to exist.
namespace Crestron.SimplSharpPro { public static class ImportedNamespace { } }
namespace Crestron.SimplSharpPro.CrestronThread { public static class ImportedNamespace { } }
namespace Crestron.SimplSharpPro.DeviceSupport { public static class ImportedNamespace { } }
namespace Crestron.SimplSharpPro.Diagnostics { public static class ImportedNamespace { } }
namespace Crestron.SimplSharpPro.GeneralIO { public static class ImportedNamespace { } }
namespace Crestron.Logos.SplusLibrary { public static class ImportedNamespace { } }
