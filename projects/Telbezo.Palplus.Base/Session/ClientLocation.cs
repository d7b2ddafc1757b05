#pragma warning disable 1591


namespace Telbezo.Palplus.Base.Session
{
    /// <summary>
    /// Where is the client
    /// </summary>
    public enum ClientLocation
    {
        /// <summary>
        /// In the same process
        /// </summary>
        InProcess = 0,
        /// <summary>
        /// Via remote network
        /// </summary>
        Remote,
        /// <summary>
        /// Synonym of <see cref="InProcess"/>: the local terminal of the robot.
        /// </summary>
        Local = InProcess
    }
}
