#pragma warning disable 1591

namespace Telbezo.Palplus.Base.Session
{
    /// <summary>
    /// Client session state
    /// </summary>
    public enum ClientSessionState
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// Is active
        /// </summary>
        Active,

        /// <summary>
        /// Session is inactive
        /// </summary>
        TimedOut,

        /// <summary>
        /// Session was closed
        /// </summary>
        Closed
    }
}
