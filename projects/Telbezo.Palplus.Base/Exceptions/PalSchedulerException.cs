/*
 * Pal exception for scheduler failures; it carries only a message and an optional inner exception.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalSchedulerException : PalException
    {
        public PalSchedulerException(string message) : base(message)
        {
        }

        public PalSchedulerException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
