namespace Telbezo.Palplus.SampleLibrary
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Values are explicit so that serialized states keep their meaning if members are reordered.
    /// </summary>
    [DataContract]
    public enum SampleState
    {
        /// <summary>
        /// The default value of the enum.
        /// </summary>
        NotAssigned = 0,
        Created = 1,
        Queued = 2,
        Parsed = 3,
        Running = 4,
        Done = 5,
        Refused = 6,
        Deleted = 7,
        Aborted = 8,
        Error = 9,

        // States that no status object of this library enters; schedulers and clients name them.
        Waiting = 10,
        Interlocked = 11,
        Blocked = 12,
        Stopped = 13,
        Terminated = 14,
        Initialized = 15,
        Discarded = 16,
        EmergencyStop = 17,
        Abort = 18,

        // Other names that callers use for the states above.
        Unknown = NotAssigned,
        Planned = Created,
        Received = Queued,
        QueuedForExecution = Queued,
        Ready = Parsed,
        Startable = Parsed,
        Pending = Parsed,
        SelectedForExecution = Parsed,
        SampleExecutionReady = Parsed,
        Executing = Running,
        SampleExecutionStarted = Running,
        Completed = Done,
        Finished = Done,
        StatFinished = Done,
        Removed = Deleted,
        Failed = Error,
        FaultStop = Error
    }

}
