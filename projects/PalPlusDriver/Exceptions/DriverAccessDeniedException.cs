using System;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a method call on palplus is invalid for 
    /// the current operational state.
    /// </summary>

    public class DriverAccessDeniedException : DriverException
    {
        /// <summary>
        /// Thrown when a call is not allowed in the host's current operational state.
        /// </summary>
        public DriverAccessDeniedException(string message) : base(message) { }

        public DriverAccessDeniedException(string message, Exception innerException) : 
            base(message, innerException) { }
    }
}
