/*
 * Resource exception for a resource that is not available, with optional localization.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalResourceNotAvailableException : PalResourceException
    {
        public PalResourceNotAvailableException(string message) : base(message)
        {
        }

        public PalResourceNotAvailableException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// The localized path passes no error code, so ErrorCodeId is 0 even when the exception is
        /// localized.
        /// </summary>
        public PalResourceNotAvailableException(string message, Exception innerException, string localizationkey, object[] localizationArguments) : base(message, innerException, localizationkey, localizationArguments)
        {
        }
    }
}
