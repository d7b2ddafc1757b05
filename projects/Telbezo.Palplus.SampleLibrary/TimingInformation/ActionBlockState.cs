namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// Lifecycle of an action block.
    /// </summary>
    public enum ActionBlockState
    {
        Pending,
        Running,
        Finished, 
        Done,
        /// <summary>
        /// Due, but held back until a condition is met (e.g. a buffer before a robot action).
        /// </summary>
        Waiting,
        /// <summary>
        /// No state is known, e.g. for timing information that is not bound to a running job.
        /// </summary>
        Undefined,
        InProgress = Running
    }
}
