/*
 * Flattens SystemSettings and its nested NetworkSettings into a single XML type. The five IP
 * addresses are held as text, converted by the Text and Address helpers, and null or empty values
 * map to null in both directions. FromSettings accepts settings without a Network by reading the
 * values of a fresh NetworkSettings. ToSettings always creates a Network, so a missing one comes
 * back filled with those same values. MacAddress is already a string and passes through unchanged.
 */
using System.Net;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The settings of the machine on the wire (addresses as text).
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class SystemSettingsType
    {
        /// <summary>
        /// These properties have no XmlAttribute, so XmlSerializer writes them as child elements
        /// named after each property, unlike the attribute-based wire types.
        /// </summary>
        public string DeviceName { get; set; }
        public string Culture { get; set; }
        public string UICulture { get; set; }
        public string TimeZone { get; set; }
        public bool AutoDst { get; set; }
        public bool UseDHCP { get; set; }
        public string IPAddress { get; set; }
        public string SubnetMask { get; set; }
        public string DefaultGateway { get; set; }
        public bool UseDynamicNameservers { get; set; }
        public string NameServer1 { get; set; }
        public string NameServer2 { get; set; }
        public string MacAddress { get; set; }

        /// <summary>
        /// Creates the wire form of settings; null for null.
        /// </summary>
        public static SystemSettingsType FromSettings(SystemSettings settings)
        {
            if (settings == null)
            {
                return null;
            }
            // A null Network is read as a new NetworkSettings, so the network fields take its
            // constructed values instead of causing a null dereference.
            var network = settings.Network ?? new NetworkSettings();
            return new SystemSettingsType
            {
                DeviceName = settings.DeviceName,
                Culture = settings.Culture,
                UICulture = settings.UICulture,
                TimeZone = settings.TimeZone,
                AutoDst = settings.AutoDst,
                UseDHCP = network.UseDHCP,
                IPAddress = Text(network.IPAddress),
                SubnetMask = Text(network.SubnetMask),
                DefaultGateway = Text(network.DefaultGateway),
                UseDynamicNameservers = network.UseDynamicNameservers,
                NameServer1 = Text(network.NameServer1),
                NameServer2 = Text(network.NameServer2),
                MacAddress = network.MacAddress,
            };
        }

        /// <summary>
        /// Creates the settings of this wire form.
        /// </summary>
        public SystemSettings ToSettings()
        {
            // Network is always created here, even when every network field on the wire was empty.
            return new SystemSettings
            {
                DeviceName = DeviceName,
                Culture = Culture,
                UICulture = UICulture,
                TimeZone = TimeZone,
                AutoDst = AutoDst,
                Network = new NetworkSettings
                {
                    UseDHCP = UseDHCP,
                    IPAddress = Address(IPAddress),
                    SubnetMask = Address(SubnetMask),
                    DefaultGateway = Address(DefaultGateway),
                    UseDynamicNameservers = UseDynamicNameservers,
                    NameServer1 = Address(NameServer1),
                    NameServer2 = Address(NameServer2),
                    MacAddress = MacAddress,
                },
            };
        }

        private static string Text(System.Net.IPAddress address)
        {
            // A null address gives null text; otherwise the output is the standard IPv4 dotted
            // form or IPv6 text from IPAddress.ToString.
            return address != null ? address.ToString() : null;
        }

        private static System.Net.IPAddress Address(string text)
        {
            // Null or empty text gives null. Any other text goes to IPAddress.Parse, which throws
            // on malformed input, so ToSettings fails on a bad address rather than dropping it.
            return string.IsNullOrEmpty(text) ? null : System.Net.IPAddress.Parse(text);
        }
    }
}
