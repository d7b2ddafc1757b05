using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// A status message on the wire.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class StatusMessageType
    {
        [XmlAttribute("context")]
        public Guid Context { get; set; }

        [XmlAttribute("localizationKey")]
        public string LocalizationKey { get; set; }

        [XmlAttribute("message")]
        public string Message { get; set; }

        [XmlAttribute("displayDurationMs")]
        public int DisplayDurationMs { get; set; }

        [XmlArrayItem("Argument")]
        public ArgumentType[] Arguments { get; set; }

        /// <summary>
        /// Creates the wire form of a status message; null for null.
        /// </summary>
        public static StatusMessageType FromStatusMessage(StatusMessage message)
        {
            return message == null ? null : new StatusMessageType
            {
                Context = message.Context,
                LocalizationKey = message.LocalizationKey,
                Message = message.Message,
                DisplayDurationMs = message.DisplayDurationMs,
                Arguments = ArgumentType.FromArguments(message.Arguments),
            };
        }

        /// <summary>
        /// Creates the status message of this wire form.
        /// </summary>
        public StatusMessage ToStatusMessage()
        {
            return new StatusMessage(Context, LocalizationKey, Message, ArgumentType.ToArguments(Arguments), DisplayDurationMs);
        }
    }
}
