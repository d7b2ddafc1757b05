/*
 * Scheduler exception for a resource that is not available; it has no error code or localization.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalSchedulerResourceNotAvailableException : PalSchedulerException
    {
        public PalSchedulerResourceNotAvailableException(string message) : base(message)
        {
        }

        public PalSchedulerResourceNotAvailableException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
