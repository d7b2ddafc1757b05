// Stand-in for the data system's driver kit: a device of a driver, with its properties, commands and run events.
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// A device that a driver created with <see cref="IDDK.CreateDevice"/>: it holds the properties
    /// and commands the driver creates on it, and the data system raises its broadcast, preflight
    /// and sequence events.
    /// </summary>
    public interface IDevice
    {
        string Name { get; }

        /// <summary>The device reports "not ready" as soon as it is not ready.</summary>
        bool ImmediateNotReady { get; set; }

        /// <summary>While true, the data system waits (at most <see cref="TerminationTimeout"/> seconds) before it ends the running sample.</summary>
        bool DelayTermination { get; set; }

        /// <summary>Seconds the data system waits while <see cref="DelayTermination"/> is set.</summary>
        int TerminationTimeout { get; set; }

        IStringProperty CreateProperty(string name, string helpText, ITypeString dataType);

        IIntProperty CreateProperty(string name, string helpText, ITypeInt dataType);

        IStringProperty CreateStandardProperty(StandardPropertyID id, ITypeString dataType);

        IIntProperty CreateStandardProperty(StandardPropertyID id, ITypeInt dataType);

        /// <summary>Creates the sampler's Volume and Position properties and its Inject command.</summary>
        IInjectHandler CreateInjectHandler(ITypeDouble volumeType, ITypeInt positionType);

        /// <summary>Writes an entry of this device to the audit trail.</summary>
        void AuditMessage(AuditLevel level, string text);

        /// <summary>Stores a text that the data system hands to the device's panels; true when stored.</summary>
        bool StoreAdditionalInformation(string additionalInformation);

        event BroadcastEventHandler OnBroadcast;

        event PreflightEventHandler OnPreflightBegin;

        event PreflightEventHandler OnPreflightEnd;

        event PreflightEventHandler OnTransferPreflightToRun;

        event BatchPreflightEventHandler OnBatchPreflightBegin;

        event SamplePreflightEventHandler OnBatchPreflightSample;

        event BatchEntryPreflightEventHandler OnBatchPreflightStandAloneProgram;

        event BatchEntryPreflightEventHandler OnBatchPreflightEmergencyProgram;

        event BatchEntryPreflightEventHandler OnBatchPreflightPowerFailureProgram;

        event BatchPreflightEventHandler OnBatchPreflightEnd;

        event SequencePreflightEventHandler OnSequenceStart;

        event SequencePreflightEventHandler OnSequenceEnd;

        event SequenceChangeEventHandler OnSequenceChange;
    }
}
