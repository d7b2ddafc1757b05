namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Describes the kind of a script
    /// </summary>
    public enum ScriptKind
    {
        /// <summary>
        /// A script kind for a whole sample.
        /// </summary>
        Sample,
        /// <summary>
        /// A script kind for a single method.
        /// </summary>
        Method,
        /// <summary>
        /// A script kind for a cycle.
        /// </summary>
        Cycle
    }
}
