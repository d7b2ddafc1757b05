/*
 * Pal exception for API-level failures; it carries a message only, with no error code or
 * localization.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalPlusApiException : PalException
    {
        /// <summary>
        /// Chains with an empty message instead of the framework's default exception text.
        /// </summary>
        public PalPlusApiException() : this(string.Empty)
        {
        }

        public PalPlusApiException(string message) : base(message)
        {
        }

        public PalPlusApiException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
