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
        Exclusive = 1,
        Manual = 2,
        Automatic = 3,
        EditOnly = 4,
        FullAccess = 5,
        StaticPriority = 6,
        /// <summary>
        /// One data system at a time: the same as <see cref="Exclusive"/>.
        /// </summary>
        SingleCd = Exclusive,
        /// <summary>
        /// Several data systems share the scheduler and the robot: the same as <see cref="Shared"/>.
        /// </summary>
        SingleCdAndRobot = Shared
	}
}
