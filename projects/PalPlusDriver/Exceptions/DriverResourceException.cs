using System;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// Represents an exception when the driver cannot use a resource.
    /// </summary>
    public class DriverResourceException : DriverException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverResourceException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        public DriverResourceException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverResourceException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        /// <param name="innerException">The exception to wrap.</param>
        public DriverResourceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
