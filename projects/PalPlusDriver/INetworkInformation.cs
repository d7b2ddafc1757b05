/*
 * Exposes read-only network settings of the connected robot: addressing, gateway, name servers and
 * hardware address.
 */
namespace Telbezo.Palplus.Integration.Driver
{
    public interface INetworkInformation
    {
        bool UseDHCP { get; }

        string IPAddress { get; }

        string SubnetMask { get; }

        string DefaultGateway { get; }

        string NameServer1 { get; }

        string NameServer2 { get; }

        bool UseDynamicNameservers { get; }

        string MacAddress { get; }
    }
}
