/*
 * Carries a device's network settings (address, subnet mask, gateway, MAC address and two DNS
 * servers, plus the DHCP and dynamic DNS switches) as plain properties that only this assembly can
 * set. The System.ComponentModel attributes give each property a category, a display name and
 * sometimes a description, which a property grid or similar designer reads to group and label
 * them.
 */
using Telbezo.Palplus.Integration.Driver;
using System.ComponentModel;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Configuration
{
    /// <summary>
    /// Outside the assembly the object is read-only, because every setter is internal.
    /// </summary>
    internal class NetworkInformation : INetworkInformation
    {
        [Category("Address")]
        [DisplayName("Use DHCP")]
        [Description("Obtain an IP address automatically.")]
        public bool UseDHCP { get; internal set; }

        [Category("Address")]
        [DisplayName("IP Address")]
        public string IPAddress { get; internal set; }

        [Category("Address")]
        [DisplayName("Subnet Mask")]
        public string SubnetMask { get; internal set; }

        [Category("Address")]
        [DisplayName("Default Gateway")]
        public string DefaultGateway { get; internal set; }

        [Category("Address")]
        [DisplayName("MAC address")]
        [Description("Media Access Control address")]
        public string MacAddress { get; internal set; }

        [Category("Dynamic Name Server")]
        [DisplayName("Preferred DNS Server")]
        public string NameServer1 { get; internal set; }

        [Category("Dynamic Name Server")]
        [DisplayName("Alternate DNS Server")]
        public string NameServer2 { get; internal set; }

        [Category("Dynamic Name Server")]
        [DisplayName("Use dynamic Nameserver")]
        [Description("Obtain DNS Server address automatically")]
        public bool UseDynamicNameservers { get; internal set; }
    }
}
