/*
 * Holds the outcome of a check as a validity flag plus a message; the one-argument constructor
 * leaves the message empty, and ValidResult is one shared instance with IsValid true.
 */
using System;

namespace Telbezo.Palplus.SampleLibrary.ContextAnalysis
{
    public class ValidationResult
    {

        public ValidationResult(bool isValid):this(isValid, string.Empty)
        {
            
        }

        public ValidationResult(bool isValid, String errorMessage)
        {
            IsValid = isValid;
            ErrorMessage = errorMessage;
        }

        public static ValidationResult ValidResult = new ValidationResult(true);
        public bool IsValid { get; set; }

        public string ErrorMessage { get; set; }

    }
}
