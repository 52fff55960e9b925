// Stand-in for the control processor's runtime (Crestron.SimplSharp): the string passed between
// SIMPL# and SIMPL+, the console, and the synchronisation classes the modules declare.
using System;
using System.Threading;

namespace Crestron.SimplSharp
{
    public class SimplSharpString
    {
        private readonly string _value;
        public SimplSharpString(string value) { _value = value ?? ""; }
        public override string ToString() { return _value; }
        public static implicit operator SimplSharpString(string value) { return new SimplSharpString(value); }
    }

    public static class CrestronConsole
    {
        /// <summary>Setting (environment variable) with this processor's address for IPCONFIG.</summary>
        public const string IP_ADDRESS_SETTING = "PROCESSOR_IP_ADDRESS";

        public static void PrintLine(string text) { Console.WriteLine(text); }

        /// <summary>
        /// IPCONFIG reports this machine's address from the setting, 127.0.0.1 by default. No other
        /// command is known here, so none reports a licence activation: no licence is granted.
        /// </summary>
        public static void SendControlSystemCommand(string command, ref string result)
        {
            if (command.Trim().Equals("IPCONFIG", StringComparison.OrdinalIgnoreCase))
            {
                string address = Environment.GetEnvironmentVariable(IP_ADDRESS_SETTING);
                result = "IP Address . . . : " + (string.IsNullOrEmpty(address) ? "127.0.0.1" : address) + "\r\n";
            }
            else
            {
                result = "Unknown command: " + command + "\r\n";
            }
        }
    }

    /// <summary>Declared by every module as a shared lock; none of them takes it.</summary>
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        private readonly ManualResetEvent _event = new ManualResetEvent(false);
        public void Close() { _event.Close(); }
        public bool Reset() { return _event.Reset(); }
        public bool Set() { return _event.Set(); }
        public bool Wait(int timeOutInMs) { return _event.WaitOne(timeOutInMs); }
    }

    public class CMutex
    {
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        public void Close() { _lock.Dispose(); }
        public void ReleaseMutex() { _lock.Release(); }
        public bool WaitForMutex() { _lock.Wait(); return true; }
    }
}
