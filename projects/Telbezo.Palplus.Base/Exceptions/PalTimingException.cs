/*
 * Pal exception for timing failures; it carries a message only, with no error code or
 * localization.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalTimingException : PalException
    {
        /// <summary>
        /// Chains with an empty message instead of the framework's default exception text.
        /// </summary>
        public PalTimingException() : this(string.Empty)
        {
        }

        public PalTimingException(string message) : base(message)
        {
        }

        public PalTimingException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
