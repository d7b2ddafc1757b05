using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>Denotes a error that occur during the execution of a transport activity.</summary>
    public class DriverActivityRuntimeError : DriverException
    {
        /// <summary>Create a driver activity runtime error.</summary>
        /// <param name="message">Short message.</param>
        /// <param name="innerException">Pal++ activity runtime error.</param>
        public DriverActivityRuntimeError( string message, PalActivityRuntimeError innerException )
            : base( message, innerException )
        {
            if (innerException == null)
                throw new ArgumentNullException( "innerException" );
            // The raw Reason code is kept as an int so that FormattedErrorCodeId can render it.
            // The inner exception must not be null, but base is called with it before this check
            // runs.
            this.ErrorCodeId = (int) innerException.Reason;
            this.ErrorCode = (ActivityRuntimeErrorCodes)innerException.ErrorCategory;
        }

        /// <summary>
        /// Gets the activity that rised the error.
        /// </summary>
        /// <value>
        /// The activity.
        /// </value>
        public IActivity Activity
        {
            // Not set by the constructor, so it stays null until code in this assembly assigns it.
            get; internal set;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>
        /// The error code.
        /// </value>
        public ActivityRuntimeErrorCodes ErrorCode
        {
            get; private set;
        }

        /// <summary>
        /// The unformated error code that also cotains information about angle reference and axis number
        /// </summary>
        /// <value>
        /// The error code.
        /// </value>
        public Int32 ErrorCodeId {
            get; private set;
        }

        /// <summary>
        /// The formatted text of the error code id.
        /// </summary>
        /// <value>
        /// The formatted error code.
        /// </value>
        public string FormattedErrorCodeId {
            get { return PalActivityRuntimeError.ToFormattedErrorCodeText( ErrorCodeId ); }
        }

        /// <summary>Support for auto tracing.</summary>
        /// <returns>Driver activity runtime error in a human readable form.</returns>
        public override string ToString()
        {
            // Output looks like "[formatted id:category]message".
            return String.Format( "[{0}:{1}]{2}", FormattedErrorCodeId, ErrorCode, Message);
        }
    }
}
