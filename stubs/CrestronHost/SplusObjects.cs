// Stand-in for the Crestron processor's SDK (Crestron.Logos.SplusObjects, Crestron.Logos.SplusLibrary, Amib.Threading):
// the SIMPL runtime that hosts a compiled SIMPL+ module. Only the members the modules call, plus what a host needs
// to drive them: set parameters, press/release digital inputs, change analog inputs (running the handlers the module
// added) and see every output change. Signals are found by their SIMPL names, e.g. "ARCLEVEL#" or "PROFILENUMS$".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using Amib.Threading.Internal;
using Crestron.SimplSharp;

namespace Amib.Threading.Internal
{
    public delegate object SmartThreadSPLUSGLobalEventHandler(object eventInfo);
}

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue(int value) { return value != 0; }

        public static int BoolToInt(bool value) { return value ? 1 : 0; }
    }
}

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public class SignalEventArgs : EventArgs
    {
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int size, bool isNvram, bool isVolatile) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject caller) { }

        public void PopulateCustomAttributeList(bool isNvram) { }
    }

    public class SocketInfo
    {
        public SocketInfo(int socketCount, SplusObject owner) { }

        public string ResolveHostName(string hostName) { return Dns.GetHostAddresses(hostName)[0].ToString(); }
    }

    public class InputChangeHandlerWrapper
    {
        private readonly SmartThreadSPLUSGLobalEventHandler _handler;

        public InputChangeHandlerWrapper(SmartThreadSPLUSGLobalEventHandler handler, bool isQueued) { _handler = handler; }

        internal void Invoke() { _handler(new SignalEventArgs()); }
    }

    public abstract class SplusObject
    {
        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected Dictionary<uint, object> m_ParameterList = new Dictionary<uint, object>();

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding)
        {
            InstanceName = instanceName;
        }

        public string InstanceName { get; private set; }

        protected SplusStructureBase NVRAM { get; set; }

        /// <summary>Host: each output change, as the output's SIMPL name and its new value.</summary>
        public event Action<string, string> OutputChanged;

        public abstract void LogosSplusInitialize();

        public abstract void LogosSimplSharpInitialize();

        public abstract object FunctionMain(object obj);

        /// <summary>Host: the module's signal or parameter of that SIMPL name, or null.</summary>
        public object Signal(string name)
        {
            FieldInfo field = GetType().GetField(name.Replace("#", "__POUND__").Replace("$", "__DOLLAR__"),
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            return field == null ? null : field.GetValue(this);
        }

        internal void ReportOutput(object output, string value)
        {
            FieldInfo field = GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(f => ReferenceEquals(f.GetValue(this), output));

            Action<string, string> handler = OutputChanged;
            if (handler != null) handler(field.Name.Replace("__POUND__", "#").Replace("__DOLLAR__", "$"), value);
        }

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs eventArgs) { return new SplusExecutionContext(); }

        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode() { return new SplusExecutionContext(); }

        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }

        /// <summary>The host calls FunctionMain once every module is initialised.</summary>
        protected void WaitForInitializationComplete() { }

        protected void ObjectCatchHandler(Exception e)
        {
            ErrorLog.Error(string.Format("Module {0}: {1}", InstanceName, e));
        }

        protected void ObjectFinallyHandler(SignalEventArgs eventArgs) { }

        protected void ObjectFinallyHandler() { }
    }

    public class DigitalInput
    {
        public DigitalInput(uint index, SplusObject owner)
        {
            OnDigitalPush = new List<InputChangeHandlerWrapper>();
            OnDigitalRelease = new List<InputChangeHandlerWrapper>();
        }

        public ushort Value { get; private set; }

        public List<InputChangeHandlerWrapper> OnDigitalPush { get; private set; }

        public List<InputChangeHandlerWrapper> OnDigitalRelease { get; private set; }

        /// <summary>Host: 1 presses, 0 releases; a change runs the module's push or release handlers.</summary>
        public void SetValue(ushort value)
        {
            ushort level = (ushort)(value == 0 ? 0 : 1);
            if (level == Value) return;

            Value = level;
            foreach (InputChangeHandlerWrapper handler in level == 1 ? OnDigitalPush : OnDigitalRelease) handler.Invoke();
        }
    }

    public class AnalogInput
    {
        public AnalogInput(uint index, SplusObject owner)
        {
            OnAnalogChange = new List<InputChangeHandlerWrapper>();
        }

        public ushort UshortValue { get; private set; }

        public List<InputChangeHandlerWrapper> OnAnalogChange { get; private set; }

        /// <summary>Host: sets the value and runs the module's change handlers.</summary>
        public void SetValue(ushort value)
        {
            UshortValue = value;
            foreach (InputChangeHandlerWrapper handler in OnAnalogChange) handler.Invoke();
        }
    }

    public class DigitalOutput
    {
        private readonly SplusObject _owner;
        private ushort _value;

        public DigitalOutput(uint index, SplusObject owner) { _owner = owner; }

        public ushort Value
        {
            get { return _value; }
            set { _value = value; _owner.ReportOutput(this, value.ToString()); }
        }
    }

    public class AnalogOutput
    {
        private readonly SplusObject _owner;
        private ushort _value;

        public AnalogOutput(uint index, SplusObject owner) { _owner = owner; }

        public ushort Value
        {
            get { return _value; }
            set { _value = value; _owner.ReportOutput(this, value.ToString()); }
        }
    }

    public class StringOutput
    {
        private readonly SplusObject _owner;

        public StringOutput(uint index, SplusObject owner) { _owner = owner; }

        public void UpdateValue(string value) { _owner.ReportOutput(this, value); }
    }

    public class UShortParameter
    {
        public UShortParameter(uint index, SplusObject owner) { }

        /// <summary>Set by the host before FunctionMain.</summary>
        public ushort Value { get; set; }
    }

    public class StringParameter
    {
        public StringParameter(uint index, SplusObject owner) { Value = string.Empty; }

        /// <summary>Set by the host before FunctionMain.</summary>
        public string Value { get; set; }

        public SimplSharpString ToSimplSharpString() { return new SimplSharpString(Value); }
    }
}
