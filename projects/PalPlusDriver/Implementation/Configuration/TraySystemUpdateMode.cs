namespace Telbezo.Palplus.Integration.Driver.Implementation.Configuration
{
    /// <summary>
    /// How tray system updates are applied.
    /// </summary>
    internal enum TraySystemUpdateMode
    {
        /// <summary>
        /// Updates are applied only on request.
        /// </summary>
        Manual,
        /// <summary>
        /// Updates are applied as they happen.
        /// </summary>
        Automatic
    }
}
