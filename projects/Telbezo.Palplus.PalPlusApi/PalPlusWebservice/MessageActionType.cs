using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// An action the user can answer a system message with, on the wire.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class MessageActionType
    {
        [XmlAttribute("action")]
        public string Action { get; set; }

        [XmlAttribute("localizedAction")]
        public string LocalizedAction { get; set; }
    }
}
