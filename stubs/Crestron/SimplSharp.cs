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

    public static class CrestronConsole
    {
        public static void PrintLine(string format, params object[] args)
        {
            Console.WriteLine(args.Length == 0 ? format : string.Format(format, args));
        }
    }

    /// <summary>The processor's error log; here it is written to standard error.</summary>
    public static class ErrorLog
    {
        public static void Error(string format, params object[] args)
        {
            Console.Error.WriteLine(format, args);
        }
    }

    public enum AddressFamily
    {
        InterNetwork = (int)System.Net.Sockets.AddressFamily.InterNetwork,
    }

    public class IPAddress
    {
        private readonly System.Net.IPAddress _address;
        public IPAddress(System.Net.IPAddress address) { _address = address; }
        public AddressFamily AddressFamily { get { return (AddressFamily)_address.AddressFamily; } }
        public override string ToString() { return _address.ToString(); }
    }

    public class IPHostEntry
    {
        public IPAddress[] AddressList { get; set; }
    }

    public static class Dns
    {
        public static string GetHostName() { return System.Net.Dns.GetHostName(); }
        public static IPHostEntry GetHostEntry(string hostName)
        {
            return new IPHostEntry { AddressList = Array.ConvertAll(System.Net.Dns.GetHostEntry(hostName).AddressList, a => new IPAddress(a)) };
        }
    }

    /// <summary>
    /// Whether a module's sockets resolve host names; set by each module as it initialises.
    /// </summary>
    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }
}

namespace Crestron.SimplSharp.CrestronIO
{
    public class MemoryStream : System.IO.MemoryStream
    {
    }

    public static class Directory
    {
        public static string GetApplicationDirectory() { return AppContext.BaseDirectory; }

        /// <summary>
        /// The processor's root, which holds its user/ and html/ folders. On this stand-in it is
        /// the folder the host starts in.
        /// </summary>
        public static string GetDirectoryRoot(string path) { return System.IO.Directory.GetCurrentDirectory(); }
    }
}

// Namespaces the modules import without using a type of them; each needs one type to exist.
namespace Crestron.SimplSharpPro { public static class ImportedNamespace { } }
namespace Crestron.SimplSharpPro.CrestronThread { public static class ImportedNamespace { } }
namespace Crestron.SimplSharpPro.DeviceSupport { public static class ImportedNamespace { } }
namespace Crestron.SimplSharpPro.Diagnostics { public static class ImportedNamespace { } }
namespace Crestron.SimplSharpPro.GeneralIO { public static class ImportedNamespace { } }
namespace Crestron.SimplSharpPro.UI { public static class ImportedNamespace { } }
namespace Crestron.SimplSharpPro.CrestronDataStore { public static class ImportedNamespace { } }
namespace Crestron.Logos.SplusLibrary { public static class ImportedNamespace { } }
