namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// The scheduler kinds used for locking.
    /// </summary>
    public enum SchedulerKind
    {
        /// <summary>
        /// The standard scheduler.
        /// </summary>
        StandardScheduler,
        /// <summary>
        /// The scheduler for overlapping execution.
        /// </summary>
        OverlappingScheduler,
        /// <summary>
        /// No scheduler.
        /// </summary>
        None,
        /// <summary>
        /// The scheduler of an automatic batch run.
        /// </summary>
        Auto
    }
}
