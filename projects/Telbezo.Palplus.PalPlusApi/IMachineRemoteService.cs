using System;
using System.IO;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The connection to a machine over the network.
	/// </summary>
	public interface IMachineRemoteService : IService
	{
		event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

		/// <summary>
		/// Reports the progress of connecting (reading the configuration of the machine).
		/// </summary>
		event EventHandler<ConnectionProgressEventArgs> ConnectionProgressUpdated;

		bool IsConnected { get; }

		ConnectionState ConnectionState { get; }

		/// <summary>
		/// The state of the communication channel.
		/// </summary>
		ChannelState ChannelState { get; }

		/// <summary>
		/// The address of the machine connected to.
		/// </summary>
		Uri ConnectedEndpoint { get; }

		/// <summary>
		/// Creates the bindings and endpoint addresses of the services of the machine.
		/// </summary>
		ITransportFactory TransportFactory { get; }

		/// <summary>
		/// The protocol features of the connection.
		/// </summary>
		IProtocolFeatures Features { get; }

		/// <summary>
		/// True to reconnect when the connection is lost.
		/// </summary>
		bool AutoReconnect { get; set; }

		IConnectionContext ConnectionContext { get; }

		/// <summary>
		/// Connects to a machine.
		/// </summary>
		/// <param name="host">The host name or address.</param>
		/// <param name="port">The port.</param>
		/// <param name="role">The role to connect with, null for the default role.</param>
		/// <param name="clientLabel">A name of this client for display on the machine.</param>
		void Connect(string host, int port, string role, string clientLabel);

		void Disconnect();

		/// <summary>
		/// Prepares the services with the configuration cached for the host, before connecting.
		/// </summary>
		/// <returns>False if there is no configuration for the host.</returns>
		bool PreConnect(string host);

		/// <summary>
		/// Prepares the services with the configuration of the provider, before connecting.
		/// </summary>
		bool PreConnect(IPalPlusDataProvider configuration);

		/// <summary>
		/// Prepares the services with a configuration (compressed offline data), before connecting.
		/// </summary>
		bool PreConnect(Stream configurationStream);

		/// <summary>
		/// Checks whether a machine accepts a connection with the role.
		/// </summary>
		/// <param name="host">The host name or address.</param>
		/// <param name="port">The port.</param>
		/// <param name="role">The role to connect with.</param>
		/// <param name="information">A text about the result.</param>
		ClientCheckResult CheckAvailability(string host, int port, string role, out string information);

		/// <summary>
		/// Registers a consumer of the events the machine sends.
		/// </summary>
		/// <param name="eventName">The name of the events to receive, empty for all events.</param>
		/// <param name="consumer">Receives the event message and its arguments.</param>
		void RegisterEventConsumer(string eventName, Action<object, object> consumer);
	}
}
