using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Integration.Driver;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler.Validation
{
    /// <summary>
    /// Wraps a result of an action.
    /// </summary>
    class ValidationResult
    {
        /// <summary>
        /// Findings are kept in two lists by severity.
        /// </summary>
        private readonly List<ValidationFinding> errors = new List<ValidationFinding>();
        private readonly List<ValidationFinding> warnings = new List<ValidationFinding>();
        /// <summary>
        /// Report a finding.
        /// </summary>
        /// <param name="finding">the found validation problem</param>
        /// <exception cref="System.ArgumentNullException">if <code>finding</code> is <code>null</code></exception>
        internal void Report(ValidationFinding finding)
        {
            // A finding whose severity is neither Error nor Warning is silently dropped.
            if (finding == null)
                throw new ArgumentNullException("finding");

            if (finding.Severity == ValidationFindingSeverity.Error)
                this.errors.Add(finding);
            else if (finding.Severity == ValidationFindingSeverity.Warning)
                this.warnings.Add(finding);
        }

        /// <summary>
        /// Unmodifiable list of all findings.
        /// </summary>
        public IEnumerable<ValidationFinding> Findings
        {
            // Errors come first, then warnings. Union removes duplicates by equality, which for
            // ValidationFinding is reference equality.
            get { return this.errors.Union(this.warnings); }
        }

        /// <summary>
        /// Unmodifiable list of validation errors.
        /// </summary>
        public IEnumerable<ValidationFinding> Errors
        {
            get { return this.errors; }
        }

        /// <summary>
        /// Unmodifiable list of validation warnings.
        /// </summary>
        public IEnumerable<ValidationFinding> Warnings
        {
            get { return this.warnings; }
        }

        /// <summary>
        /// Indicates whether there exists no validation error.
        /// </summary>
        /// <returns>false if there exists one validation error; true otherwise</returns>
        public bool IsValid
        {
            // Only errors affect validity; warnings alone leave this true.
            get { return this.errors.Count == 0; }
        }
        /// <summary>
        /// Indicates whether there exists any warning.
        /// </summary>
        /// <returns>true if there exists at least one warning; false otherwise</returns>
        public bool HasWarnings
        {
            get { return this.warnings.Count > 0; }
        }
        /// <summary>
        /// Indicates whether there exists at least one error.
        /// </summary>
        /// <returns>true if there exists at least one error; false there is no error</returns>
        public bool HasErrors
        {
            get { return this.errors.Count > 0; }
        }
        /// <summary>
        /// Returns all Findings related to the given topic.
        /// </summary>
        /// <returns>a list of validation problems</returns>
        public IEnumerable<ValidationFinding> GetFinding(string topic)
        {
            // Topic is either the explicit topic or the definition name, so findings of an unknown
            // parameter and those of a defined one are both found by name.
            return this.errors.Where(error => error.Topic == topic).Union(this.warnings.Where(warning => warning.Topic == topic));
        }

        public override String ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("[ValidationResult: ");
            stringBuilder.Append("isValid=");
            stringBuilder.Append(this.IsValid);
            stringBuilder.Append(", ");
            stringBuilder.Append("errors=");
            stringBuilder.Append(this.errors.Count);
            stringBuilder.Append(", ");
            stringBuilder.Append("warnings=");
            stringBuilder.Append(this.warnings.Count);
            stringBuilder.Append(']');
            return stringBuilder.ToString();
        }
    }

    class ValidationFinding
    {
        /// <summary>
        /// Exactly one of _topic and _parameterDefinition is set, depending on which constructor
        /// was used.
        /// </summary>
        private readonly string _rawMessage;

        private readonly ValidationFindingSeverity _severity;
        private readonly IParameterDefinition _parameterDefinition;
        private readonly String _topic;

        /// <summary>
        /// Initialized with severity, parameter definition and message.
        /// </summary>
        /// <param name="severity">severity of the finding</param>
        /// <param name="parameterDefinition">the definition of the parameter</param>
        /// <param name="message">message of the finding</param>
        /// <exception cref="System.ArgumentNullException">if <code>parameterDefinition</code> is <code>null</code></exception>
        /// <exception cref="System.ArgumentException">if <code>message</code> is <code>null</code> or <code>""</code></exception>
        internal ValidationFinding(ValidationFindingSeverity severity, IParameterDefinition parameterDefinition, String message)
        {
            if (parameterDefinition == null)
                throw new ArgumentNullException("parameterDefinition");

            if (String.IsNullOrEmpty(message))
                throw new ArgumentException("message");

            this._parameterDefinition = parameterDefinition;
            this._rawMessage = message;
            this._severity = severity;
        }

        internal ValidationFinding(ValidationFindingSeverity severity, string topic, String message)
        {
            // The exception type is ArgumentNullException even when the topic is only an empty
            // string.
            if (String.IsNullOrEmpty(topic))
                throw new ArgumentNullException("topic");

            if (String.IsNullOrEmpty(message))
                throw new ArgumentException("message");

            this._topic = topic;
            this._rawMessage = message;
            this._severity = severity;
        }

        public String Topic
        {
            get { return _topic ?? _parameterDefinition?.Name; }
        }

        public string DisplayTopic
        {
            // An explicit topic wins. Otherwise the trimmed display name is used, falling back to
            // the definition name when the display name is null or empty.
            get { return _topic != null || String.IsNullOrEmpty(_parameterDefinition?.DisplayName) ? Topic : _parameterDefinition.DisplayName.Trim(); }
        }

        public ValidationFindingSeverity Severity
        {
            get { return this._severity; }
        }

        public string GetMessage(String topicIdentifier)
        {
            try
            {
                // The message may carry a {0} placeholder for the topic. A message containing
                // other braces fails to format and is returned unchanged.
                return String.Format(_rawMessage, topicIdentifier ?? String.Empty);
            }
            catch (FormatException)
            {
                return _rawMessage;
            }
        }

        internal string UnformattedMessage
        {
            get { return _rawMessage; }
        }

        public String Message
        {
            get { return this.GetMessage(this.DisplayTopic); }
        }

        public override String ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("[ValidationFinding: ");
            stringBuilder.Append("severity=");
            stringBuilder.Append(this.Severity);
            stringBuilder.Append(", ");
            stringBuilder.Append("message=");
            stringBuilder.Append(this.Message);
            stringBuilder.Append(']');
            return stringBuilder.ToString();
        }
    }
}
