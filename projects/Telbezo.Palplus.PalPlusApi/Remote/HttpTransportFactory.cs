using System;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The transport of <see cref="TransportProtocol.Http"/> (also <see cref="TransportProtocol.Wcf"/>): SOAP 1.1
	/// over HTTP (basic profile), with the services at http://host:port/ServiceName.
	/// </summary>
	public class HttpTransportFactory : ITransportFactory
	{
		/// <summary>
		/// Creates a basic HTTP binding for large messages (machine configurations, backups).
		/// </summary>
		public Binding CreateBinding()
		{
			var binding = new BasicHttpBinding(BasicHttpSecurityMode.None)
			{
				MaxReceivedMessageSize = int.MaxValue,
				MaxBufferSize = int.MaxValue,
				MaxBufferPoolSize = int.MaxValue,
				OpenTimeout = TimeSpan.FromSeconds(30),
				SendTimeout = TimeSpan.FromMinutes(10),
				ReceiveTimeout = TimeSpan.FromMinutes(10),
			};
			TcpTransportFactory.SetQuotas(binding.ReaderQuotas);
			return binding;
		}

		public Uri GetEndpointUri(string host, int port, string serviceName)
		{
			return new Uri(string.Format(CultureInfo.InvariantCulture, "http://{0}:{1}/{2}", host, port, serviceName));
		}
	}
}
