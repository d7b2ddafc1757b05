/*
 * Pal exception for an illegal state; it carries only a message and an optional inner exception.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalIllegalStateException : PalException
    {
        public PalIllegalStateException(string message) : base(message)
        {
        }

        public PalIllegalStateException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
