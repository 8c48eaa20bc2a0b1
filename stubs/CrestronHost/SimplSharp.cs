// Stand-in for the Crestron processor's SDK (Crestron.SimplSharp), the host that runs the modules.
// Only the members the modules and the library call; not Crestron's code.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;

namespace Crestron.SimplSharp
{
    /// <summary>The processor's error log, printed to the console.</summary>
    public static class ErrorLog
    {
        public static void Notice(string message) { Console.WriteLine("Notice: " + message); }

        public static void Warn(string message) { Console.WriteLine("Warning: " + message); }

        public static void Error(string message) { Console.WriteLine("Error: " + message); }
    }

    public class CCriticalSection : IDisposable
    {
        private readonly object _lock = new object();

        public void Enter() { Monitor.Enter(_lock); }

        public void Leave() { Monitor.Exit(_lock); }

        public void Dispose() { }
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

    public class CrestronQueue<T> : IDisposable
    {
        private readonly BlockingCollection<T> _items;

        public CrestronQueue(int size) { _items = new BlockingCollection<T>(size); }

        public bool IsFull { get { return _items.Count >= _items.BoundedCapacity; } }

        public void Enqueue(T item) { _items.Add(item); }

        /// <summary>Waits for an item.</summary>
        public T Dequeue() { return _items.Take(); }

        public void Dispose() { }
    }

    public static class CrestronInvoke
    {
        /// <summary>Runs the callback on a thread of its own; an exception is logged as the processor does.</summary>
        public static void BeginInvoke(Action<object> callback)
        {
            new Thread(() =>
            {
                try { callback(null); }
                catch (Exception e) { ErrorLog.Error(string.Format("Unhandled exception in thread: {0}", e)); }
            }) { IsBackground = true }.Start();
        }
    }

    public class SimplSharpString
    {
        private readonly string _value;

        public SimplSharpString(string value) { _value = value; }

        public static implicit operator SimplSharpString(string value) { return new SimplSharpString(value); }

        public override string ToString() { return _value; }
    }

    public static class InitialParametersClass
    {
        public static Func<string, string> ResolveHostName { get; set; }
    }

    public static class CrestronEthernetHelper
    {
        public enum ETHERNET_PARAMETER_TO_GET { GET_MAC_ADDRESS }

        /// <summary>The processor's MAC address: this machine's first network adapter that is not loopback.</summary>
        public static string GetEthernetParameter(ETHERNET_PARAMETER_TO_GET parameter, short adapterId)
        {
            // adapterId is ignored here, and the first non-loopback adapter of this machine is
            // used; the processor instead returns the MAC of the adapter that id names.
            var adapter = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback);

            return adapter == null ? string.Empty :
                string.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("x2")));
        }
    }
}
