/*
 * Abstract base for resource exceptions; it exposes the message, inner-exception and localized
 * PalException constructors to subclasses.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public abstract class PalResourceException : PalException
    {
        protected PalResourceException(string message) : base(message)
        {
        }

        protected PalResourceException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        protected PalResourceException(string message, Exception innerException, string localizationkey, object[] localizationArguments) : base(message, innerException, localizationkey, localizationArguments)
        {
        }
    }
}
