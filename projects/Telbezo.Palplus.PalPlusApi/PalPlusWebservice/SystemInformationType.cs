/*
 * Carries a machine's name, serial number, product, version and edition strings as XML attributes,
 * and implements ISystemInformation itself, so a received wire object can be used wherever that
 * interface is expected. The two versions travel as text in SoftwareVersionText and
 * ProtocolVersionText. The XmlIgnore properties SoftwareVersion and ProtocolVersion parse that
 * text on every read, while FromSystemInformation formats Version objects back into text.
 */
using System;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The identity and versions of the machine on the wire.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class SystemInformationType : ISystemInformation
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("serialNumber")]
        public string SerialNumber { get; set; }

        [XmlAttribute("productId")]
        public string ProductId { get; set; }

        [XmlAttribute("productVersion")]
        public string ProductVersion { get; set; }

        /// <summary>
        /// Held as a string because an XML attribute needs a simple type, and System.Version is not
        /// one.
        /// </summary>
        [XmlAttribute("softwareVersion")]
        public string SoftwareVersionText { get; set; }

        [XmlAttribute("protocolVersion")]
        public string ProtocolVersionText { get; set; }

        [XmlAttribute("changeSet")]
        public string ChangeSet { get; set; }

        [XmlAttribute("edition")]
        public string Edition { get; set; }

        [XmlAttribute("encryption")]
        public string Encryption { get; set; }

        [XmlIgnore]
        public Version SoftwareVersion
        {
            get { return string.IsNullOrEmpty(SoftwareVersionText) ? null : new Version(SoftwareVersionText); }
        }

        [XmlIgnore]
        public Version ProtocolVersion
        {
            get { return string.IsNullOrEmpty(ProtocolVersionText) ? null : new Version(ProtocolVersionText); }
        }

        /// <summary>
        /// Creates the wire form of system information; null for null.
        /// </summary>
        public static SystemInformationType FromSystemInformation(ISystemInformation information)
        {
            // Null gives null. A null version becomes null text, which the getters turn back into
            // null. Version.ToString keeps the number of components, so a three-part "1.4.2" comes
            // back with three parts.
            return information == null ? null : new SystemInformationType
            {
                Name = information.Name,
                SerialNumber = information.SerialNumber,
                ProductId = information.ProductId,
                ProductVersion = information.ProductVersion,
                SoftwareVersionText = information.SoftwareVersion != null ? information.SoftwareVersion.ToString() : null,
                ProtocolVersionText = information.ProtocolVersion != null ? information.ProtocolVersion.ToString() : null,
                ChangeSet = information.ChangeSet,
                Edition = information.Edition,
                Encryption = information.Encryption,
            };
        }
    }
}
