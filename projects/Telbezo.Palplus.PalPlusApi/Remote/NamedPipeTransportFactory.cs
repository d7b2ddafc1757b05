using System;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The transport of <see cref="TransportProtocol.NamedPipe"/>: WCF over a named pipe on the local machine, with
	/// the services at net.pipe://localhost/PalPlus/port/ServiceName. It does not work under Mono, whose WCF client
	/// lacks the session channel of named pipes; choosing it there fails at once.
	/// </summary>
	public class NamedPipeTransportFactory : ITransportFactory
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NamedPipeTransportFactory"/> class.
		/// </summary>
		/// <exception cref="PlatformNotSupportedException">The program runs under Mono.</exception>
		public NamedPipeTransportFactory()
		{
			if (Type.GetType("Mono.Runtime") != null)
			{
				throw new PlatformNotSupportedException("The named pipe transport (TransportProtocol.NamedPipe) does not work under Mono: "
					+ "its WCF client does not support the session channel of named pipes. Use TransportProtocol.Http or TransportProtocol.Tcp.");
			}
		}

		public Binding CreateBinding()
		{
			var binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None)
			{
				MaxReceivedMessageSize = int.MaxValue,
				MaxBufferSize = int.MaxValue,
				MaxBufferPoolSize = int.MaxValue,
				SendTimeout = TimeSpan.FromMinutes(10),
				ReceiveTimeout = TimeSpan.FromMinutes(10),
			};
			TcpTransportFactory.SetQuotas(binding.ReaderQuotas);
			return binding;
		}

		public Uri GetEndpointUri(string host, int port, string serviceName)
		{
			return new Uri(string.Format(CultureInfo.InvariantCulture, "net.pipe://localhost/PalPlus/{0}/{1}", port, serviceName));
		}
	}
}
