/*
 * Moves a system message between ISystemMessage or SystemMessage and an XML form made of
 * attributes plus Action and Argument arrays. Severity, error code and display mode travel as
 * integers. The default action, which is an object reference in memory, travels as its index in
 * Actions, so both directions must keep the actions in the same order. Argument conversion is
 * delegated to ArgumentType.FromArguments and ArgumentType.ToArguments.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// A system message (alarm) on the wire.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class SystemMessageType
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("localizationKey")]
        public string LocalizationKey { get; set; }

        /// <summary>
        /// Severity, ErrorCode and DisplayMode hold integer casts of SystemMessageSeverity,
        /// PalError and SystemMessageDisplayMode, and they are cast back without any check.
        /// </summary>
        [XmlAttribute("severity")]
        public int Severity { get; set; }

        [XmlAttribute("errorCode")]
        public int ErrorCode { get; set; }

        [XmlAttribute("displayMode")]
        public int DisplayMode { get; set; }

        /// <summary>
        /// The index of the default action in <see cref="Actions"/>, -1 for none.
        /// </summary>
        [XmlAttribute("defaultAction")]
        public int DefaultAction { get; set; }

        [XmlArrayItem("Action")]
        public MessageActionType[] Actions { get; set; }

        [XmlArrayItem("Argument")]
        public ArgumentType[] Arguments { get; set; }

        /// <summary>
        /// Creates the wire form of a system message; null for null.
        /// </summary>
        public static SystemMessageType FromSystemMessage(ISystemMessage message)
        {
            if (message == null)
            {
                return null;
            }
            // AvailableActions is enumerated once, so the default-action index and the Actions
            // array below come from the same sequence. For example, with actions A, B, C and
            // default B, DefaultAction is 1. A default not found in the list gives -1, the same as
            // having no default.
            var actions = message.AvailableActions.ToList();
            return new SystemMessageType
            {
                Id = message.Id,
                LocalizationKey = message.LocalizationKey,
                Severity = (int)message.MessageSeverity,
                ErrorCode = (int)message.ErrorCode,
                DisplayMode = (int)message.DisplayMode,
                DefaultAction = message.DefaultAction != null ? actions.IndexOf(message.DefaultAction) : -1,
                Actions = actions.Select(a => new MessageActionType { Action = a.Action, LocalizedAction = a.LocalizedAction }).ToArray(),
                Arguments = ArgumentType.FromArguments(message.Arguments),
            };
        }

        /// <summary>
        /// Creates the system message of this wire form.
        /// </summary>
        public SystemMessage ToSystemMessage()
        {
            // A null Actions array is treated as empty, so a message without actions still
            // converts.
            var actions = (Actions ?? new MessageActionType[0]).Select(a => new MessageAction(a.LocalizedAction, a.Action)).ToArray();
            // Any index outside the array, including -1, gives no default instead of throwing; for
            // example, 3 with three actions gives null. The default is taken from the same array
            // that is passed to the message, so it is one of its actions by reference.
            var defaultAction = DefaultAction >= 0 && DefaultAction < actions.Length ? actions[DefaultAction] : null;
            return new SystemMessage(Id, (SystemMessageSeverity)Severity, (PalError)ErrorCode, (SystemMessageDisplayMode)DisplayMode,
                defaultAction, actions, LocalizationKey, ArgumentType.ToArguments(Arguments));
        }
    }
}
