// Stand-in for the Crestron processor runtime that runs SIMPL+ modules (Crestron.Logos.SplusObjects).
// The processor is not rebuilt: a module object holds its signal tables, the host program sets
// inputs and runs their handlers, and every output a module sets is handed to the host.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    /// <summary>
    /// A join of a module: its number, the base of the array it belongs to and its 1-based place
    /// in that array (0 for a single signal).
    /// </summary>
    public interface ISignal
    {
        uint Join { get; }
        uint ArrayBase { get; }
        int ArrayIndex { get; set; }
    }

    /// <summary>The processor's debug library; the audio controller names it but calls nothing of it.</summary>
    public static class Debug
    {
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    public class SignalEventArgs : EventArgs
    {
        public SignalEventArgs(ISignal signal) { Signal = signal; }
        public ISignal Signal { get; private set; }
    }

    public class InputChangeHandlerWrapper
    {
        private readonly Func<object, object> _handler;
        /// <summary>
        /// runInOwnThread is ignored, so every handler runs to the end on the caller's thread
        /// before Run returns; on the processor a handler flagged to run in its own thread is
        /// started on a separate thread.
        /// </summary>
        public InputChangeHandlerWrapper(Func<object, object> handler, bool runInOwnThread) { _handler = handler; }
        public void Run(SignalEventArgs args) { _handler(args); }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int index, bool isStructure, bool isVolatile) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject owner) : this(owner, false) { }
        public SplusStructureBase(SplusObject owner, bool isVolatile) { Owner = owner; }
        public SplusObject Owner { get; private set; }

        /// <summary>
        /// On the processor this lists the fields kept in non-volatile memory; here nothing is
        /// kept across starts.
        /// </summary>
        public void PopulateCustomAttributeList(bool isNvram) { }
    }

    public class SocketInfo
    {
        public SocketInfo(int socketCount, SplusObject owner) { ResolveHostName = true; }
        public bool ResolveHostName { get; set; }
    }

    public abstract class SplusObject
    {
        private readonly ManualResetEvent _initialized = new ManualResetEvent(false);

        public Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        public Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        public Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        public Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        public Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();

        /// <summary>Raised with the output and its new value each time the module sets one.</summary>
        public event Action<ISignal, string> OutputChanged;

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding) { }

        public SplusStructureBase NVRAM { get; set; }

        public abstract void LogosSplusInitialize();
        public virtual object FunctionMain(object obj) { return obj; }
        public virtual void LogosSimplSharpInitialize() { }

        /// <summary>Called by the host once every module has been initialised.</summary>
        public void InitializationComplete() { _initialized.Set(); }
        protected void WaitForInitializationComplete() { _initialized.WaitOne(); }

        internal void RaiseOutputChanged(ISignal output, string value)
        {
            var handler = OutputChanged;
            if (handler != null) handler(output, value);
        }

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }
        protected void ObjectCatchHandler(Exception e) { Console.WriteLine("Module error: {0}", e); }
        protected void ObjectFinallyHandler() { }
        protected void ObjectFinallyHandler(SignalEventArgs args) { }

        protected void Print(string format, params object[] args) { Console.Write(format, args); }

        protected void MakeString(CrestronString destination, string format, params object[] args)
        {
            destination.UpdateValue(string.Format(format, args));
        }

        /// <summary>Overwrites destination with source from the 1-based position on.</summary>
        protected void SetString(CrestronString source, int position, CrestronString destination)
        {
            string text = destination.ToString().PadRight(position - 1);
            int end = position - 1 + source.ToString().Length;
            destination.UpdateValue(text.Substring(0, position - 1) + source + (text.Length > end ? text.Substring(end) : ""));
        }
    }

    public class CrestronString
    {
        private readonly int _maxLength;
        private string _value = "";

        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner) { _maxLength = maxLength; }

        public virtual void UpdateValue(string value)
        {
            value = value ?? "";
            _value = value.Length > _maxLength ? value.Substring(0, _maxLength) : value;
        }

        public override string ToString() { return _value; }
        public static implicit operator string(CrestronString s) { return s == null ? null : s._value; }
        public static implicit operator CrestronString(string s)
        {
            var result = new CrestronString(CrestronStringEncoding.eEncodingASCII, s.Length, null);
            result.UpdateValue(s);
            return result;
        }
    }

    /// <summary>A digital or analog join of a module.</summary>
    public abstract class Signal : ISignal
    {
        protected Signal(uint join, uint arrayBase) { Join = join; ArrayBase = arrayBase; }
        public uint Join { get; private set; }
        public uint ArrayBase { get; private set; }
        public int ArrayIndex { get; set; }
    }

    public class DigitalInput : Signal
    {
        public DigitalInput(uint join, SplusObject owner) : base(join, join) { }
        public DigitalInput(uint join, uint arrayBase, SplusObject owner) : base(join, arrayBase) { }
        public ushort Value { get; set; }
        public List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public List<InputChangeHandlerWrapper> OnDigitalRelease = new List<InputChangeHandlerWrapper>();
        public List<InputChangeHandlerWrapper> OnDigitalChange = new List<InputChangeHandlerWrapper>();
    }

    public class AnalogInput : Signal
    {
        public AnalogInput(uint join, SplusObject owner) : base(join, join) { }
        public ushort UshortValue { get; set; }
        public int IntValue { get { return UshortValue; } }
        public List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();
    }

    public class StringInput : CrestronString, ISignal
    {
        public StringInput(uint join, int maxLength, SplusObject owner) : base(CrestronStringEncoding.eEncodingASCII, maxLength, owner) { Join = join; ArrayBase = join; }
        public uint Join { get; private set; }
        public uint ArrayBase { get; private set; }
        public int ArrayIndex { get; set; }
    }

    /// <summary>A digital or analog output; the host is told of each change of its value.</summary>
    public abstract class ValueOutput : Signal
    {
        private readonly SplusObject _owner;
        private ushort _value;
        protected ValueOutput(uint join, SplusObject owner) : base(join, join) { _owner = owner; }
        public ushort Value
        {
            get { return _value; }
            set { if (_value == value) return; _value = value; _owner.RaiseOutputChanged(this, value.ToString()); }
        }
    }

    public class DigitalOutput : ValueOutput
    {
        public DigitalOutput(uint join, SplusObject owner) : base(join, owner) { }
    }

    public class AnalogOutput : ValueOutput
    {
        public AnalogOutput(uint join, SplusObject owner) : base(join, owner) { }
    }

    public class StringOutput : CrestronString, ISignal
    {
        private readonly SplusObject _owner;
        public StringOutput(uint join, SplusObject owner) : base(CrestronStringEncoding.eEncodingASCII, int.MaxValue, owner) { Join = join; ArrayBase = join; _owner = owner; }
        public uint Join { get; private set; }
        public uint ArrayBase { get; private set; }
        public int ArrayIndex { get; set; }
        public override void UpdateValue(string value)
        {
            base.UpdateValue(value);
            _owner.RaiseOutputChanged(this, ToString());
        }
    }

    /// <summary>An array of signals addressed from 1 to size.</summary>
    public class InOutArray<T> where T : class, ISignal
    {
        private readonly T[] _items;
        public InOutArray(int size, SplusObject owner) { _items = new T[size + 1]; }
        public T this[long index]
        {
            get { return _items[index]; }
            set { _items[index] = value; value.ArrayIndex = (int)index; }
        }
    }

    public static class Functions
    {
        public static bool TestForTrue(int value) { return value != 0; }
        public static int BoolToInt(bool value) { return value ? 1 : 0; }
        public static int Not(int value) { return value == 0 ? 1 : 0; }
        public static int GetLastModifiedArrayIndex(SignalEventArgs args) { return (int)(args.Signal.Join - args.Signal.ArrayBase + 1); }
        public static int Find(string needle, string haystack) { return haystack.IndexOf(needle, StringComparison.Ordinal) + 1; }
        public static string Left(string source, int count) { return source.Length > count ? source.Substring(0, count) : source; }
        public static string ItoA(int value) { return value.ToString(); }
        public static string Time() { return DateTime.Now.ToString("HH:mm:ss"); }
        /// <summary>
        /// format is ignored and every call gives year/month/day, whereas SIMPL+ Date chooses the
        /// layout of the date from its format argument.
        /// </summary>
        public static string Date(int format) { return DateTime.Now.ToString("yyyy/MM/dd"); }
        public static void Delay(int hundredths) { Thread.Sleep(hundredths * 10); }

        /// <summary>Raises the output now and lowers it the given hundredths later, without blocking.</summary>
        public static void Pulse(ushort hundredths, DigitalOutput output)
        {
            output.Value = 1;
            new Thread(() => { Thread.Sleep(hundredths * 10); output.Value = 0; }) { IsBackground = true }.Start();
        }
    }
}
