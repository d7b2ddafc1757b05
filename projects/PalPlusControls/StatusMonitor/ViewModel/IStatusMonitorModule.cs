namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel
{
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// A status monitor part that is initialized once and then connected and disconnected.
    /// </summary>
    internal interface IStatusMonitorModule
    {
        /// <summary>
        /// Initializes the module.
        /// </summary>
        /// <param name="factory">The factory which allows the initialization of the queues and services.</param>
        void Initilaize(IServiceFactory factory);

        /// <summary>
        /// Gets a value indicating whether the module is available.
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Initilaize is expected to run before this.
        /// </summary>
        void Connect();

        void Disconnect();
    }
}
