using System.Net;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The network settings of a machine.
	/// </summary>
	public class NetworkSettings
	{
		/// <summary>
		/// True to get the address from a DHCP server; the address settings are then ignored.
		/// </summary>
		public bool UseDHCP { get; set; }

		public IPAddress IPAddress { get; set; }

		public IPAddress SubnetMask { get; set; }

		public IPAddress DefaultGateway { get; set; }

		/// <summary>
		/// True to get the name servers from the DHCP server.
		/// </summary>
		public bool UseDynamicNameservers { get; set; }

		public IPAddress NameServer1 { get; set; }

		public IPAddress NameServer2 { get; set; }

		/// <summary>
		/// The hardware address of the network adapter (read only on the machine).
		/// </summary>
		public string MacAddress { get; set; }
	}
}
