/*
 * Lists sample states as a data contract with fixed numbers from 0 to 18, followed by alias names
 * that reuse those numbers.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Only members marked [EnumMember] belong to the data contract. The aliases below carry none,
    /// so they add no new names to it.
    /// </summary>
    [DataContract]
    public enum SampleState
    {
        [EnumMember]
        NotAssigned = 0,
        [EnumMember]
        Created = 1,
        [EnumMember]
        Queued = 2,
        [EnumMember]
        Parsed = 3,
        [EnumMember]
        Running = 4,
        [EnumMember]
        Done = 5,
        [EnumMember]
        Refused = 6,
        [EnumMember]
        Deleted = 7,
        [EnumMember]
        Aborted = 8,
        [EnumMember]
        Error = 9,

        // States that no status object of this library enters; schedulers and clients name them.
        [EnumMember]
        Waiting = 10,
        [EnumMember]
        Interlocked = 11,
        [EnumMember]
        Blocked = 12,
        [EnumMember]
        Stopped = 13,
        [EnumMember]
        Terminated = 14,
        [EnumMember]
        Initialized = 15,
        [EnumMember]
        Discarded = 16,
        [EnumMember]
        EmergencyStop = 17,
        /// <summary>
        /// Abort is a separate state with value 18, so SampleState.Abort never equals Aborted,
        /// which is 8.
        /// </summary>
        [EnumMember]
        Abort = 18,

        // Other names that callers use for the states above.
        Unknown = NotAssigned,
        Planned = Created,
        Received = Queued,
        QueuedForExecution = Queued,
        /// <summary>
        /// Five names alias Parsed (3), so a test such as state == SampleState.Pending is also true
        /// for a sample in Parsed.
        /// </summary>
        Ready = Parsed,
        Startable = Parsed,
        Pending = Parsed,
        SelectedForExecution = Parsed,
        SampleExecutionReady = Parsed,
        Executing = Running,
        SampleExecutionStarted = Running,
        /// <summary>
        /// Completed, Finished and StatFinished all equal Done (5). ToString on such a value may
        /// print any of the names that share it, so compare values, not strings.
        /// </summary>
        Completed = Done,
        Finished = Done,
        StatFinished = Done,
        Removed = Deleted,
        /// <summary>
        /// Failed and FaultStop both equal Error (9), not Aborted.
        /// </summary>
        Failed = Error,
        FaultStop = Error
    }

}
