using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// A time zone the machine supports, on the wire: the id stored in the settings and the display text.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class TimeZoneType
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("displayName")]
        public string DisplayName { get; set; }
    }
}
