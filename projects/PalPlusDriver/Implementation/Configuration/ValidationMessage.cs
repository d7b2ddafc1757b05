/*
 * Holds one validation message with an optional topic, a topic label and a severity, and renders
 * its text by using the raw message as a format string for a topic identifier. The internal
 * constructor rejects a null or empty message and uses the topic as the label when no label is
 * given. Message formats with that label, while GetMessage lets a caller pass a different
 * identifier.
 */
using System;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Configuration
{
    /// <summary>
    /// Represents a message raised from the validation mechanism.
    /// </summary>
    public class ValidationMessage : IValidationMessage
    {
        private readonly string topic;
        private readonly string topicLabel;
        private readonly string rawMessage;

        [Obsolete("Testing ONLY!")]
        public ValidationMessage(string message)
            : this(null, null, message, MessageSeverity.Error)
        {
            // Chains through the internal constructor with Error, then replaces the severity, so
            // messages built this way report Info.
            this.Severity = MessageSeverity.Info;
        }

        internal ValidationMessage(string topic, string topicLabel, string message, MessageSeverity severity)
        {
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentException("message");
            }

            this.topic = topic;
            this.topicLabel = topicLabel;
            this.Severity = severity;
            if (string.IsNullOrEmpty(topicLabel))
            {
                this.topicLabel = topic;
            }
            this.rawMessage = message;
        }

        public string Topic
        {
            get { return this.topic; }
        }

        public MessageSeverity Severity
        {
            get;
            private set;
        }

        public string GetMessage(string topicIdentifier)
        {
            try
            {
                // A raw message "{0} is missing" with identifier "Pump" yields "Pump is missing";
                // a null identifier substitutes an empty string.
                return this.rawMessage != null ? string.Format(this.rawMessage, topicIdentifier ?? string.Empty) : this.rawMessage;
            }
            catch (FormatException)
            {
                // Text whose braces do not form a valid format string is returned unformatted
                // instead of throwing.
                return this.rawMessage;
            }
        }

        public string Message
        {
			get { return this.GetMessage(this.topicLabel); }
		}

        public override string ToString()
        {
            return this.Message;
        }
    }
}
