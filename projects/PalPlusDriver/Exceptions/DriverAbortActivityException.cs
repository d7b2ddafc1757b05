using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// Use this exception if the activity which throws the driver exception should just be aborted
    /// and remaining jobs or activities should remain untouched. This exception allows proper
    /// resume of some activities especially for devices with one shared integration. 

    /// </summary>
    public  class DriverAbortActivityException:DriverException
    {
        /// <summary>
        /// Signals that only the current activity is aborted, while other jobs and activities are
        /// left running.
        /// </summary>
        public DriverAbortActivityException(string message) : base(message) { }
        public DriverAbortActivityException(string message, Exception innerException) : base(message, innerException) { }
    }
}
