using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.DtoImplementation;


namespace Telbezo.Palplus.Scheduler
{
    /// <summary>
    /// Interface for executor
    /// </summary>
    public interface ISchedulerTestingService : IService
    {
        /// <summary>
        /// Disables the executor.
        /// </summary>
        /// <exception cref="NotLockHolderException">Thrown, if the caller has not the lock</exception>
        void DisableExecutor();

        /// <summary>
        /// Restarts the executor.
        /// </summary>
        /// <exception cref="NotLockHolderException">Thrown, if the caller has not the lock</exception>
        void EnableExecutor();

        #region sample management
        /// <summary>
        /// Get the number of queued samples
        /// </summary>
        int GetTotalNumberOfQueuedSamples();

        /// <summary>
        /// Get the number of queued samples of one client
        /// </summary>
        /// <param name="clientId">Id of the client owning the samples to count</param>
        /// <returns></returns>
        int GetNumberOfQueuedSamples(string clientId);

        /// <summary>
        /// Get the number of queued samples of one client
        /// </summary>
        /// <returns></returns>
        /// <exception cref="NotLockHolderException">Thrown, if the caller has not the lock.</exception>
        int GetNumberOfQueuedSamples();

        /// <summary>
        /// Get the number of samples in execution
        /// </summary>
        /// <returns></returns>
        int GetTotalNumberOfRunningSamples();

        #endregion

        /// <summary>
        /// Timing data is keyed by method name plus hash, so an edited method gets a different hash
        /// and does not find old timings.
        /// </summary>
        ISampleTimingInformation ReadTimingInformationData(string methodName, string methodHash);
        /// <summary>
        /// Stores timing data under the method name and hash.
        /// </summary>
        void WriteTimingInformationData(string methodName, string methodHash, ISampleTimingInformation sampleTimingInformationData);
        /// <summary>
        /// Removes timing data for one method name and hash.
        /// </summary>
        void DeleteTimingInformationData(string methodName, string methodHash);
        /// <summary>
        /// Removes all stored timing data.
        /// </summary>
        void DeleteAllTimingInformationData();
        /// <summary>
        /// Returns how many timing entries are stored.
        /// </summary>
        int GetNumberOfStoredTimingInfos();


    }
}
