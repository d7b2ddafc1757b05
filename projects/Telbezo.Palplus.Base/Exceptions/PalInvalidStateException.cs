/*
 * Invalid-state exception that can carry a PalError as its error code, along with localization
 * data.
 */
using System;


namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalInvalidStateException : PalException
    {
        private readonly PalError error;

        /// <summary>
        /// Leaves Error at the enum's default and the localization key empty.
        /// </summary>
        public PalInvalidStateException(string message) : base(message)
        {
        }

        public PalInvalidStateException(string message, PalError error, Exception innerException, string localizationkey, object[] localizationArguments) : base(message, innerException, localizationkey, localizationArguments, (int) error)
        {
            this.error = error;
        }

        public PalError Error => error;
    }
}
