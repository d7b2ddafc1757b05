using System;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// Represents an exception when a resource is not available to the driver.
    /// </summary>
    public class DriverResourceNotAvaiableException : DriverResourceException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverResourceNotAvaiableException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        public DriverResourceNotAvaiableException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverResourceNotAvaiableException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        /// <param name="innerException">The exception to wrap.</param>
        public DriverResourceNotAvaiableException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
