/*
 * Invalid-operation exception that can carry a PalError, used as its error code, plus localization
 * data and a script-raised flag.
 */
using System;


namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalInvalidOperationException : PalException
    {
        /// <summary>
        /// Only the five-argument constructor assigns it; the others leave the enum's default
        /// (zero) value.
        /// </summary>
        private readonly PalError error;

        public PalInvalidOperationException(string message) : base(message)
        {
        }

        public PalInvalidOperationException(string message, bool isRaisedFromScript) : base(message)
        {
            // The other constructors leave RaisedFromScript false.
            RaisedFromScript = isRaisedFromScript;
        }


        public PalInvalidOperationException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Protected, so only subclasses attach localization without an error code, which then
        /// stays 0.
        /// </summary>
        protected PalInvalidOperationException(string message, Exception innerException, string localizationkey, object[] localizationArguments) : base(message, innerException, localizationkey, localizationArguments)
        {
        }

        public PalInvalidOperationException(string message, PalError error, Exception innerException, string localizationkey, object[] localizationArguments) : base(message, innerException, localizationkey, localizationArguments, (int) error)
        {
            this.error = error;
        }

        public PalError Error => error;
    }
}
