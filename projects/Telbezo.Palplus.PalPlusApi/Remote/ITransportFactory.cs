using System;
using System.ServiceModel.Channels;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Creates the binding and the endpoint addresses of one transport, so that a client opens its
	/// service proxies the same way as the remote service it belongs to.
	/// </summary>
	public interface ITransportFactory
	{
		/// <summary>
		/// Creates the binding of the transport.
		/// </summary>
		/// <returns>A new binding.</returns>
		Binding CreateBinding();

		/// <summary>
		/// Gets the address of a service at the given host and port.
		/// </summary>
		/// <param name="host">The host name or IP address.</param>
		/// <param name="port">The port.</param>
		/// <param name="serviceName">The name of the service, for example "PalPlusSchedulerWebservice".</param>
		/// <returns>The endpoint address.</returns>
		Uri GetEndpointUri(string host, int port, string serviceName);
	}
}
