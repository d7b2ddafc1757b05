// Stand-in for the data system's driver kit: a device with its symbol table (properties, commands) and run events.
using System.Collections.Generic;
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    /// <summary>
    /// A device of a driver. It holds the properties and commands the driver creates on it; the
    /// host raises its events with the Raise… methods as the data system runs sequences.
    /// </summary>
    public class Device : IDevice
    {
        private readonly object m_Lock = new object();
        private readonly List<Property> m_Properties = new List<Property>();
        private readonly List<Command> m_Commands = new List<Command>();
        private volatile bool m_DelayTermination;

        internal Device(DriverKit kit, string name, string description)
        {
            Kit = kit;
            Name = name;
            Description = description;
        }

        public DriverKit Kit { get; }

        public string Name { get; }

        public string Description { get; }

        public bool ImmediateNotReady { get; set; }

        public bool DelayTermination
        {
            get { return m_DelayTermination; }
            set { m_DelayTermination = value; }
        }

        public int TerminationTimeout { get; set; }

        /// <summary>The text stored by <see cref="StoreAdditionalInformation"/>; the data system hands it to the device's panels.</summary>
        public string AdditionalInformation { get; private set; }

        /// <summary>The device's properties in the order they were created.</summary>
        public IReadOnlyList<Property> Properties
        {
            get { lock (m_Lock) { return m_Properties.ToArray(); } }
        }

        /// <summary>The device's commands in the order they were created.</summary>
        public IReadOnlyList<Command> Commands
        {
            get { lock (m_Lock) { return m_Commands.ToArray(); } }
        }

        /// <summary>The inject handler, once the driver created it.</summary>
        public InjectHandler InjectHandler { get; private set; }

        public IStringProperty CreateProperty(string name, string helpText, ITypeString dataType)
        {
            return Add(new StringProperty(this, name, helpText, (TypeString)dataType));
        }

        public IIntProperty CreateProperty(string name, string helpText, ITypeInt dataType)
        {
            return Add(new IntProperty(this, name, helpText, (TypeInt)dataType));
        }

        /// <summary>A standard property is named after its id.</summary>
        public IStringProperty CreateStandardProperty(StandardPropertyID id, ITypeString dataType)
        {
            return CreateProperty(id.ToString(), string.Empty, dataType);
        }

        public IIntProperty CreateStandardProperty(StandardPropertyID id, ITypeInt dataType)
        {
            return CreateProperty(id.ToString(), string.Empty, dataType);
        }

        public IInjectHandler CreateInjectHandler(ITypeDouble volumeType, ITypeInt positionType)
        {
            var handler = new InjectHandler(this, (TypeDouble)volumeType, (TypeInt)positionType);
            Add(handler.VolumeProperty);
            Add(handler.PositionProperty);
            lock (m_Lock)
            {
                m_Commands.Add(handler.InjectCommand);
            }
            InjectHandler = handler;
            return handler;
        }

        public void AuditMessage(AuditLevel level, string text)
        {
            Kit.Audit(level, Name, text);
        }

        public bool StoreAdditionalInformation(string additionalInformation)
        {
            if (additionalInformation == null)
            {
                return false;
            }

            AdditionalInformation = additionalInformation;
            Kit.WriteLog(string.Format("[kit] {0}: additional information \"{1}\"", Name, additionalInformation));
            return true;
        }

        public event BroadcastEventHandler OnBroadcast;

        public event PreflightEventHandler OnPreflightBegin;

        public event PreflightEventHandler OnPreflightEnd;

        public event PreflightEventHandler OnTransferPreflightToRun;

        public event BatchPreflightEventHandler OnBatchPreflightBegin;

        public event SamplePreflightEventHandler OnBatchPreflightSample;

        public event BatchEntryPreflightEventHandler OnBatchPreflightStandAloneProgram;

        public event BatchEntryPreflightEventHandler OnBatchPreflightEmergencyProgram;

        public event BatchEntryPreflightEventHandler OnBatchPreflightPowerFailureProgram;

        public event BatchPreflightEventHandler OnBatchPreflightEnd;

        public event SequencePreflightEventHandler OnSequenceStart;

        public event SequencePreflightEventHandler OnSequenceEnd;

        public event SequenceChangeEventHandler OnSequenceChange;

        public void RaiseBroadcast(BroadcastEventArgs args)
        {
            Kit.WriteLog(string.Format("[kit] {0}: broadcast {1}", Name, args.Broadcast));
            OnBroadcast?.Invoke(args);
        }

        public void RaisePreflightBegin(PreflightEventArgs args)
        {
            OnPreflightBegin?.Invoke(args);
        }

        public void RaisePreflightEnd(PreflightEventArgs args)
        {
            OnPreflightEnd?.Invoke(args);
        }

        public void RaiseTransferPreflightToRun(PreflightEventArgs args)
        {
            OnTransferPreflightToRun?.Invoke(args);
        }

        public void RaiseBatchPreflightBegin(BatchPreflightEventArgs args)
        {
            OnBatchPreflightBegin?.Invoke(args);
        }

        public void RaiseBatchPreflightSample(SamplePreflightEventArgs args)
        {
            OnBatchPreflightSample?.Invoke(args);
        }

        public void RaiseBatchPreflightStandAloneProgram(BatchEntryPreflightEventArgs args)
        {
            OnBatchPreflightStandAloneProgram?.Invoke(args);
        }

        public void RaiseBatchPreflightEmergencyProgram(BatchEntryPreflightEventArgs args)
        {
            OnBatchPreflightEmergencyProgram?.Invoke(args);
        }

        public void RaiseBatchPreflightPowerFailureProgram(BatchEntryPreflightEventArgs args)
        {
            OnBatchPreflightPowerFailureProgram?.Invoke(args);
        }

        public void RaiseBatchPreflightEnd(BatchPreflightEventArgs args)
        {
            OnBatchPreflightEnd?.Invoke(args);
        }

        public void RaiseSequenceStart(SequencePreflightEventArgs args)
        {
            OnSequenceStart?.Invoke(args);
        }

        public void RaiseSequenceEnd(SequencePreflightEventArgs args)
        {
            OnSequenceEnd?.Invoke(args);
        }

        public void RaiseSequenceChange(SequencePreflightEventArgs oldSequenceArgs, SequencePreflightEventArgs newSequenceArgs)
        {
            OnSequenceChange?.Invoke(oldSequenceArgs, newSequenceArgs);
        }

        private T Add<T>(T property) where T : Property
        {
            lock (m_Lock)
            {
                m_Properties.Add(property);
            }
            return property;
        }
    }
}
