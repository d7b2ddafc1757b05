namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// How the scheduler accesses resources.
    /// </summary>
    public enum SchedulerAccessMode
	{
        /// <summary>
        /// Access shared with others.
        /// </summary>
        Shared = 0,
        /// <summary>
        /// Access held alone.
        /// </summary>
        Exclusive = 1
	}
}
