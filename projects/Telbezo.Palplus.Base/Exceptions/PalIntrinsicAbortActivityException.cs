/*
 * Provides a concrete, throwable abort-activity exception derived from PalAbortActivityException.
 * Each public constructor forwards its arguments unchanged to the matching protected base
 * constructor, so the message, inner exception, localization key with arguments and error code
 * reach PalException as given. It adds no state or behavior of its own.
 */
namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    public class PalIntrinsicAbortActivityException : PalAbortActivityException
    {
        public PalIntrinsicAbortActivityException()
        {
        }

        public PalIntrinsicAbortActivityException(string message)
            : base(message)
        {
        }

        public PalIntrinsicAbortActivityException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public PalIntrinsicAbortActivityException(string message, Exception innerException, string localizationkey, object[] localizationArguments)
            : base(message, innerException, localizationkey, localizationArguments)
        {
        }

        public PalIntrinsicAbortActivityException(string message, Exception innerException, string localizationkey, object[] localizationArguments, int errorCode)
            : base(message, innerException, localizationkey, localizationArguments, errorCode)
        {
        }
    }
}
