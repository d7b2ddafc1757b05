using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The answer of the machine whether a client may connect with a role.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class ClientCheckType
    {
        [XmlAttribute("result")]
        public ClientCheckResult Result { get; set; }

        [XmlAttribute("information")]
        public string Information { get; set; }
    }
}
