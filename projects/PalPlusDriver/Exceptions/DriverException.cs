/*
 * Defines the root exception of the driver and static helpers that turn lower-level PalException
 * errors into driver exceptions with readable messages. ToDriverException builds its message
 * through GetMessage unless the caller supplies one. It then picks a DriverException subclass by
 * the exact runtime type of the source exception and keeps that exception as the inner exception.
 */
using System;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// Base eception for all driver related exceptions.
    /// </summary>
    public class DriverException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        public DriverException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverException"/> class.
        /// </summary>
        /// <param name="message">The message to be set.</param>
        /// <param name="innerException">The exception to wrap.</param>
        public DriverException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Prefers the localized text of a PalException. If there is none but localization
        /// arguments are present, it appends them, so a message "Timeout" with arguments 5 and "A"
        /// becomes "Timeout (args=5,A)". A null exception yields null.
        /// </summary>
        internal static string GetMessage(Exception exception)
        {
            if (exception == null) return null;

            PalException palException = exception as PalException;
            if (palException != null)
            {
                string localizedMessage = palException.GetLocalizedMessage();
                if (localizedMessage != null)
                    return localizedMessage;

                if(palException.LocalizationArguments != null && palException.LocalizationArguments.Any())
                    return string.Format("{0} (args={1})", palException.Message, string.Join(",", palException.LocalizationArguments.Select(a => a.ToString()).ToArray()));

                return palException.Message;
            }

            return exception.Message;
        }

        /// <summary>
        /// With a null or empty prefix the result equals GetMessage(exception). Otherwise the
        /// prefix and the message are joined by one space, and a null exception leaves only the
        /// prefix followed by a space.
        /// </summary>
        internal static string GetMessage(string preFixMessage, Exception exception)
        {
            if (string.IsNullOrEmpty(preFixMessage)) return GetMessage(exception);

            return string.Format("{0} {1}", preFixMessage, GetMessage(exception));
        }

        internal static void ThrowArgumentTypeNotModuleNorCapability<T>()
        {
            throw new ArgumentException("[" + typeof(T).Name + "] is not a Module type nor a Capability interface!");
        }

        internal static DriverException ToDriverException(PalException palException)
        {
            return ToDriverException(null, palException);
        }

        internal static DriverException ToDriverException(string message, PalException palException)
        {
            // A non-empty message always wins over the text derived from palException; if both are
            // missing, the resulting exception has a null message.
            string newMessage = message;
            if (string.IsNullOrEmpty(newMessage))
                newMessage = GetMessage(palException);

            if (palException != null)
            {
                // Types are compared for exact equality, so a class that derives from one of these
                // PalException types does not match here and falls through to the plain
                // DriverException below.
                if (typeof(PalAccessDeniedException) == palException.GetType())
                    return new DriverAccessDeniedException(newMessage, palException);

                if (typeof(PalOperationFailedException) == palException.GetType() || typeof(PalInvalidOperationException) == palException.GetType())
                    return new DriverOperationFailedException(newMessage, palException);

                if (typeof(PalResourceException) == palException.GetType() || typeof(PalInvalidResourceException) == palException.GetType())
                    return new DriverResourceException(newMessage, palException);

                if (typeof(PalResourceNotAvailableException) == palException.GetType())
                    return new DriverResourceNotAvaiableException(newMessage, palException);

                if (typeof(PalAbortActivityException) == palException.GetType())
                    return new DriverAbortActivityException(newMessage, palException);

                if (typeof(PalActivityRuntimeError) == palException.GetType())
                    return new DriverActivityRuntimeError(newMessage, (PalActivityRuntimeError)palException);

                if (typeof(PalIllegalStateException) == palException.GetType())
                    return new DriverIllegalStateException(newMessage, palException);

            }

            // Also reached when palException is null, giving a DriverException with no inner
            // exception.
            return new DriverException(newMessage, palException);
        }
    }
}
