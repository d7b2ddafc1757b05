using System;
using System.IO;
using System.Net;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// The connection to an offline machine: connecting needs no network, it only changes the connection state. The
	/// connected endpoint has the host <see cref="IPAddress.None"/>, by which clients tell an offline machine from a
	/// remote one. A configuration given to PreConnect is read into the machine.
	/// </summary>
	internal sealed class OfflineMachineRemoteService : IMachineRemoteService, IConnectionContext
	{
		private readonly OfflineMachine machine;
		private readonly ProtocolFeaturesManager features = new ProtocolFeaturesManager();
		private readonly object stateLock = new object();
		private ConnectionState connectionState = ConnectionState.Disconnected;
		private Uri connectedEndpoint;

		internal OfflineMachineRemoteService(OfflineMachine machine)
		{
			if (machine == null)
			{
				throw new ArgumentNullException("machine");
			}
			this.machine = machine;
			features.SetByFeatureCode(ProtocolFeaturesManager.GetThisVersionFeatureCode());
		}

		public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

		public event EventHandler<ConnectionProgressEventArgs> ConnectionProgressUpdated;

		public bool IsConnected
		{
			get { return ConnectionState == ConnectionState.Connected; }
		}

		public ConnectionState ConnectionState
		{
			get { lock (stateLock) { return connectionState; } }
		}

		public ChannelState ChannelState
		{
			get { return ChannelState.Open; }
		}

		/// <summary>
		/// The endpoint of the offline machine while connected (host 255.255.255.255), null otherwise.
		/// </summary>
		public Uri ConnectedEndpoint
		{
			get { lock (stateLock) { return connectedEndpoint; } }
		}

		/// <summary>
		/// An offline machine is not reached through a transport.
		/// </summary>
		public ITransportFactory TransportFactory
		{
			get { return null; }
		}

		public IProtocolFeatures Features
		{
			get { return features; }
		}

		public bool AutoReconnect { get; set; }

		public IConnectionContext ConnectionContext
		{
			get { return this; }
		}

		/// <summary>
		/// Connects to the offline machine; the host and role are not needed. The features follow the product version
		/// of the loaded configuration.
		/// </summary>
		public void Connect(string host, int port, string role, string clientLabel)
		{
			SetState(ConnectionState.Connecting, null);
			OnProgress("Connecting", 0, 2);
			if (machine.IsLoaded && !string.IsNullOrEmpty(machine.ProductVersion))
			{
				features.SetByVersion(machine.ProductVersion);
			}
			OnProgress("Connected", 2, 2);
			SetState(ConnectionState.Connected, new UriBuilder("net.tcp", IPAddress.None.ToString(), port > 0 ? port : 0).Uri);
		}

		public void Disconnect()
		{
			SetState(ConnectionState.Disconnected, null);
		}

		/// <summary>
		/// An offline machine keeps no configurations cached per host.
		/// </summary>
		public bool PreConnect(string host)
		{
			return false;
		}

		public bool PreConnect(IPalPlusDataProvider configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}
			machine.Load(configuration.Read());
			return true;
		}

		public bool PreConnect(Stream configurationStream)
		{
			if (configurationStream == null)
			{
				throw new ArgumentNullException("configurationStream");
			}
			using (var provider = new GZipOfflineDataProvider(configurationStream))
			{
				return PreConnect(provider);
			}
		}

		public ClientCheckResult CheckAvailability(string host, int port, string role, out string information)
		{
			information = machine.IsLoaded ? machine.Name : "No configuration loaded.";
			return ClientCheckResult.NoError;
		}

		/// <summary>
		/// Registers a consumer of the events published on the offline machine.
		/// </summary>
		public void RegisterEventConsumer(string eventName, Action<object, object> consumer)
		{
			machine.AddEventConsumer(eventName, consumer);
		}

		/// <summary>
		/// Returns at once while connected; an offline machine has no connection to wait for.
		/// </summary>
		void IConnectionContext.CheckOrWait()
		{
			if (!IsConnected)
			{
				throw new PalInvalidOperationException("The offline machine is not connected.");
			}
		}

		private void SetState(ConnectionState state, Uri endpoint)
		{
			ConnectionState previous;
			lock (stateLock)
			{
				previous = connectionState;
				connectionState = state;
				connectedEndpoint = endpoint;
			}
			var handler = ConnectionStateChanged;
			if (handler != null && previous != state)
			{
				handler(this, new ConnectionStateEventArgs(state, previous));
			}
		}

		private void OnProgress(string statusText, int completed, int totalTasks)
		{
			var handler = ConnectionProgressUpdated;
			if (handler != null)
			{
				handler(this, new ConnectionProgressEventArgs(statusText, completed, totalTasks));
			}
		}
	}
}
