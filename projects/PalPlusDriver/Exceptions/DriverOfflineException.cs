using System;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// Represents an exception when the driver is offline.
    /// </summary>
    public class DriverOfflineException : DriverException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverOfflineException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        public DriverOfflineException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverOfflineException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        /// <param name="innerException">The exception to wrap.</param>
        public DriverOfflineException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
