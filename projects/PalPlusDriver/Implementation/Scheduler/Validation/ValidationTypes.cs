namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler.Validation
{
    /// <summary>
    /// Depth of a method validation.
    /// </summary>
    public enum MethodValidationDepth
    {
        /// <summary>
        /// Complete validation.
        /// </summary>
        Complete,
        /// <summary>
        /// Local validation only.
        /// </summary>
        Local,
        /// <summary>
        /// Full validation.
        /// </summary>
        Full,
        /// <summary>
        /// Checks the parameter values (local validation).
        /// </summary>
        ValueValidation = Local,
        /// <summary>
        /// Also checks the objects the parameters name, through the data service (full validation).
        /// </summary>
        ObjectValidation = Full
    }

    /// <summary>
    /// Severity of a validation finding.
    /// </summary>
    public enum ValidationFindingSeverity
    {
        /// <summary>
        /// Severity could not be determined.
        /// </summary>
        Unknown,
        /// <summary>
        /// The finding is a warning.
        /// </summary>
        Warning,
        /// <summary>
        /// The finding is an error.
        /// </summary>
        Error
    }
}
