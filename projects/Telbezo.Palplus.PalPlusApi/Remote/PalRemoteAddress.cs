using System;
using System.Globalization;
using System.Runtime.Serialization;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The network address of a robot's remote services: host, port and transport. Its text form is
	/// "host:port:transport" (for example "127.0.0.1:64000:Http"); the port may be "Auto" for
	/// <see cref="DefaultPort"/>.
	/// </summary>
	[DataContract(Namespace = XmlSerialization.PalPlusDataContractNamespaceURI)]
	public class PalRemoteAddress
	{
		/// <summary>
		/// The port on which a robot serves its remote services.
		/// </summary>
		public const int DefaultPort = 64000;

		private const string AutoPort = "Auto";

		/// <summary>
		/// Initializes a new instance of the <see cref="PalRemoteAddress"/> class for the local machine,
		/// the default port and HTTP.
		/// </summary>
		public PalRemoteAddress()
		{
			Host = "localhost";
			Port = DefaultPort;
			TransportProtocol = TransportProtocol.Http;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PalRemoteAddress"/> class from a service URI
		/// ("http://host:port/...", "net.tcp://host:port/..." or "net.pipe://host/...").
		/// </summary>
		/// <param name="uri">The URI.</param>
		/// <exception cref="ArgumentNullException"><paramref name="uri"/> is null.</exception>
		/// <exception cref="ArgumentException">The URI is relative or its scheme names no transport.</exception>
		public PalRemoteAddress(Uri uri)
		{
			if (uri == null)
			{
				throw new ArgumentNullException("uri");
			}

			TransportProtocol transport;
			if (!uri.IsAbsoluteUri || !TryGetTransport(uri.Scheme, out transport))
			{
				throw new ArgumentException(string.Format("'{0}' is not the address of a remote service.", uri), "uri");
			}

			Host = uri.Host;
			Port = uri.IsDefaultPort || uri.Port < 0 ? DefaultPort : uri.Port;
			TransportProtocol = transport;
		}

		/// <summary>
		/// Gets or sets the host name or IP address.
		/// </summary>
		[DataMember]
		public string Host { get; set; }

		/// <summary>
		/// Gets or sets the port.
		/// </summary>
		[DataMember]
		public int Port { get; set; }

		/// <summary>
		/// Gets or sets the transport.
		/// </summary>
		[DataMember]
		public TransportProtocol TransportProtocol { get; set; }

		/// <summary>
		/// Parses an address given as "host:port:transport" or as a service URI.
		/// </summary>
		/// <param name="text">The text to parse.</param>
		/// <param name="address">The address; null if the text is no address.</param>
		/// <returns>true if the text is an address.</returns>
		public static bool TryParse(string text, out PalRemoteAddress address)
		{
			address = null;
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}

			Uri uri;
			TransportProtocol transport;
			if (text.Contains("://") && Uri.TryCreate(text, UriKind.Absolute, out uri))
			{
				if (!TryGetTransport(uri.Scheme, out transport))
				{
					return false;
				}
				address = new PalRemoteAddress(uri);
				return true;
			}

			string[] parts = text.Split(':');
			int port;
			if (parts.Length != 3 || parts[0].Trim().Length == 0 || !TryParsePort(parts[1].Trim(), out port) || !TryParseTransport(parts[2].Trim(), out transport))
			{
				return false;
			}

			address = new PalRemoteAddress { Host = parts[0].Trim(), Port = port, TransportProtocol = transport };
			return true;
		}

		/// <summary>
		/// Parses the address from the command line: the first argument that is an address.
		/// </summary>
		/// <param name="args">The command-line arguments.</param>
		/// <param name="address">The address; null if no argument is an address.</param>
		/// <returns>true if an argument is an address.</returns>
		public static bool TryParse(string[] args, out PalRemoteAddress address)
		{
			address = null;
			if (args == null)
			{
				return false;
			}

			foreach (string arg in args)
			{
				if (TryParse(arg, out address))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the base URI of the remote services at this address.
		/// </summary>
		/// <returns>For example "http://127.0.0.1:64000/" or "net.tcp://127.0.0.1:64000/".</returns>
		public Uri ToUri()
		{
			string scheme;
			switch (TransportProtocol)
			{
				case TransportProtocol.Tcp:
					scheme = "net.tcp";
					break;
				case TransportProtocol.NamedPipe:
					scheme = "net.pipe";
					break;
				default:
					scheme = Uri.UriSchemeHttp;
					break;
			}
			return new UriBuilder(scheme, Host, Port).Uri;
		}

		/// <summary>
		/// Returns the text form "host:port:transport", which <see cref="TryParse(string, out PalRemoteAddress)"/> reads back.
		/// </summary>
		/// <returns>The text form of the address.</returns>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}", Host, Port, TransportProtocol);
		}

		private static bool TryParsePort(string text, out int port)
		{
			if (string.Equals(text, AutoPort, StringComparison.OrdinalIgnoreCase))
			{
				port = DefaultPort;
				return true;
			}
			return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out port) && port > 0 && port <= ushort.MaxValue;
		}

		private static bool TryParseTransport(string text, out TransportProtocol transport)
		{
			transport = TransportProtocol.Http;
			// Only names are accepted; Enum.Parse would also take numbers.
			foreach (string name in Enum.GetNames(typeof(TransportProtocol)))
			{
				if (string.Equals(name, text, StringComparison.OrdinalIgnoreCase))
				{
					transport = (TransportProtocol)Enum.Parse(typeof(TransportProtocol), name);
					return true;
				}
			}
			return false;
		}

		private static bool TryGetTransport(string scheme, out TransportProtocol transport)
		{
			switch (scheme.ToLowerInvariant())
			{
				case "http":
				case "https":
					transport = TransportProtocol.Http;
					return true;
				case "net.tcp":
					transport = TransportProtocol.Tcp;
					return true;
				case "net.pipe":
					transport = TransportProtocol.NamedPipe;
					return true;
				default:
					transport = TransportProtocol.Http;
					return false;
			}
		}
	}
}
