/*
 * Holds a driver-level runtime error: the raw numeric code, its category, a localization key and a
 * message. Both the category and the code's text form are derived from the numeric code through
 * PalActivityRuntimeError.
 */
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    internal class DriverRuntimeError : IDriverRuntimeError
    {
        public ActivityRuntimeErrorCodes ErrorCode { get; private set; }

        public string Message { get; private set; }

        public string LocalizationKey { get; private set; }

        public int ErrorCodeId { get; private set; }

        internal DriverRuntimeError(int errorCode, string key, string message)
        {
            // A null or empty message is rejected with ArgumentNullException; the localization key
            // may be null.
            if (string.IsNullOrEmpty(message)) throw new System.ArgumentNullException("message");
            Message = message;
            LocalizationKey = key;

            ErrorCodeId = errorCode;
            // InitCategory computes the category from the numeric code and the result is cast to
            // the enum, while ErrorCodeId keeps the unconverted value.
            ErrorCode = (ActivityRuntimeErrorCodes)PalActivityRuntimeError.InitCategory(errorCode);
        }

        public string FormattedErrorCodeId
        {
            get { return PalActivityRuntimeError.ToFormattedErrorCodeText(ErrorCodeId); }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>
        /// <see cref="System.String"/> containing the error message.
        /// </returns>
        public override string ToString()
        {
            return string.Format("[{0}:{1}]{2}", FormattedErrorCodeId, ErrorCode, Message);
        }
    }
}
