#region using

using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;

#endregion

namespace Telbezo.Palplus.Base.Messaging
{
    /// <summary>
    /// A general message (typically an info, warning or error message) sent out to the user.
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot("SystemMessage", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public sealed class SystemMessage : ISystemMessage, IXmlSerializable
    {
        /// <summary>
        /// This is an index into availableActions, or -1 when the message has no default action.
        /// WriteXml writes it out unchanged.
        /// </summary>
        private readonly int defaultAction = -1;
        private readonly string localizationKey;

        /// <summary>
        /// This constructor leaves arguments null, the action list empty and defaultAction at -1.
        /// The null check in WriteXml covers this case.
        /// </summary>
        internal SystemMessage()
        {
        }

        /// <summary>
        /// The first action becomes the default, or there is no default when the array is empty.
        /// messagingActions must not be null, because its Length is read before anything else.
        /// </summary>
        public SystemMessage(SystemMessageSeverity severity, SystemMessageDisplayMode displayMode, MessageAction[] messagingActions, string messageKey, params object[] arguments)
            : this(Guid.NewGuid().ToString(), severity, PalError.General, displayMode, messagingActions.Length > 0 ? messagingActions[0] : null, messagingActions, messageKey, arguments)
        {
        }

        public SystemMessage(SystemMessageSeverity severity, SystemMessageDisplayMode displayMode, MessageAction defaultAction, MessageAction[] messagingActions, string messageKey, params object[] arguments)
            : this(Guid.NewGuid().ToString(), severity, PalError.General, displayMode, defaultAction, messagingActions, messageKey, arguments)
        {
        }
        public SystemMessage(string id, SystemMessageSeverity severity, SystemMessageDisplayMode displayMode, MessageAction defaultAction, MessageAction[] messagingActions, string messageKey, params object[] arguments) : this(id, severity, PalError.General, displayMode, defaultAction, messagingActions, messageKey, arguments)
        {
        }
        public SystemMessage(SystemMessageSeverity severity, PalError errorCode, SystemMessageDisplayMode displayMode, MessageAction defaultAction, MessageAction[] messagingActions, string messageKey, params object[] arguments)
            : this(Guid.NewGuid().ToString(), severity, errorCode, displayMode, defaultAction, messagingActions, messageKey, arguments)
        {
        }

        public SystemMessage(string id, SystemMessageSeverity severity, PalError errorCode, SystemMessageDisplayMode displayMode, MessageAction defaultAction, MessageAction[] messagingActions, string messageKey, params object[] arguments)
        {
            // A null id is replaced by a fresh GUID string, so Id is never null after this
            // constructor.
            this.id = id ?? Guid.NewGuid().ToString();
            localizationKey = messageKey;
            this.severity = severity;
            this.errorCode = errorCode;
            this.displayMode = displayMode;
            // The message keeps its own copy of the arguments, so later changes to the caller's
            // array do not alter it. Passing an explicit null as the params array fails here.
            this.arguments = new object[arguments.Length];
            Array.Copy(arguments, this.arguments, arguments.Length);
            availableActions.AddRange(messagingActions);

            // If the default action is not among the given actions, it is appended, so
            // DefaultAction always points into AvailableActions. Example: actions [A, B] with
            // default C give the list [A, B, C] and the index 2.
            if (defaultAction != null && !availableActions.Contains(defaultAction))
            {
                availableActions.Add(defaultAction);
            }

            // The default is matched by equality, as in the Contains check above, and the loop stops
            // at the first match, so an action that appears twice resolves to its earliest position.
            // When the default is null, DefaultAction still yields null.
            for (int i = 0; i < availableActions.Count; i++)
            {
                if (Equals(availableActions[i], defaultAction))
                {
                    this.defaultAction = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Field initializers run before every constructor body, so this is the local time of
        /// construction, for the internal constructor too.
        /// </summary>
        private readonly DateTime created = DateTime.Now;

        /// <summary>
        /// Gets the timestamp the message has been created
        /// </summary>
        /// <value>
        /// The timestamp the message has been created
        /// </value>
        public DateTime Created
        {
            get { return created; }
        }

        private readonly object[] arguments;

        /// <summary>
        /// Gets the message arguments. The arguments are passed as additional parameters to the localized message.
        /// </summary>
        /// <value>The arguments as an array of objects.</value>
        public System.Collections.Generic.IEnumerable<object> Arguments
        {
            get { return arguments; }
        }

        /// <summary>
        /// Gets the localization key of the message. This key is used to find the localized text for the current culture.
        /// </summary>
        /// <value>The localization key as a string.</value>
        public string LocalizationKey
        {
            get { return localizationKey; }
        }

        /// <summary>
        /// Gets the message severity.
        /// </summary>
        /// <value>The severity.</value>
        public SystemMessageSeverity MessageSeverity
        {
            get { return severity; }
        }

        private readonly SystemMessageSeverity severity;

        /// <summary>
        /// Gets the error code associated with this message.
        /// </summary>
        /// <value>The error code.</value>
        public PalError ErrorCode
        {
            get { return errorCode; }
        }

        private readonly PalError errorCode;

        /// <summary>
        /// Gets the type of the message.
        /// </summary>
        /// <value>The type.</value>
        public SystemMessageDisplayMode DisplayMode
        {
            get { return displayMode; }
        }

        private readonly SystemMessageDisplayMode displayMode;

        private readonly string id;

        /// <summary>
        /// Gets the unique identifier for this message.
        /// </summary>
        public string Id
        {
            get { return id; }
        }

        private readonly System.Collections.Generic.List<MessageAction> availableActions = new System.Collections.Generic.List<MessageAction>();

        /// <summary>
        /// Gets the actions triggered by this message.
        /// </summary>
        /// <value>The triggered actions.</value>
        public System.Collections.Generic.IEnumerable<MessageAction> AvailableActions
        {
            get { return availableActions; }
        }

        /// <summary>
        /// Gets the action to trigger by default when executing it.
        /// </summary>
        /// <value>The default action, or <c>null</c> if there is none.</value>
        public MessageAction DefaultAction
        {
            // A negative index stands for "no default action".
            get { return defaultAction < 0 ? null : availableActions[defaultAction]; }
        }

        /// <summary>
        /// Gets the action at a given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The action at the given index.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">If the index is negative or not smaller than the number of available actions</exception>
        public MessageAction GetAction(int index)
        {
            if (index < 0 || index >= availableActions.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return availableActions[index];
        }

        /// <summary>
        /// Gets the text of the localization key formatted with the arguments, or else the key as plain text.
        /// </summary>
        public string GetLocalizedMessage()
        {
            return ModelTranslations.FormatMessage(localizationKey, arguments ?? new object[0]) ?? localizationKey;
        }

        /// <summary>
        /// This method is reserved and should not be used.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The XmlWriter stream to which the object is serialized.</param>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // XmlWriter requires all attributes before any child element, so these attribute
            // writes must stay ahead of the Arguments and Actions elements.
            writer.WriteStartAttribute("localizationKey");
            writer.WriteValue(localizationKey);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("id");
            writer.WriteValue(id);
            writer.WriteEndAttribute();

            // This is the position of the matching Action element below, or -1 when there is none.
            writer.WriteStartAttribute("defaultAction");
            writer.WriteValue(defaultAction);
            writer.WriteEndAttribute();

            // The attribute is named messageType but holds the name of the severity enum value.
            writer.WriteStartAttribute("messageType");
            writer.WriteValue(MessageSeverity.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("displayMode");
            writer.WriteValue(DisplayMode.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("errorCode");
            writer.WriteValue(ErrorCode.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartElement("Arguments");

            if (arguments != null)
            {
                foreach (object arg in arguments)
                {
                    // GetType cannot be called on null, so a null argument is written with string
                    // as its type.
                    ParameterValueXmlSerializer.WriteXml(writer, arg != null ? arg.GetType() : typeof(string), arg);
                }
            }
            writer.WriteEndElement();


            writer.WriteStartElement("Actions");
            int actionIdx = 0;
            foreach (MessageAction action in availableActions)
            {
                writer.WriteStartElement("Action");

                // The index follows list order and is the value the defaultAction attribute refers
                // to.
                writer.WriteStartAttribute("index");
                writer.WriteValue(actionIdx++);
                writer.WriteEndAttribute();

                writer.WriteStartAttribute("action");
                writer.WriteValue(action.Action);
                writer.WriteEndAttribute();

                writer.WriteStartAttribute("localizedAction");
                writer.WriteValue(action.LocalizedAction);
                writer.WriteEndAttribute();

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("[SystemMessage: ");
            sb.Append("message='");
            sb.Append(LocalizationKey);
            // Only the localization key appears here; id, severity and arguments are left out.
            sb.Append("']");
            return sb.ToString();
        }

        /// <summary>
        /// This method is reserved and should not be used. When implementing the IXmlSerializable interface, you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom schema is required, apply the <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute" /> to the class.
        /// </summary>
        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the XML schema for the specified schemaSet
        /// </summary>
        /// <param name="schemaSet">The schema set.</param>
        /// <returns></returns>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            // The base schema is added only when its namespace is not yet in the set, so calls for
            // several types do not add it twice.
            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            // XmlSchemaProviderAttribute names this method. The returned name binds the class to
            // the SystemMessageType complex type of the API namespace.
            return new XmlQualifiedName("SystemMessageType", "http://telbezo.ch/pal3/api/v1/");
        }
    }
}
