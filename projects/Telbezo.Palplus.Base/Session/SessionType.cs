#pragma warning disable 1591


namespace Telbezo.Palplus.Base.Session
{
    /// <summary>
    /// Defines the type of session
    /// </summary>
    public enum SessionType
    {
        /// <summary>
        /// local terminal
        /// </summary>
        LocalTerminal = 0,
        /// <summary>
        /// in process connection (both in the same process)
        /// </summary>
        InProcessClient,
        /// <summary>
        /// remote tcpip client
        /// </summary>
        RemoteClient
    }
}
