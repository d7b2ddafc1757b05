/*
 * Derives straight from System.Exception, so unlike PalException it has no error code,
 * localization or script flag.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalFatalException : Exception
    {
        public PalFatalException()
        {
        }

        public PalFatalException(string message) : base(message)
        {
        }

        public PalFatalException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
