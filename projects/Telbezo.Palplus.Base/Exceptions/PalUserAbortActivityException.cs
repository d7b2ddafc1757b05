/*
 * Defines the second concrete exception under PalAbortActivityException, with the same five
 * constructor shapes as PalIntrinsicAbortActivityException. Every constructor hands its arguments
 * straight to the base and no field or override is added, so callers can tell the two abort
 * exceptions apart only by their type.
 */
namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    public class PalUserAbortActivityException : PalAbortActivityException
    {
        public PalUserAbortActivityException()
        {
        }

        public PalUserAbortActivityException(string message)
            : base(message)
        {
        }

        public PalUserAbortActivityException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public PalUserAbortActivityException(string message, Exception innerException, string localizationkey, object[] localizationArguments)
            : base(message, innerException, localizationkey, localizationArguments)
        {
        }

        public PalUserAbortActivityException(string message, Exception innerException, string localizationkey, object[] localizationArguments, int errorCode)
            : base(message, innerException, localizationkey, localizationArguments, errorCode)
        {
        }
    }
}
