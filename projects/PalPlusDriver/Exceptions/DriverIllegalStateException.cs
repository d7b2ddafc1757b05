using System;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// Represents an exception when the activity sequence is not in the correct state.
    /// </summary>
    public class DriverIllegalStateException : DriverException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverIllegalStateException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        public DriverIllegalStateException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverIllegalStateException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        /// <param name="innerException">The exception to wrap.</param>
        public DriverIllegalStateException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
