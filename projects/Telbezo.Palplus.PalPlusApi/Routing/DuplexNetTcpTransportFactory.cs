using System;
using System.ServiceModel.Channels;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
	/// <summary>
	/// The transport of the endpoints a router serves: net.tcp with text encoding in the form of the robot's event
	/// channel (a session that does not time out while idle), which carries the request/reply machine service and
	/// the duplex event channel alike. Clients reach it as <see cref="TransportProtocol.Tcp"/>.
	/// </summary>
	public class DuplexNetTcpTransportFactory : ITransportFactory
	{
		public Binding CreateBinding()
		{
			return TcpTransportFactory.CreateDuplexBinding();
		}

		public Uri GetEndpointUri(string host, int port, string serviceName)
		{
			return new TcpTransportFactory().GetEndpointUri(host, port, serviceName);
		}
	}
}
