using System;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Creates the <see cref="ITransportFactory"/> of a <see cref="TransportProtocol"/>.
	/// </summary>
	public static class TransportFactories
	{
		/// <summary>
		/// Creates the transport factory of the protocol.
		/// </summary>
		/// <exception cref="PlatformNotSupportedException">The transport does not work on this platform
		/// (<see cref="TransportProtocol.NamedPipe"/> under Mono).</exception>
		/// <exception cref="ArgumentOutOfRangeException">The protocol is not known.</exception>
		public static ITransportFactory Create(TransportProtocol protocol)
		{
			switch (protocol)
			{
				case TransportProtocol.Http:
					return new HttpTransportFactory();
				case TransportProtocol.Tcp:
					return new TcpTransportFactory();
				case TransportProtocol.NamedPipe:
					return new NamedPipeTransportFactory();
				default:
					throw new ArgumentOutOfRangeException("protocol", protocol, "Unknown transport protocol.");
			}
		}
	}
}
