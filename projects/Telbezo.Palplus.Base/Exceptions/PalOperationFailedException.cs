using System;


namespace Telbezo.Palplus.Base.Exceptions
{
    /// <summary>
    /// Operation-failure exception that can carry a PalError, used as its error code, plus
    /// localization data and a script-raised flag.
    /// </summary>
    public class PalOperationFailedException : PalException
    {
        /// <summary>
        /// Set only by the five-argument constructor; the others leave the enum's default (zero)
        /// value.
        /// </summary>
        private readonly PalError error;

        public PalOperationFailedException(string message) : base(message)
        {
        }

        public PalOperationFailedException(string message, bool isRaisedFromScript) : base(message)
        {
            // The other constructors leave RaisedFromScript false.
            RaisedFromScript = isRaisedFromScript;
        }

        public PalOperationFailedException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Protected, so only subclasses add localization without a code, leaving ErrorCodeId 0.
        /// </summary>
        protected PalOperationFailedException(string message, Exception innerException, string localizationkey, object[] localizationArguments) : base(message, innerException, localizationkey, localizationArguments)
        {
        }

        public PalOperationFailedException(string message, PalError error, Exception innerException, string localizationkey, object[] localizationArguments) : base(message, innerException, localizationkey, localizationArguments, (int) error)
        {
            this.error = error;
        }

        public PalError Error => error;
    }
}
