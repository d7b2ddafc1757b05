using System;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// The type for exceptions indicating a session issue (sessions already in use, session not started, session not owned by the callig thread).
    /// </summary>
    public class DriverDirectInvalidSessionException : DriverOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverDirectInvalidSessionException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        public DriverDirectInvalidSessionException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverDirectInvalidSessionException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        /// <param name="innerException">The exception to wrap.</param>
        public DriverDirectInvalidSessionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
