using System;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The factories of the services of a robot reached over the network.
	/// </summary>
	public static partial class PalPlusMachineServiceFactory
	{
		/// <summary>
		/// Creates the services of a robot reached over the network, for a new client id and with configuration
		/// mirroring. Connect them with <see cref="IMachineRemoteService.Connect"/>.
		/// </summary>
		/// <param name="protocol">The transport to the robot.</param>
		/// <exception cref="PlatformNotSupportedException">The transport does not work on this platform (named pipes
		/// under Mono).</exception>
		public static IServiceFactory CreateRemote(TransportProtocol protocol)
		{
			return CreateRemote(protocol, Guid.NewGuid());
		}

		/// <summary>
		/// Creates the services of a robot reached over the network, with configuration mirroring.
		/// </summary>
		/// <param name="protocol">The transport to the robot.</param>
		/// <param name="clientId">The id of the client (locks and sessions on the robot belong to it).</param>
		/// <exception cref="PlatformNotSupportedException">The transport does not work on this platform.</exception>
		public static IServiceFactory CreateRemote(TransportProtocol protocol, Guid clientId)
		{
			return CreateRemote(protocol, clientId, new RemoteSettings());
		}

		/// <summary>
		/// Creates the services of a robot reached over the network.
		/// </summary>
		/// <param name="protocol">The transport to the robot.</param>
		/// <param name="clientId">The id of the client (locks and sessions on the robot belong to it).</param>
		/// <param name="settings">The settings (configuration mirroring).</param>
		/// <exception cref="PlatformNotSupportedException">The transport does not work on this platform.</exception>
		public static IServiceFactory CreateRemote(TransportProtocol protocol, Guid clientId, RemoteSettings settings)
		{
			return RemoteMachineServiceFactory.Create(protocol, clientId, settings);
		}
	}
}
