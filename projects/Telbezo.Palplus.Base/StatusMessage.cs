using System;
using System.Linq;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// A status message of the machine (e.g. the progress of an activity), shown by the clients for
    /// a while. The text comes from the localization key and arguments, or else from the message.
    /// </summary>
    [Serializable]
    public class StatusMessage
    {
        /// <summary>
        /// How long a message is shown when no duration is given.
        /// </summary>
        public const int DefaultDisplayDurationMs = 5000;

        private readonly Guid context;
        private readonly string localizationKey;
        private readonly string message;
        private readonly object[] arguments;
        private readonly int displayDurationMs;

        /// <summary>
        /// Creates a message without a context (of any client).
        /// </summary>
        /// <param name="localizationKey">The key of the text in the messages; may be null.</param>
        /// <param name="message">The text when the key has none; may be null.</param>
        /// <param name="arguments">The arguments of the text.</param>
        public StatusMessage(string localizationKey, string message, params object[] arguments)
            : this(Guid.Empty, localizationKey, message, arguments)
        {
        }

        /// <summary>
        /// Creates a message of the client whose id is given as text (an invalid id gives no context).
        /// </summary>
        /// <param name="context">The id of the client the message belongs to.</param>
        /// <param name="localizationKey">The key of the text in the messages; may be null.</param>
        /// <param name="message">The text when the key has none; may be null.</param>
        public StatusMessage(string context, string localizationKey, string message)
            : this(ParseContext(context), localizationKey, message, new object[0])
        {
        }

        /// <summary>
        /// Creates a message of a client.
        /// </summary>
        public StatusMessage(Guid context, string localizationKey, string message, object[] arguments)
            : this(context, localizationKey, message, arguments, DefaultDisplayDurationMs)
        {
        }

        /// <summary>
        /// Creates a message of a client that is shown for the given time.
        /// </summary>
        public StatusMessage(Guid context, string localizationKey, string message, object[] arguments, int displayDurationMs)
        {
            this.context = context;
            this.localizationKey = localizationKey;
            this.message = message;
            this.arguments = arguments != null ? arguments.ToArray() : new object[0];
            this.displayDurationMs = displayDurationMs;
        }

        /// <summary>
        /// Gets the id of the client the message belongs to; <see cref="Guid.Empty"/> for all clients.
        /// </summary>
        public Guid Context
        {
            get { return context; }
        }

        /// <summary>
        /// Gets the localization key of the text.
        /// </summary>
        public string LocalizationKey
        {
            get { return localizationKey; }
        }

        /// <summary>
        /// Gets the text given with the message (not localized).
        /// </summary>
        public string Message
        {
            get { return message; }
        }

        /// <summary>
        /// Gets the arguments of the text.
        /// </summary>
        public object[] Arguments
        {
            get { return arguments; }
        }

        /// <summary>
        /// Gets how long the message is shown, in milliseconds.
        /// </summary>
        public int DisplayDurationMs
        {
            get { return displayDurationMs; }
        }

        /// <summary>
        /// Gets the text of the localization key formatted with the arguments, or else the message.
        /// </summary>
        public string GetLocalizedMessage()
        {
            string text = localizationKey != null ? ModelTranslations.FormatMessage(localizationKey, arguments) : null;
            return text ?? message;
        }

        private static Guid ParseContext(string context)
        {
            Guid result;
            return Guid.TryParse(context, out result) ? result : Guid.Empty;
        }
    }
}
