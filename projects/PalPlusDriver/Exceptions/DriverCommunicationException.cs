using System;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// Represents an exception when accessing device results in a communication error of the driver.
    /// </summary>
    public class DriverCommunicationException : DriverException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverCommunicationException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        public DriverCommunicationException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverCommunicationException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        /// <param name="innerException">The exception to wrap.</param>
        public DriverCommunicationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
