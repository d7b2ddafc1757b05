namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Provides thread-safe access to several sampling system configuration settings such as global 
    /// scheduler timings or the build version of the sampling system.
    /// </summary>
    public interface IConfigurationAccess
    {
        /// <summary>
        /// Reads the global scheduler settings and returns all values as a structure.
        /// Can throw an exception if access to schuler settings is currently blocked.
        /// </summary>
        /// <returns>A structure holding all global scheduler settings</returns>
        ISchedulerSettings ReadSchedulerSettings();

        /// <summary>
        /// Tries to overwrite the currently set global scheduler settings with the new ones. This
        /// can fail in case the new settings fail a sanity check or in cases when other simultanious
        /// accesses of the configuration access have overwritten the current settings. In these cases
        /// an exception is thrown that holds the simultanious changes for manual resolution.
        /// </summary>
        /// <param name="clientId">The ID of the client initiating the settings change</param>
        /// <param name="newSettings">The new settings to apply</param>
        /// <returns>The current settings on success (holding emitted changes by simultanious settings overwritings)</returns>
        ISchedulerSettings WriteSchedulerSettings(string clientId, ISchedulerSettings newSettings);

        /// <summary>
        /// Returns a descriptive string on the currently functional build version of the sampling system.
        /// </summary>
        /// <returns>Version string formatted as follows: '#.#.#.#_TYPE [date]'</returns>
        string GetSystemInformation();

        /// <summary>
        /// Gets the current access mode of the scheduler.
        /// </summary>
        /// <returns>The current access mode</returns>
        SchedulerAccessMode GetAccessMode();

        /// <summary>
        /// Sets a new scheduler mode. Logs the mode change with respect to the requesting client.
        /// </summary>
        /// <param name="clientId">The ID of the request cient</param>
        /// <param name="newMode">The mode to set the scheduler to</param>
        void SetAccessMode(string clientId, SchedulerAccessMode newMode);
    }
}
