using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// What the machine tells a client that opened a session: its protocol information (see
    /// <see cref="ProtocolInformationWrapper"/>) and where its event channel is.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class ClientSessionType
    {
        /// <summary>
        /// The protocol information of the machine (version, feature code, ...).
        /// </summary>
        [XmlArrayItem("Information")]
        public string[] ProtocolInformation { get; set; }

        /// <summary>
        /// The port of the event channel (net.tcp) on the host of the machine.
        /// </summary>
        [XmlAttribute("eventPort")]
        public int EventPort { get; set; }

        /// <summary>
        /// The path of the event channel, for example "PalPlusMachineEvents".
        /// </summary>
        [XmlAttribute("eventPath")]
        public string EventPath { get; set; }
    }
}
