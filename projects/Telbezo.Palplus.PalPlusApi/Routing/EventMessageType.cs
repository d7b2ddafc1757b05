using System;
using System.Xml;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
    /// <summary>
    /// An event of the machine, sent to a client over its event channel (<see cref="PalPlusMachineEventsCallback"/>);
    /// <see cref="Kind"/> says which of the other members are set. The consumers registered with
    /// IMachineRemoteService.RegisterEventConsumer get it as the message of a named event.
    /// </summary>
    [XmlType(Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public class EventMessageType
    {
        /// <summary>A machine object was created, modified or deleted: MachineObject, ChangedType, Parent.</summary>
        public const string MachineObjectChangedKind = "MachineObjectChanged";

        /// <summary>The operation mode or state changed: StateDescription.</summary>
        public const string OperationModeChangedKind = "OperationModeChanged";

        /// <summary>The system alarms changed.</summary>
        public const string SystemAlarmsChangedKind = "SystemAlarmsChanged";

        /// <summary>A status message: StatusMessage.</summary>
        public const string StatusMessageKind = "StatusMessage";

        /// <summary>A notification: Notification.</summary>
        public const string NotificationKind = "Notification";

        /// <summary>A data logging packet of a subscription: SubscriptionId, Packet.</summary>
        public const string DataLoggingKind = "DataLogging";

        /// <summary>Activities started by the client ended: ActivitiesResult.</summary>
        public const string ActivitiesCompletedKind = "ActivitiesCompleted";

        /// <summary>A named event (e.g. of the scheduler): Name, ArgsType, Args.</summary>
        public const string NamedKind = "Named";

        /// <summary>
        /// The number of the event; the events of a channel are numbered from 1 in the order they happened.
        /// </summary>
        [XmlAttribute("sequence")]
        public long Sequence { get; set; }

        [XmlAttribute("kind")]
        public string Kind { get; set; }

        public MachineObjectType MachineObject { get; set; }

        /// <summary>
        /// The MachineObjectChangedType.
        /// </summary>
        public int ChangedType { get; set; }

        public ReferenceType Parent { get; set; }

        public StateDescriptionType StateDescription { get; set; }

        public StatusMessageType StatusMessage { get; set; }

        /// <summary>
        /// The Notification.
        /// </summary>
        public int Notification { get; set; }

        public int SubscriptionId { get; set; }

        /// <summary>
        /// The binary data logging packet (see DataLoggingPacketHelper).
        /// </summary>
        public byte[] Packet { get; set; }

        public ActivitiesResultType ActivitiesResult { get; set; }

        /// <summary>
        /// The name of a named event.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The assembly-qualified name of the type of <see cref="Args"/>.
        /// </summary>
        public string ArgsType { get; set; }

        /// <summary>
        /// The arguments of a named event, as written by the XmlSerializer of their type.
        /// </summary>
        public XmlElement Args { get; set; }
    }
}
