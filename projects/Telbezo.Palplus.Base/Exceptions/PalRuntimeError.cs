/*
 * Abstract base for runtime errors, and the only shown path that exposes PalException's error-code
 * constructor to subclasses.
 */
using System;

namespace Telbezo.Palplus.Base.Exceptions
{
    public abstract class PalRuntimeError : PalException
    {
        protected PalRuntimeError()
        {
        }

        protected PalRuntimeError(string message) : base(message)
        {
        }

        protected PalRuntimeError(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// PalActivityRuntimeError passes its reason's numeric value here as errorCode.
        /// </summary>
        protected PalRuntimeError(string message, Exception innerException, string localizationkey, object[] localizationArguments, int errorCode) : base(message, innerException, localizationkey, localizationArguments, errorCode)
        {
        }
    }
}
