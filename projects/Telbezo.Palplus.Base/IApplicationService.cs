namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// A service of the application that can be started and stopped (e.g. the terminal, the scheduler).
    /// </summary>
    public interface IApplicationService
    {
        /// <summary>
        /// Gets the state of the service.
        /// </summary>
        ServiceState State { get; }

        /// <summary>
        /// Starts the service.
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the service.
        /// </summary>
        void Stop();
    }
}
