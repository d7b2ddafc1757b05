namespace Telbezo.Palplus.Integration.Driver.Implementation {
	#region Using directives

	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Net.Sockets;
	using System.ServiceModel;
	

	using Base;
	using Base.Exceptions;

	using NLog;

	using Driver.ClientServer;
	using Driver.Controls;
	using Driver.DataExchange;
	using Driver.Exceptions;
	using PalPlusApi;

	using PalPlusApi.Remote;
	#endregion
	/// <summary>
	///   Implements the <see cref = "IRemoteService" />.
	/// </summary>
	internal class PalPlusRemoteService : ServiceBase, IRemoteService, IDisposable {
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		private string _instanceName;
		private bool processing;

		internal PalPlusDriver Driver {
			get { return base.Driver; }
		}

		/// <summary>
		///   Initializes a new instance of the <see cref = "PalPlusRemoteService" /> class.
		/// </summary>
		/// <param name="driver">The driver.</param>
		/// <param name="machineRemoteService"></param>
		public PalPlusRemoteService(PalPlusDriver driver, IMachineRemoteService machineRemoteService)
			: base(driver, machineRemoteService) {
			machineRemoteService.ConnectionProgressUpdated += machineRemoteService_ConnectionProgressUpdated;
		}

		void machineRemoteService_ConnectionProgressUpdated(object sender, ConnectionProgressEventArgs e) {
			if (ConnectionProgress != null)
				ConnectionProgress(this, new ConnectionProgressArgs(e.StatusText, e.Completed, e.TotalTasks));
		}

		public event EventHandler<ConnectionProgressArgs> ConnectionProgress;

		/// <summary>
		///   The name the robot knows the role by: the first declared name of its value (LC1, not a
		///   synonym such as RemoteLca; ToString picks any of the names of one value).
		/// </summary>
		private static string RoleName(ClientRole role) {
			return typeof(ClientRole).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
				.First(field => (ClientRole)field.GetValue(null) == role).Name;
		}


		/// <summary>
		/// connect instrument; only PalDrivers can connect
		/// </summary>
		/// <param name="host">The host.</param>
		public void Connect(string host) {
			if (Driver.ScriptApi != null)
				throw new DriverResourceNotAvaiableException("The Driver must be a DirectFactory instance only!");

			if (string.IsNullOrEmpty(host))
				throw new ArgumentException("host");

			// No role is given and each call gets a fresh random instance name, so Disconnect will
			// look up a client id under a name that no later call reuses.
			Connect(host.Trim(), (string)null, Guid.NewGuid().ToString());
		}

		/// <summary>
		///   Connects the specified instrument endpoint.
		/// </summary>
		/// <param name="host">The host.</param>
		/// <param name="role">Name of the client.</param>
		public void Connect(string host, ClientRole role) {
			if (string.IsNullOrEmpty(host))
				throw new ArgumentException("instrumentEndpoint");

			// The role's name doubles as the instance name, so reconnecting with the same role
			// recovers the same stored client id.
			Connect(host.Trim(), RoleName(role), RoleName(role));
		}

		/// <summary>
		///   Gets the last connected instrument endpoints.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<string> GetRecentlyConnectedInstruments() {
			return RecentConnectionsHelper.GetRecentlyConnectedHosts();
		}

		/// <summary>
		///   Gets the path to the file where the list of recently connected instruments is stored.
		/// </summary>
		public string RecentlyConnectedInstrumentFilesLocation {
			get { return RecentConnectionsHelper.FileLocation; }
		}

		/// <summary>
		///   Gets the target host.
		/// </summary>
		/// <value>The target host.</value>
		public string TargetHostAddress {
			get {
				var endpoint = ConnectedEndpoint;

				if (endpoint != null)
					return endpoint.Address.ToString();

				// In simulation there is no real endpoint, so the address is taken from the
				// configured network information.
				if (machineRemoteService.ConnectionState == ConnectionState.Simulating)
					return this.Driver.Services.GetConfigurationService().NetworkInformation.IPAddress;
				return null;
			}
		}

		/// <summary>
		///   Connect Distributed clients only.
		///   Synchro clients will be configured after this call.
		/// </summary>
		/// <param name="host">The host.</param>
		/// <param name = "role">Name of the client.</param>
		public void Connect(string host, string role) {
			if (string.IsNullOrEmpty(host))
				throw new ArgumentException("host");

			// An empty or null role gets a random instance name; otherwise the role string is
			// reused as the name.
			Connect(host.Trim(), role, !string.IsNullOrEmpty(role) ? role : Guid.NewGuid().ToString());
		}

		/// <summary>
		/// Connects the specified instrument endpoint.
		/// </summary>
		/// <param name="host">The host.</param>
		/// <param name="role">The instrument client role.</param>
		/// <param name="instanceName">Name of the client instance.</param>
		public void Connect(string host, ClientRole role, string instanceName) {
			if (string.IsNullOrEmpty(host))
				throw new ArgumentException("instrumentEndpoint");

			Connect(host.Trim(), RoleName(role), instanceName);
		}
		/// <summary>
		///   Connect Distributed clients only.
		///   Synchro clients will be configured after this call.
		/// </summary>
		/// <param name = "clientConfiguration"></param>
		public bool Connect(ExchangeDataPackage clientConfiguration) {
			// This overload is valid only for offline simulation; a live driver throws.
			if (!Driver.IsOfflineSimulation)
				throw new DriverException("Must be a ClientDriver!");

			if (Driver.IsConnected)
				Disconnect();

			// The configuration is loaded before connecting. Its result is returned, but a false
			// result does not stop the simulated connect below.
			var result = PreConnect(clientConfiguration);

			// Simulation connects to the IPAddress.None address with fixed role and instance
			// names.
			Connect(IPAddress.None.ToString(), "NoRole", "Simulation");

			return result;
		}

		public bool PreConnect(Stream configurationStream) {
			if (configurationStream == null)
				throw new ArgumentNullException("configurationStream");

			// Pre-connect shares the processing flag with Connect and Disconnect; it returns false
			// while another of them is running.
			if (processing)
				return false;

			try {
				processing = true;
				return Driver.PreConnect(configurationStream);
			}
			catch (Exception) {
				return false;
			}
			finally {
				processing = false;
			}
		}

		public bool PreConnect(string host) {
			if (string.IsNullOrEmpty(host))
				throw new ArgumentNullException("host");

			if (processing)
				return false;

			try {
				processing = true;
				return Driver.PreConnect(host.Trim());
			}
			catch (Exception) {
				return false;
			}
			finally {
				processing = false;
			}
		}

		/// <summary>
		///   Connect Distributed clients only.
		///   Synchro clients will be configured after this call.
		/// </summary>
		/// <param name = "clientConfiguration"></param>
		public bool PreConnect(ExchangeDataPackage clientConfiguration) {
			var userControlDataPacket = clientConfiguration as UserControlDataPacket;

			// The same check as the null test on userControlDataPacket; both reject null and other
			// package types with ArgumentException.
			if (!(clientConfiguration is UserControlDataPacket))
				throw new ArgumentException("Not a UserControlDataPacket Client Configuration Package!");

			var package = userControlDataPacket.Configuration as ClientConfiguration;
			if (package == null)
				throw new ArgumentException("Not a Client Configuration Package!");

			// The machine data bytes are fed through a stream so that the stream overload, with
			// its processing guard, is reused.
			using (var stream = new MemoryStream(package.MachineData))
				return PreConnect(stream);
		}

		/// <summary>
		/// Connect Distributed clients only.
		/// Synchro clients will be configured after this call.
		/// </summary>
		/// <param name = "host">Instrument host's IP. The Port is allways == 64000</param>
		/// <param name="role">Name of the client.</param>
		/// <param name="instanceName">Name of the client instance.</param>
		public void Connect(string host, string role, string instanceName) {
			if (string.IsNullOrEmpty(host))
				throw new ArgumentException("host");

			// The processing flag makes a call that arrives while another connect, pre-connect or
			// disconnect is running return silently instead of overlapping it. It is a plain
			// field, so it offers no protection across threads.
			if (processing)
				return;
			
			try {
				processing = true;
				// Without an open channel the call returns quietly: nothing is connected and no
				// error is raised, so the caller cannot tell this case from success.
				if (machineRemoteService.ChannelState != ChannelState.Open)
					return;

				// Stored so that Disconnect can later remove the client id kept under this
				// instance name.
				_instanceName = instanceName;

				try {
					// The port is always 64000; the host argument supplies only the address.
					Driver.Connect(host.Trim(), 64000, role);
					// for simulation remote service must be recreated completely
					if (!Driver.IsOfflineSimulation) {
						// The order is needed: the id recorded for this instance name is read and
						// recovered before the current one is stored over it.
						var id = Driver.RecoverClientId(_instanceName);
						Driver.Recover(id);
						Driver.StoreClientId(_instanceName);
					}
				}
				catch (PalException e) {
					// PAL, WCF communication and timeout failures are rethrown as driver
					// exceptions; any other exception type propagates unchanged.
					throw RaiseDriverException(e);
				}
				catch (CommunicationException commEx) {
					throw RaiseDriverCommunicationError(commEx);
				}
				catch (TimeoutException timeEx) {
					throw RaiseDriverCommunicationError(timeEx);
				}
			}
			finally {
				processing = false;
			}
		}

		/// <summary>
		///   Disconnect Distributed clients only.
		///   Synchro clients will be disconnected after this call.
		/// </summary>
		public void Disconnect() {
			if (processing)
				return;
			
			try {
				// With an open channel only the machine service is disconnected, and processing is
				// never set on this path. Driver.Disconnect and the client id removal run only
				// when the channel is not open.
				if (machineRemoteService.ChannelState == ChannelState.Open) {
					machineRemoteService.Disconnect();
					return;
				}

				processing = true;

				try {
					Driver.Disconnect();
				}
				catch (PalException ex) {
					throw RaiseInternalDriverError(ex);
				}
				catch (CommunicationException commEx) {
					throw RaiseDriverCommunicationError(commEx);
				}
				catch (TimeoutException timeEx) {
					throw RaiseDriverCommunicationError(timeEx);
				}
				finally {
					// Runs even when the driver disconnect throws, so the stored id for the last
					// instance name is always removed on this path.
					Driver.RemoveClientId(_instanceName);
				}
			}
			finally {
				processing = false;
			}
		}

		/// <summary>
		///   Check the availability of an instrument or host.
		/// </summary>
		/// <param name="host">The host.</param>
		/// <param name="role">The role.</param>
		/// <returns></returns>
		public bool CheckAvailability(string host, ClientRole role) {
			return CheckAvailability(host.Trim(), RoleName(role));
		}

		/// <summary>
		///   Check the availability of an instrument or a host.
		/// </summary>
		/// <param name="host">The host.</param>
		/// <param name="role">The role.</param>
		/// <returns></returns>
		public bool CheckAvailability(string host, string role) {
			string info;
			return CheckAvailability(host.Trim(), role, out info);
		}

		/// <summary>
		///   Checks the availability.
		/// </summary>
		/// <param name="host">The host.</param>
		/// <param name="role">The role.</param>
		/// <param name="information">The information.</param>
		/// <returns></returns>
		public bool CheckAvailability(string host, string role, out string information) {
			return CheckAvailability(host.Trim(), 64000, role, out information);
		}

		public bool CheckAvailability(string host, int port, string role, out string information) {
			information = string.Empty;
			try {
				// Only NoError counts as available. Timeouts and communication errors return
				// false, while PAL errors are rethrown.
				return machineRemoteService.CheckAvailability(host.Trim(), port, role, out information) == ClientCheckResult.NoError;
			} catch (PalException ex) {
				throw RaiseInternalDriverError(ex);
			} catch (TimeoutException) {
				return false;
			} catch(CommunicationException){
				return false;
			}
		}

		/// <summary>
		///   Gets a value indicating whether this instance is currently connected.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
		/// </value>
		public bool IsConnected {
			// Reconnecting counts as connected, so Dispose also disconnects a link that is still
			// being re-established.
			get { return Driver.ConnectionState == ConnectionState.Connected || Driver.ConnectionState == ConnectionState.Reconnecting; }
		}

		/// <summary>
		///   Gets or sets a value indicating whether the driver connects automatically to its remote endpoint after it has been disconnected.
		/// </summary>
		/// <value>
		///   <c>true</c> if auto reconnect is enable; otherwise, <c>false</c>.
		/// </value>
		public bool AutoReconnect {
			get { return machineRemoteService.AutoReconnect; }
			set { machineRemoteService.AutoReconnect = value; }
		}

		/// <summary>
		///   Gets the Uniform Resource Identifier (URI) of the remote endpoint to which the <see cref = "IRemoteService" /> object is bound.
		/// </summary>
		/// <value>The connected endpoint address.</value>
		public Uri ConnectedEndpointAddress {
			get { return machineRemoteService.ConnectedEndpoint; }
		}

		public IPEndPoint ConnectedEndpoint {
            
			get {
				try {
					var clientUri = machineRemoteService.ConnectedEndpoint;

					if (clientUri == null)
						return null;

					// Only the first IPv4 address of the host is used. If there is none, the
					// endpoint is built with a null address; a failed DNS lookup yields null.
					return new IPEndPoint(Dns.GetHostAddresses(clientUri.Host).FirstOrDefault(candidate => candidate.AddressFamily == AddressFamily.InterNetwork), clientUri.Port);
				}
				catch (SocketException) {
				}

				return null;
			}
		}

		/// <summary>
		///   Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose() {
			machineRemoteService.ConnectionProgressUpdated -= machineRemoteService_ConnectionProgressUpdated;
			if (IsConnected) {
				processing = false;
				// processing is cleared first so that Disconnect is not skipped by a flag left
				// set.
				Disconnect();
			}
		}
	}
}
