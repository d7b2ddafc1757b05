/*
 * Activity runtime error that also records the expected and actual barcodes of a mismatch.
 */
using System;


namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalBarcodeMismatchException : PalActivityRuntimeError
    {
        /// <summary>
        /// No inner exception is passed, and the error code and category come from reason; both
        /// barcodes are stored as given, null included.
        /// </summary>
        public PalBarcodeMismatchException(string message, PalError reason, string localizationkey, object[] localizationArguments, string expectedBarcode, string actualBarcode) : base(message, reason, (Exception) null, localizationkey, localizationArguments)
        {
            this.ExpectedBarcode = expectedBarcode;
            this.ActualBarcode = actualBarcode;
        }

        public string ExpectedBarcode { get; private set; }

        public string ActualBarcode { get; private set; }
    }
}
