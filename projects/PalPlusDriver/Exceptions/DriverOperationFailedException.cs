using System;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// Represents an exception when the driver cannot perform a requested operation.
    /// </summary>
    public class DriverOperationFailedException : DriverException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverOperationFailedException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        public DriverOperationFailedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverOperationFailedException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        /// <param name="innerException">The exception to wrap.</param>
        public DriverOperationFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
