// Stand-in for the control processor's runtime (Crestron.Logos.SplusObjects): the input, output
// and parameter signals of a module, numbered as the module registers them.
using System;
using System.Collections.Generic;
using System.Globalization;
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusObjects
{
    public class SignalEventArgs : EventArgs
    {
        public Signal Signal { get; private set; }
        public SignalEventArgs(Signal signal) { Signal = signal; }
    }

    public class InputChangeHandlerWrapper
    {
        private readonly Func<object, object> _handler;
        public InputChangeHandlerWrapper(Func<object, object> handler, bool isRecursive) { _handler = handler; }
        internal void Invoke(SignalEventArgs args) { _handler(args); }
    }

    public class InputChangeHandlerList
    {
        private readonly List<InputChangeHandlerWrapper> _handlers = new List<InputChangeHandlerWrapper>();
        public void Add(InputChangeHandlerWrapper handler) { _handlers.Add(handler); }

        internal void Run(Signal signal)
        {
            // Handlers run one after another on the thread that set the input, so SetValue returns
            // only after all of them have finished. On the processor, each SIMPL+ event handler
            // runs on a thread of its own.
            foreach (InputChangeHandlerWrapper handler in _handlers) handler.Invoke(new SignalEventArgs(signal));
        }
    }

    public abstract class Signal
    {
        public uint Number { get; private set; }
        /// <summary>First number of the array this signal belongs to, or its own number.</summary>
        public uint ArrayBase { get; private set; }
        public SplusObject Owner { get; private set; }

        protected Signal(uint number, uint arrayBase, SplusObject owner)
        {
            Number = number;
            ArrayBase = arrayBase;
            Owner = owner;
        }
    }

    /// <summary>A signal the host can drive from text: inputs and parameters.</summary>
    public abstract class SettableSignal : Signal
    {
        protected SettableSignal(uint number, uint arrayBase, SplusObject owner) : base(number, arrayBase, owner) { }
        public abstract void SetValue(string text);
    }

    public class DigitalInput : SettableSignal
    {
        public InputChangeHandlerList OnDigitalPush { get; } = new InputChangeHandlerList();
        public InputChangeHandlerList OnDigitalRelease { get; } = new InputChangeHandlerList();
        public ushort Value { get; private set; }

        public DigitalInput(uint number, SplusObject owner) : base(number, number, owner) { }
        public DigitalInput(uint number, uint arrayBase, SplusObject owner) : base(number, arrayBase, owner) { }

        public override void SetValue(string text)
        {
            ushort value = (ushort)(ushort.Parse(text, CultureInfo.InvariantCulture) != 0 ? 1 : 0);
            ushort old = Value;
            Value = value;
            if (old == 0 && value == 1) OnDigitalPush.Run(this);
            if (old == 1 && value == 0) OnDigitalRelease.Run(this);
        }
    }

    public class AnalogInput : SettableSignal
    {
        public InputChangeHandlerList OnAnalogChange { get; } = new InputChangeHandlerList();
        public ushort UshortValue { get; private set; }
        public int IntValue { get { return UshortValue; } }

        public AnalogInput(uint number, SplusObject owner) : base(number, number, owner) { }

        public override void SetValue(string text)
        {
            UshortValue = ushort.Parse(text, CultureInfo.InvariantCulture);
            OnAnalogChange.Run(this);
        }
    }

    public class StringInput : SettableSignal
    {
        private readonly CrestronString _value;
        public InputChangeHandlerList OnSerialChange { get; } = new InputChangeHandlerList();

        public StringInput(uint number, int maxLength, SplusObject owner) : base(number, number, owner)
        {
            _value = new CrestronString(CrestronStringEncoding.eEncodingANSI, maxLength, owner);
        }

        public override void SetValue(string text)
        {
            _value.UpdateValue(text);
            OnSerialChange.Run(this);
        }

        public SimplSharpString ToSimplSharpString() { return new SimplSharpString(_value.ToString()); }
        public override string ToString() { return _value.ToString(); }
    }

    /// <summary>A digital or analog output; every write is reported, repeats included.</summary>
    public abstract class ValueOutput : Signal
    {
        private uint _value;
        protected ValueOutput(uint number, SplusObject owner) : base(number, number, owner) { }

        public uint Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Owner.ReportOutput(this, value.ToString(CultureInfo.InvariantCulture));
            }
        }
    }

    public class DigitalOutput : ValueOutput
    {
        public DigitalOutput(uint number, SplusObject owner) : base(number, owner) { }
    }

    public class AnalogOutput : ValueOutput
    {
        public AnalogOutput(uint number, SplusObject owner) : base(number, owner) { }
    }

    public class StringOutput : Signal
    {
        public StringOutput(uint number, SplusObject owner) : base(number, number, owner) { }

        public void UpdateValue(string value) { Owner.ReportOutput(this, value); }
        public void UpdateValue(CrestronString value) { UpdateValue(value.ToString()); }
    }

    public abstract class Parameter : SettableSignal
    {
        protected Parameter(uint number, SplusObject owner) : base(number, number, owner) { }
    }

    public class StringParameter : Parameter
    {
        private string _value = "";
        public StringParameter(uint number, SplusObject owner) : base(number, owner) { }
        public override void SetValue(string text) { _value = text; }
        public override string ToString() { return _value; }
    }

    public class UShortParameter : Parameter
    {
        public ushort Value { get; private set; }
        public UShortParameter(uint number, SplusObject owner) : base(number, owner) { }
        public override void SetValue(string text) { Value = ushort.Parse(text, CultureInfo.InvariantCulture); }
    }

    /// <summary>A signal array, indexed from 1 to its size; slot 0 is unused.</summary>
    public class InOutArray<T> where T : Signal
    {
        private readonly T[] _items;

        public InOutArray(int size, SplusObject owner) { _items = new T[size + 1]; }

        public int Count { get { return _items.Length - 1; } }

        public T this[uint index]
        {
            get { return _items[index]; }
            set { _items[index] = value; }
        }

        public T this[int index]
        {
            get { return _items[index]; }
            set { _items[index] = value; }
        }
    }
}
