using System;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Threading;
using NLog;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The services of a robot reached over the network: one object that serves as the remote, data, control,
	/// execution, status and maintenance service of the factory that <c>PalPlusMachineServiceFactory.CreateRemote</c>
	/// returns. Requests go through the machine web service (<see cref="PalPlusMachineWebserviceSoap"/>); the events
	/// of the robot arrive through its event channel (<see cref="PalPlusMachineEventsSoap"/>).
	/// </summary>
	/// <remarks>
	/// Connection states: <see cref="Connect"/> goes from Disconnected straight to Connected (the services are ready
	/// when Connected is raised; the steps are reported by <see cref="ConnectionProgressUpdated"/>), and
	/// <see cref="Disconnect"/> back to Disconnected. A lost robot gives ConnectionLost; with
	/// <see cref="AutoReconnect"/> the service then goes through Reconnecting and Reinitializing back to Connected.
	/// </remarks>
	public partial class RemotePalPlusMachineService : RemoteServiceBase, IMachineRemoteService, IDisposable
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(RemotePalPlusMachineService).FullName);

		/// <summary>
		/// How long to wait between two attempts to reconnect.
		/// </summary>
		private static readonly TimeSpan reconnectInterval = TimeSpan.FromSeconds(5);

		/// <summary>
		/// How long <see cref="IConnectionContext.CheckOrWait"/> waits for a reconnection at most.
		/// </summary>
		private static readonly TimeSpan connectionWaitTimeout = TimeSpan.FromMinutes(2);

		private readonly TransportProtocol protocol;
		private readonly ITransportFactory transportFactory;
		private readonly Guid clientId;
		private readonly RemoteSettings settings;

		/// <summary>
		/// Serializes connecting, disconnecting and the handling of a lost connection.
		/// </summary>
		private readonly object connectLock = new object();
		private readonly object stateLock = new object();
		private readonly ManualResetEvent settledEvent = new ManualResetEvent(true);
		private readonly ConnectionContextImpl connectionContext;

		private PalPlusMachineWebserviceSoapClient proxy;
		private Uri connectedEndpoint;
		private ConnectionState connectionState = ConnectionState.Disconnected;
		private ChannelState channelState = ChannelState.Open;
		private ProtocolFeaturesManager features = new ProtocolFeaturesManager();
		private Guid connectionId;
		private string host;
		private int port;
		private string role;
		private string clientLabel;
		private bool autoReconnect;
		private bool sessionOpen;
		private Thread reconnectThread;
		private ManualResetEvent stopReconnecting;
		private bool disposed;

		/// <summary>
		/// Initializes a new instance of the <see cref="RemotePalPlusMachineService"/> class.
		/// </summary>
		/// <param name="protocol">The transport to the robot.</param>
		/// <param name="clientId">The id of this client (locks and sessions belong to it).</param>
		/// <param name="settings">The settings; null for the defaults.</param>
		/// <exception cref="PlatformNotSupportedException">The transport does not work on this platform.</exception>
		public RemotePalPlusMachineService(TransportProtocol protocol, Guid clientId, RemoteSettings settings)
		{
			this.protocol = protocol;
			this.clientId = clientId;
			this.settings = settings ?? new RemoteSettings();
			transportFactory = TransportFactories.Create(protocol);
			connectionContext = new ConnectionContextImpl(this);
		}

		#region IMachineRemoteService

		public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

		public event EventHandler<ConnectionProgressEventArgs> ConnectionProgressUpdated;

		public override bool IsConnected
		{
			get { return ConnectionState == ConnectionState.Connected; }
		}

		public ConnectionState ConnectionState
		{
			get
			{
				lock (stateLock)
				{
					return connectionState;
				}
			}
		}

		/// <summary>
		/// Open while the service can connect or is connected, Faulted while the connection is lost, Closed once
		/// the service is disposed.
		/// </summary>
		public ChannelState ChannelState
		{
			get { return channelState; }
		}

		public override Uri ConnectedEndpoint
		{
			get { return connectedEndpoint; }
		}

		public ITransportFactory TransportFactory
		{
			get { return transportFactory; }
		}

		/// <summary>
		/// The protocol features both this client and the robot support (negotiated when connecting).
		/// </summary>
		public IProtocolFeatures Features
		{
			get { return features; }
		}

		public bool AutoReconnect
		{
			get { return autoReconnect; }
			set
			{
				autoReconnect = value;
				if (value && ConnectionState == ConnectionState.ConnectionLost)
				{
					lock (connectLock)
					{
						StartReconnecting();
					}
				}
			}
		}

		public IConnectionContext ConnectionContext
		{
			get { return connectionContext; }
		}

		/// <summary>
		/// Connects to the robot: opens a client session, negotiates the protocol features, opens the event
		/// channel and reads the descriptions (and, with configuration mirroring, the configuration) of the robot.
		/// </summary>
		/// <exception cref="PalResourceNotAvailableException">The robot cannot be reached.</exception>
		/// <exception cref="PalAccessDeniedException">Another client is connected with the role.</exception>
		/// <exception cref="PalInvalidOperationException">The service is connected already.</exception>
		public void Connect(string host, int port, string role, string clientLabel)
		{
			if (string.IsNullOrEmpty(host))
			{
				throw new ArgumentNullException("host");
			}
			if (port <= 0 || port > ushort.MaxValue)
			{
				throw new ArgumentOutOfRangeException("port", port, "The port is invalid.");
			}
			CheckNotDisposed();

			lock (connectLock)
			{
				if (ConnectionState == ConnectionState.Connected)
				{
					throw new PalInvalidOperationException(string.Format("The service is connected to {0} already.", connectedEndpoint));
				}
				StopReconnecting();
				this.host = host;
				this.port = port;
				this.role = role;
				this.clientLabel = clientLabel;
				logger.Info("Connecting to {0}:{1} ({2}) as client {3}, role '{4}'", host, port, protocol, clientId, role);
				try
				{
					OpenConnection(false);
				}
				catch (Exception e)
				{
					CloseSessionAfterFailure();
					TearDown(true);
					channelState = ChannelState.Open;
					SetState(ConnectionState.Disconnected);
					logger.Warn("Connecting to {0}:{1} failed: {2}", host, port, e.Message);
					throw ToConnectException(e);
				}
				channelState = ChannelState.Open;
				SetState(ConnectionState.Connected);
			}
		}

		/// <summary>
		/// Closes the client session and the channels to the robot. Running activities of this client are reported
		/// as failed.
		/// </summary>
		public void Disconnect()
		{
			lock (connectLock)
			{
				StopReconnecting();
				if (ConnectionState == ConnectionState.Disconnected)
				{
					return;
				}
				logger.Info("Disconnecting from {0}", connectedEndpoint);
				if (ConnectionState == ConnectionState.Connected)
				{
					try
					{
						Call(() => proxy.CloseClientSession(clientId, connectionId));
					}
					catch (Exception e)
					{
						logger.Warn("Closing the client session failed: {0}", e.Message);
					}
				}
				TearDown(false);
				if (!disposed)
				{
					channelState = ChannelState.Open;
				}
				SetState(ConnectionState.Disconnected);
			}
		}

		public bool PreConnect(string host)
		{
			if (string.IsNullOrEmpty(host))
			{
				throw new ArgumentNullException("host");
			}
			Stream stream;
			try
			{
				stream = RecentConnectionsHelper.GetRecentlyConnectedHostConfiguration(host);
			}
			catch (FileNotFoundException)
			{
				return false;
			}
			using (stream)
			{
				return PreConnect(stream);
			}
		}

		public bool PreConnect(IPalPlusDataProvider configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}
			return LoadMirror(configuration);
		}

		public bool PreConnect(Stream configurationStream)
		{
			if (configurationStream == null)
			{
				throw new ArgumentNullException("configurationStream");
			}
			return LoadMirror(new GZipOfflineDataProvider(configurationStream));
		}

		/// <summary>
		/// Asks the robot whether this client may connect with the role, without connecting.
		/// </summary>
		public ClientCheckResult CheckAvailability(string host, int port, string role, out string information)
		{
			if (string.IsNullOrEmpty(host))
			{
				throw new ArgumentNullException("host");
			}
			var client = new PalPlusMachineWebserviceSoapClient(transportFactory.CreateBinding(),
				new EndpointAddress(transportFactory.GetEndpointUri(host, port, RemoteProtocol.MachineServiceName)));
			try
			{
				// Like every remote call (see Call), it runs without the caller's context.
				ClientCheckType check = WithoutSynchronizationContext(() =>
				{
					ClientCheckType result = client.CheckClient(clientId, role);
					CloseClient(client);
					return result;
				});
				information = check.Information;
				return check.Result;
			}
			catch (FaultException fault)
			{
				client.Abort();
				throw ErrorType.CreatePalException(fault.Code.SubCode != null ? fault.Code.SubCode.Name : fault.Code.Name, fault.Message, fault);
			}
			catch (Exception e)
			{
				client.Abort();
				// An unreachable robot is reported as the transport reports it (the caller answers "not available").
				if (e is CommunicationException || e is TimeoutException)
				{
					throw;
				}
				throw new PalResourceNotAvailableException(
					string.Format(CultureInfo.InvariantCulture, "The robot at {0}:{1} ({2}) cannot be reached: {3}", host, port, protocol, e.Message), e);
			}
		}

		#endregion

		/// <summary>
		/// The id of this client.
		/// </summary>
		public Guid ClientId
		{
			get { return clientId; }
		}

		public void Dispose()
		{
			if (disposed)
			{
				return;
			}
			try
			{
				Disconnect();
			}
			catch (Exception e)
			{
				logger.Warn("Disconnecting on dispose failed: {0}", e.Message);
			}
			disposed = true;
			channelState = ChannelState.Closed;
			StopDispatcher();
			CloseMirror();
		}

		#region Proxy

		protected internal override void OpenProxy(Uri endpoint)
		{
			var client = new PalPlusMachineWebserviceSoapClient(transportFactory.CreateBinding(), new EndpointAddress(endpoint));
			client.Open();
			proxy = client;
			connectedEndpoint = endpoint;
		}

		protected internal override void CloseProxy()
		{
			var client = proxy;
			if (client != null)
			{
				CloseClient(client);
			}
		}

		private static void CloseClient(ICommunicationObject client)
		{
			try
			{
				if (client.State == CommunicationState.Opened)
				{
					client.Close(TimeSpan.FromSeconds(1));
					return;
				}
			}
			catch (Exception)
			{
				// A channel that cannot be closed is aborted.
			}
			client.Abort();
		}

		/// <summary>
		/// Calls the machine web service; the service must be connected.
		/// </summary>
		private T Remote<T>(Func<PalPlusMachineWebserviceSoap, T> call)
		{
			CheckNotDisposed();
			CheckConnected();
			return Call(() => call(proxy));
		}

		/// <summary>
		/// Calls the machine web service; the service must be connected.
		/// </summary>
		private void Remote(Action<PalPlusMachineWebserviceSoap> call)
		{
			CheckNotDisposed();
			CheckConnected();
			Call(() => call(proxy));
		}

		/// <summary>
		/// Calls the machine web service while a connection is being opened.
		/// </summary>
		private T Open<T>(Func<PalPlusMachineWebserviceSoap, T> call)
		{
			return Call(() => call(proxy));
		}

		#endregion

		#region Connection

		/// <summary>
		/// Opens the proxy, the client session and the event channel, negotiates the features and reads what the
		/// client keeps of the robot.
		/// </summary>
		/// <param name="reconnecting">True when a lost connection is opened again (raises Reinitializing once the
		/// channels are open).</param>
		private void OpenConnection(bool reconnecting)
		{
			const int steps = 5;
			Uri endpoint = transportFactory.GetEndpointUri(host, port, RemoteProtocol.MachineServiceName);
			ReportProgress(string.Format(CultureInfo.InvariantCulture, "Connecting to {0}", endpoint), 0, steps);
			OpenProxy(endpoint);

			ClientCheckType check = Open(p => p.CheckClient(clientId, role));
			if (check.Result != ClientCheckResult.NoError)
			{
				throw new PalAccessDeniedException(string.Format(CultureInfo.InvariantCulture,
					"The robot at {0}:{1} refuses the connection ({2}): {3}", host, port, check.Result, check.Information));
			}

			ReportProgress("Opening the client session", 1, steps);
			connectionId = Guid.NewGuid();
			ClientSessionType session = Open(p => p.OpenClientSession(clientId, connectionId, role, clientLabel, RemoteProtocol.GetProtocolInformation()));
			sessionOpen = true;
			features = NegotiateFeatures(session.ProtocolInformation);

			ReportProgress("Opening the event channel", 2, steps);
			OpenEventChannel(new TcpTransportFactory().GetEndpointUri(host, session.EventPort, session.EventPath ?? RemoteProtocol.EventServiceName));
			if (reconnecting)
			{
				SetState(ConnectionState.Reinitializing);
			}

			ReportProgress("Reading the descriptions of the robot", 3, steps);
			LoadDescriptions();

			ReportProgress("Reading the configuration of the robot", 4, steps);
			if (settings.UseConfigurationMirroring == ConfigurationMirroringMode.Full)
			{
				LoadMirrorFromRobot();
			}
			RenewDataLoggingSubscriptions();
			ReportProgress("Connected", steps, steps);
			logger.Info("Connected to {0} (features {1})", endpoint, features);
		}

		/// <summary>
		/// Closes the client session that a failed attempt to connect opened, so that it does not keep its role.
		/// </summary>
		private void CloseSessionAfterFailure()
		{
			if (!sessionOpen)
			{
				return;
			}
			sessionOpen = false;
			try
			{
				Call(() => proxy.CloseClientSession(clientId, connectionId));
			}
			catch (Exception e)
			{
				logger.Debug("Closing the session after a failed connect: {0}", e.Message);
			}
		}

		/// <summary>
		/// Closes (or, after a lost connection, aborts) the event channel and the proxy, and fails the activities
		/// that still run.
		/// </summary>
		private void TearDown(bool abort)
		{
			sessionOpen = false;
			CloseEventChannel(abort);
			var client = proxy;
			if (client != null)
			{
				if (abort)
				{
					client.Abort();
				}
				else
				{
					CloseClient(client);
				}
			}
			FailRunningExecutions(new PalResourceNotAvailableException("The connection to the robot was closed."));
		}

		private static ProtocolFeaturesManager NegotiateFeatures(string[] robotInformation)
		{
			var negotiated = new ProtocolFeaturesManager();
			ulong own = ulong.Parse(ProtocolFeaturesManager.GetThisVersionFeatureCode(), CultureInfo.InvariantCulture);
			ulong robot;
			if (robotInformation != null && robotInformation.Length > 1 && ulong.TryParse(robotInformation[1], NumberStyles.None, CultureInfo.InvariantCulture, out robot))
			{
				negotiated.SetByFeatureCode((own & robot).ToString(CultureInfo.InvariantCulture));
			}
			return negotiated;
		}

		/// <summary>
		/// Handles a lost robot (the event channel failed or its keep-alive went unanswered).
		/// </summary>
		private void OnConnectionLost(Guid lostConnectionId, Exception reason)
		{
			ThreadPool.QueueUserWorkItem(_ =>
			{
				lock (connectLock)
				{
					if (ConnectionState != ConnectionState.Connected || lostConnectionId != connectionId)
					{
						return;
					}
					logger.Warn("The connection to {0} is lost: {1}", connectedEndpoint, reason != null ? reason.Message : "-");
					TearDown(true);
					channelState = ChannelState.Faulted;
					SetState(ConnectionState.ConnectionLost);
					if (autoReconnect)
					{
						StartReconnecting();
					}
				}
			});
		}

		/// <summary>
		/// Starts the thread that opens the lost connection again (call with <see cref="connectLock"/> held).
		/// </summary>
		private void StartReconnecting()
		{
			if (reconnectThread != null || disposed || host == null)
			{
				return;
			}
			var stop = new ManualResetEvent(false);
			stopReconnecting = stop;
			reconnectThread = new Thread(() => Reconnect(stop)) { IsBackground = true, Name = "PalPlus remote reconnect" };
			reconnectThread.Start();
		}

		/// <summary>
		/// Stops reconnecting (call with <see cref="connectLock"/> held).
		/// </summary>
		private void StopReconnecting()
		{
			var stop = stopReconnecting;
			if (stop == null)
			{
				return;
			}
			// An attempt in progress holds connectLock; the thread sees the signal before its next attempt.
			stop.Set();
			stopReconnecting = null;
			reconnectThread = null;
		}

		private void Reconnect(ManualResetEvent stop)
		{
			SetState(ConnectionState.Reconnecting);
			while (!stop.WaitOne(reconnectInterval))
			{
				lock (connectLock)
				{
					if (stop.WaitOne(0))
					{
						return;
					}
					try
					{
						logger.Info("Reconnecting to {0}:{1}", host, port);
						OpenConnection(true);
						reconnectThread = null;
						stopReconnecting = null;
						channelState = ChannelState.Open;
						SetState(ConnectionState.Connected);
						return;
					}
					catch (Exception e)
					{
						logger.Info("Reconnecting to {0}:{1} failed: {2}", host, port, e.Message);
						CloseSessionAfterFailure();
						TearDown(true);
						SetState(ConnectionState.Reconnecting);
					}
				}
			}
		}

		private Exception ToConnectException(Exception e)
		{
			if (e is PalException)
			{
				return e;
			}
			string reason = e.InnerException != null && e.InnerException.Message != e.Message ? e.Message + " " + e.InnerException.Message : e.Message;
			return new PalResourceNotAvailableException(string.Format(CultureInfo.InvariantCulture,
				"The robot at {0}:{1} cannot be reached over {2} ({3}): {4}", host, port, protocol,
				transportFactory.GetEndpointUri(host, port, RemoteProtocol.MachineServiceName), reason), e);
		}

		private void SetState(ConnectionState state)
		{
			ConnectionState previous;
			lock (stateLock)
			{
				previous = connectionState;
				if (previous == state)
				{
					return;
				}
				connectionState = state;
			}
			if (state == ConnectionState.Connected || state == ConnectionState.Disconnected || (state == ConnectionState.ConnectionLost && !autoReconnect))
			{
				settledEvent.Set();
			}
			else
			{
				settledEvent.Reset();
			}

			logger.Debug("Connection state {0} -> {1}", previous, state);
			var handler = ConnectionStateChanged;
			if (handler != null)
			{
				var args = new ConnectionStateEventArgs(state, previous);
				// Each handler on its own, so one that fails does not keep the others from running.
				foreach (EventHandler<ConnectionStateEventArgs> each in handler.GetInvocationList())
				{
					try
					{
						each(this, args);
					}
					catch (Exception e)
					{
						logger.ErrorException("A handler of ConnectionStateChanged failed.", e);
					}
				}
			}
		}

		private void ReportProgress(string statusText, int completed, int totalTasks)
		{
			var handler = ConnectionProgressUpdated;
			if (handler != null)
			{
				var args = new ConnectionProgressEventArgs(statusText, completed, totalTasks);
				foreach (EventHandler<ConnectionProgressEventArgs> each in handler.GetInvocationList())
				{
					try
					{
						each(this, args);
					}
					catch (Exception e)
					{
						logger.ErrorException("A handler of ConnectionProgressUpdated failed.", e);
					}
				}
			}
		}

		private void CheckNotDisposed()
		{
			if (disposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		/// <summary>
		/// Waits for a lost connection to come back.
		/// </summary>
		private sealed class ConnectionContextImpl : IConnectionContext
		{
			private readonly RemotePalPlusMachineService service;

			internal ConnectionContextImpl(RemotePalPlusMachineService service)
			{
				this.service = service;
			}

			/// <summary>
			/// Returns at once unless a lost connection is being opened again; then waits until the service is
			/// connected or disconnected (at most two minutes).
			/// </summary>
			public void CheckOrWait()
			{
				service.settledEvent.WaitOne(connectionWaitTimeout);
			}
		}

		#endregion
	}
}
