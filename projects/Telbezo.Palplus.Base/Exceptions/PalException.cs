/*
 * Base for most Pal exceptions. Besides the message it holds a numeric error code, a localization
 * key with arguments for translated text, an Actuator string, and a flag for errors raised from a
 * script. Constructors that never reach the five-argument one leave the code 0, the key empty and
 * the argument array null.
 */
using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Base.Exceptions
{
    public abstract class PalException : System.Exception
    {
        private readonly int errorCodeId;
        private readonly object[] localizationArguments;
        private readonly string localizationKey = string.Empty;

        protected PalException()
        {
        }

        protected PalException(string message) : base(message)
        {
        }

        protected PalException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        protected PalException(string message, object origin) : this(message, null, null, null)
        {
        }

        protected PalException(string message, object origin, System.Exception innerException) : this(message, innerException, null, null)
        {
        }

        protected PalException(string message, Exception innerException, string localizationkey, object[] localizationArguments) : this(message, innerException, localizationkey, localizationArguments, 0)
        {
        }

        protected PalException(string message, Exception innerException, string localizationkey, object[] localizationArguments, int errorCode) : base(message, innerException)
        {
            // Null key and null arguments become empty values, so IsLocalized and
            // LocalizationArguments work without null checks. The array is copied, so later
            // changes to the caller's array do not alter this exception.
            this.localizationKey = localizationkey ?? string.Empty;
            if (localizationArguments == null)
            {
                localizationArguments = new object[0];
            }
            this.localizationArguments = new object[localizationArguments.Length];
            Array.Copy(localizationArguments, this.localizationArguments, localizationArguments.Length);
            this.errorCodeId = errorCode;
        }

        public string Actuator { get; set; }
        public int ErrorCodeId => errorCodeId;
        public string LocalizationKey => localizationKey;
        /// <summary>
        /// The fallback covers the constructors that never assign the array.
        /// </summary>
        public IEnumerable<object> LocalizationArguments => this.localizationArguments ?? new object[0];
        public bool RaisedFromScript { get; protected set; }

        public bool IsLocalized()
        {
            return !string.IsNullOrEmpty(this.localizationKey);
        }

        /// <summary>
        /// Gets the message translated from the localization key and arguments; null when the
        /// exception is not localized or the key has no text.
        /// </summary>
        public string GetLocalizedMessage()
        {
            return IsLocalized() ? ModelTranslations.FormatMessage(this.localizationKey, this.LocalizationArguments) : null;
        }
    }
}
