#pragma warning disable 1591


namespace Telbezo.Palplus.Base.Messaging
{
    /// <summary>
    /// Datalogger workerpool
    /// </summary>
    public interface IDataLoggerPublisher
    {
        /// <summary>
        /// Intended only for testing
        /// </summary>
        void SimulatSendPacket(DataLoggingPacket packet);

        /// <summary>
        /// Wait for next datalogging event
        /// </summary>
        /// <returns>What kind of event did happen? Event or timeout</returns>
        bool WaitNextEvent();

        /// <summary>
        /// Stops the logging thread and all operations
        /// </summary>
        void Stop();

    }
}
