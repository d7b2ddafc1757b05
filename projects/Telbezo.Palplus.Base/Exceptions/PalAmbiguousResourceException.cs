/*
 * Resource exception for an ambiguous resource, with optional localization.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalAmbiguousResourceException : PalResourceException
    {
        public PalAmbiguousResourceException(string message) : base(message)
        {
        }

        public PalAmbiguousResourceException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Goes through the localized base path, so ErrorCodeId stays 0.
        /// </summary>
        public PalAmbiguousResourceException(string message, Exception innerException, string localizationkey, object[] localizationArguments) : base(message, innerException, localizationkey, localizationArguments)
        {
        }
    }
}
