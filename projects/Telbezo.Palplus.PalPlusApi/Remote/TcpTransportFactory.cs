using System;
using System.Globalization;
using System.ServiceModel.Channels;
using System.Xml;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The transport of <see cref="TransportProtocol.Tcp"/>: SOAP over net.tcp with text encoding (binary encoding
	/// fails with concurrent clients under Mono), with the services at net.tcp://host:port/ServiceName. The event
	/// channel of the machine uses the duplex form of this binding (<see cref="CreateDuplexBinding"/>).
	/// </summary>
	public class TcpTransportFactory : ITransportFactory
	{
		/// <summary>
		/// Creates the net.tcp binding with text encoding.
		/// </summary>
		public Binding CreateBinding()
		{
			var encoding = new TextMessageEncodingBindingElement();
			SetQuotas(encoding.ReaderQuotas);
			var transport = new TcpTransportBindingElement
			{
				MaxReceivedMessageSize = int.MaxValue,
				MaxBufferSize = int.MaxValue,
				MaxBufferPoolSize = int.MaxValue,
			};
			return new CustomBinding(encoding, transport)
			{
				OpenTimeout = TimeSpan.FromSeconds(30),
				SendTimeout = TimeSpan.FromMinutes(10),
				ReceiveTimeout = TimeSpan.FromMinutes(10),
			};
		}

		/// <summary>
		/// Creates the binding of the event channel: net.tcp with text encoding, a session that does not time
		/// out while idle, and sends that time out soon (a lost machine is noticed by its keep-alive calls).
		/// </summary>
		public static Binding CreateDuplexBinding()
		{
			var binding = new TcpTransportFactory().CreateBinding();
			binding.ReceiveTimeout = TimeSpan.MaxValue;
			binding.SendTimeout = TimeSpan.FromSeconds(10);
			return binding;
		}

		public Uri GetEndpointUri(string host, int port, string serviceName)
		{
			// Each net.tcp endpoint needs its own port: the scheduler's web service listens on the port after the
			// machine web service's.
			if (serviceName == "PalPlusSchedulerWebservice")
			{
				port++;
			}
			return new Uri(string.Format(CultureInfo.InvariantCulture, "net.tcp://{0}:{1}/{2}", host, port, serviceName));
		}

		/// <summary>
		/// Sets the reader quotas for large and deep messages (configurations, object trees).
		/// </summary>
		internal static void SetQuotas(XmlDictionaryReaderQuotas quotas)
		{
			quotas.MaxArrayLength = int.MaxValue;
			quotas.MaxStringContentLength = int.MaxValue;
			quotas.MaxBytesPerRead = int.MaxValue;
			quotas.MaxNameTableCharCount = int.MaxValue;
			quotas.MaxDepth = 256;
		}
	}
}
