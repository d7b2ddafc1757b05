namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The kind of termination requested for the application (<see cref="AppEnvironment.RequestedTermination"/>).
    /// </summary>
    public enum TerminateState
    {
        /// <summary>
        /// Normal termination.
        /// </summary>
        SoftTermination = 0,
        /// <summary>
        /// Terminate and start the application again.
        /// </summary>
        Restart,
        /// <summary>
        /// Terminate at once.
        /// </summary>
        ForcedTerminate,
        /// <summary>
        /// Terminate and reboot the system.
        /// </summary>
        SystemReboot,
        /// <summary>
        /// Terminate to prepare the system for a downgrade.
        /// </summary>
        SystemDowngrade
    }
}
