#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Base.Messaging
{
    /// <summary>
    /// Represent one system alarm.
    /// Takes the whole message as input, can be serialized to Xml.
    /// </summary>
    public interface ISystemMessage : IXmlSerializable
    {        
        /// <summary>
        /// Returns date and time when message was created
        /// </summary>
        DateTime Created { get; }

        /// <summary>
        /// Returns message arguments
        /// </summary>
        IEnumerable<object> Arguments { get; }
        /// <summary>
        /// Localization key of the message
        /// </summary>
        string LocalizationKey { get; }
        /// <summary>
        /// Alarm severity
        /// </summary>
        SystemMessageSeverity MessageSeverity { get; }
        /// <summary>
        /// Alarm error code
        /// </summary>
        PalError ErrorCode { get; }
        /// <summary>
        /// Display Mode queued or immediate
        /// </summary>
        SystemMessageDisplayMode DisplayMode { get; }

        /// <summary>
        /// Alarm id
        /// </summary>
        string Id { get; }

        /// <summary>
        /// A list of all possible response actions to this message
        /// </summary>
        IEnumerable<MessageAction> AvailableActions { get; }

        /// <summary>
        /// Get a message action by id index
        /// </summary>
        MessageAction GetAction(int index);

        /// <summary>
        /// Default action of the message
        /// </summary>
        MessageAction DefaultAction{ get;}        

        /// <summary>
        /// Gets the text of the localization key formatted with the arguments, or else the plain text
        /// </summary>
        string GetLocalizedMessage();
        
    }

    #region Message definitions

    /// <summary>
    /// Display mode of a message
    /// </summary>
    public enum SystemMessageDisplayMode
    {
        /// <summary>
        /// All messages with this mode are displayed immediately
        /// </summary>
        Immediate,
        /// <summary>
        /// All messages with this mode are displayed one by one in order.
        /// </summary>
        Queued,
        /// <summary>
        /// Synonym of <see cref="Immediate"/>: the message interrupts the user.
        /// </summary>
        Interrupting = Immediate
    }

    /// <summary>
    /// The priority of a message
    /// </summary>
    public enum SystemMessageSeverity
    {
        /// <summary>
        /// Highest level, should stop any system-wide activity.
        /// </summary>
        Error,
        /// <summary>
        /// Should request immediate action, but no necessairly stopping all system functions
        /// </summary>
        Warning,
        /// <summary>
        /// One time action is requred
        /// </summary>
        Info,
        /// <summary>
        /// One time user confirmation required
        /// </summary>
        ActivityConfirmation,
        /// <summary>
        /// A fatal error: the system cannot continue.
        /// </summary>
        Fatal,
        /// <summary>
        /// Synonym of <see cref="Info"/>.
        /// </summary>
        Information = Info,
        /// <summary>
        /// Synonym of <see cref="ActivityConfirmation"/>: a notification the user confirms.
        /// </summary>
        Notification = ActivityConfirmation
    }
    #endregion
}
