namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// Kind of client registered through AddClientMonitor.
    /// </summary>
    public enum eMonitorType
    {
        Offline_Command,
        Show_VT,
        Show_Status,
        /// <summary>
        /// Same value as Offline_Command.
        /// </summary>
        OfflineCommand = Offline_Command,
        /// <summary>
        /// Same value as Show_VT.
        /// </summary>
        VirtualTerminal = Show_VT,
        /// <summary>
        /// Same value as Show_Status.
        /// </summary>
        StatusMonitor = Show_Status,
        /// <summary>
        /// Same value as Offline_Command: a client that waits for a running offline command.
        /// </summary>
        ClientRefreshUIRequired = Offline_Command
    }
}
