// Stand-in for the control processor's runtime (Crestron.Logos.SplusObjects): the base class of a
// compiled SIMPL+ module, with its signal lists, start order, named waits and console output.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingANSI, eEncodingUTF16 }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public abstract class SplusObject
    {
        public delegate void WaitFunction(object stateInfo);

        public readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public readonly Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        public readonly Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        public readonly Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        public readonly Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        public readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        public readonly Dictionary<uint, Parameter> m_ParameterList = new Dictionary<uint, Parameter>();

        public string InstanceName { get; private set; }
        public SplusStructureBase NVRAM { get; set; }

        /// <summary>Raised on every output write, repeats included, with the value as text.</summary>
        public event Action<Signal, string> OutputWritten;

        private readonly ManualResetEventSlim _initialized = new ManualResetEventSlim(false);
        private readonly Dictionary<string, Wait> _waits = new Dictionary<string, Wait>();

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding)
        {
            InstanceName = instanceName;
        }

        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();
        public virtual object FunctionMain(object obj) { return obj; }

        public void InitializationComplete() { _initialized.Set(); }
        protected void WaitForInitializationComplete() { _initialized.Wait(); }

        internal void ReportOutput(Signal output, string value)
        {
            Action<Signal, string> handler = OutputWritten;
            if (handler != null) handler(output, value);
        }

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusThreadStartCode(Wait wait) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode() { return new SplusExecutionContext(); }
        protected void ObjectFinallyHandler() { }
        protected void ObjectFinallyHandler(SignalEventArgs args) { }

        protected void ObjectCatchHandler(Exception ex)
        {
            Console.WriteLine(InstanceName + ": exception: " + ex);
        }

        protected void Print(string format, params object[] args)
        {
            // Each call here prints exactly one line: trailing CR and LF are cut and WriteLine
            // adds a newline. SIMPL+ Print writes only the characters it is given.
            Console.WriteLine(string.Format(format, args).TrimEnd('\r', '\n'));
        }

        protected void MakeString(CrestronString target, string format, params object[] args)
        {
            target.UpdateValue(string.Format(format, args));
        }

        /// <summary>Overwrites target from 1-based position pos with source, growing it if needed.</summary>
        protected void SetString(CrestronString source, int pos, CrestronString target)
        {
            string text = target.ToString().PadRight(pos - 1);
            string src = source.ToString();
            string tail = (pos - 1 + src.Length < text.Length) ? text.Substring(pos - 1 + src.Length) : "";
            target.UpdateValue(text.Substring(0, pos - 1) + src + tail);
        }

        /// <summary>Runs callback after time hundredths of a second, unless a wait of that name is pending.</summary>
        protected void CreateWait(string name, int time, WaitFunction callback)
        {
            lock (_waits)
            {
                if (_waits.ContainsKey(name)) return;
                Wait wait = new Wait(this, name);
                _waits[name] = wait;
                wait.Start(time * 10, callback);
            }
        }

        protected void CancelAllWait()
        {
            lock (_waits)
            {
                foreach (Wait wait in _waits.Values) wait.Cancel();
                _waits.Clear();
            }
        }

        internal void RemoveWait(Wait wait)
        {
            lock (_waits)
            {
                Wait current;
                if (_waits.TryGetValue(wait.Name, out current) && current == wait) _waits.Remove(wait.Name);
            }
        }
    }

    public class Wait
    {
        private readonly SplusObject _owner;
        private Timer _timer;
        public string Name { get; private set; }

        internal Wait(SplusObject owner, string name)
        {
            _owner = owner;
            Name = name;
        }

        internal void Start(int milliseconds, SplusObject.WaitFunction callback)
        {
            _timer = new Timer(state => callback(this), null, milliseconds, Timeout.Infinite);
        }

        internal void Cancel() { _timer.Dispose(); }

        public void RemoveFromList() { _owner.RemoveWait(this); }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int index, bool isStructure, bool isVolatile) { }
    }

    public class SplusStructureBase
    {
        public SplusObject Owner { get; private set; }

        public SplusStructureBase(SplusObject caller) : this(caller, true) { }
        public SplusStructureBase(SplusObject caller, bool isStructureVolatile) { Owner = caller; }

        /// <summary>Nothing is kept across restarts here, so there is no attribute list to fill.</summary>
        public void PopulateCustomAttributeList(bool isNVRAM) { }
    }

    public class SocketInfo
    {
        public bool ResolveHostName { get; private set; }
        public SocketInfo(int resolveHostName, SplusObject owner) { ResolveHostName = resolveHostName != 0; }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName { get; set; }
    }
}
