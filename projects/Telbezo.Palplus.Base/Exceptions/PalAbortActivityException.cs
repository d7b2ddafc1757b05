/*
 * Declares the abstract base for exceptions that abort an activity. It adds no members, and its
 * protected constructors pass the message, inner exception, localization key, arguments and error
 * code straight through to PalException, so only derived types can be thrown.
 */
namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    public abstract class PalAbortActivityException : PalException
    {
        protected PalAbortActivityException()
        {
        }

        protected PalAbortActivityException(string message)
            : base(message)
        {
        }

        protected PalAbortActivityException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected PalAbortActivityException(string message, Exception innerException, string localizationkey, object[] localizationArguments)
            : base(message, innerException, localizationkey, localizationArguments)
        {
        }

        protected PalAbortActivityException(string message, Exception innerException, string localizationkey, object[] localizationArguments, int errorCode)
            : base(message, innerException, localizationkey, localizationArguments, errorCode)
        {
        }
    }
}
