using System.IO;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// The configuration of the local scheduler: where it keeps its files (settings, scripts, methods and
    /// jobs, timing information, execution logs) and its limits. All files are under
    /// <see cref="StorageDirectory"/>, which the host sets before it creates the local scheduler (default: the
    /// object data store of the application).
    /// </summary>
    public sealed class SchedulerConfiguration
    {
        private static readonly SchedulerConfiguration instance = new SchedulerConfiguration();

        private string storageDirectory;

        private SchedulerConfiguration()
        {
        }

        /// <summary>
        /// Gets the configuration of the scheduler of this process.
        /// </summary>
        public static SchedulerConfiguration Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gets or sets the folder of the scheduler's files; null resets it to the object data store of the
        /// application. It must be set before the first scheduler service is created.
        /// </summary>
        public string StorageDirectory
        {
            get { return storageDirectory ?? AppEnvironment.ObjectDataStorePath; }
            set { storageDirectory = value; }
        }

        /// <summary>
        /// Gets the folder of the stored scripts (script definition documents).
        /// </summary>
        public string ScriptStorageDirectory
        {
            get { return Path.Combine(StorageDirectory, "Scripts"); }
        }

        /// <summary>
        /// Gets the folder of the stored methods, jobs and the job queue.
        /// </summary>
        public string MethodStorageDirectory
        {
            get { return Path.Combine(StorageDirectory, "MethodStorage"); }
        }

        /// <summary>
        /// Gets the folder of the stored timing information of the methods.
        /// </summary>
        public string TimingInformationStorageDirectory
        {
            get { return Path.Combine(StorageDirectory, "TimingInformation"); }
        }

        /// <summary>
        /// Gets the number of methods whose timing information is kept; the least recently used are removed.
        /// </summary>
        public int TimingInformationStoreMaxCount
        {
            get { return 100; }
        }

        /// <summary>
        /// Gets the folder of the execution logs of the samples.
        /// </summary>
        public string ExecutionLogStorageDirectory
        {
            get { return Path.Combine(StorageDirectory, "ExecutionLogs"); }
        }

        /// <summary>
        /// Gets the number of execution logs that are kept; the oldest are removed.
        /// </summary>
        public int ExecutionLogStoreCount
        {
            get { return 500; }
        }

        /// <summary>
        /// Gets a value indicating whether the execution logs contain the details of exceptions.
        /// </summary>
        public bool ExecutionLogExceptionDetails
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the largest script (in characters of its source) the scheduler accepts.
        /// </summary>
        public long MaximumScriptSize
        {
            get { return 2048000; }
        }
    }
}
