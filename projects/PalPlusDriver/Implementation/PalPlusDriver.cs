using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Apps;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Helper;
using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.Integration.Driver.Settings;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Routing;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
  /// <summary>
  /// The PalPlus driver implementation
  /// </summary>
  internal sealed class PalPlusDriver : IPalPlusDriver, IClientContext, IRoutingController, IPalPlusDriverInternal
  {
    private static readonly Logger logger = LogManager.GetLogger(typeof (PalPlusDriver).FullName);
    
    /// <summary>
    /// Driver RemoteAddress to be used.
    /// </summary>
    internal readonly PalRemoteAddress HostAddress = new PalRemoteAddress();

    /// <summary>
    /// The machine status service.
    /// </summary>
    private readonly IMachineStatusService machineStatusService;

    /// <summary>
    /// The machine control service.
    /// </summary>
    private readonly IMachineControlService machineControlService;

    /// <summary>
    /// The machine remote service.
    /// </summary>
    private readonly IMachineRemoteService machineRemoteService;

    /// <summary>
    /// The palplus service factory.
    /// </summary>
    private readonly IServiceFactory palPlusServiceFactory;

    /// <summary>
    /// Driver Settings Wrapper
    /// </summary>
    private readonly PalPlusDriverSettings _driverSettings;

    /// <summary>
    /// The routing transport
    /// </summary>
    private readonly ITransportFactory routingTransport = new DuplexNetTcpTransportFactory();

    /// <summary>
    /// The routing started
    /// </summary>
    private bool routingStarted;

    /// <summary>
    /// The status message
    /// </summary>
    private StatusMessage statusMessage;

    /// <summary>
    /// The listening endpoint
    /// </summary>
    private IPEndPoint listeningEndpoint;

    /// <summary>
    /// The eventing service
    /// </summary>
    private readonly EventingService eventingService;

    /// <summary>
    /// The router service
    /// </summary>
    private readonly RouterService routerService;

    /// <summary>
    /// The driver change lock
    /// </summary>
    private readonly object _driverChangeLock = new object();

    /// <summary>
    /// The recover locks
    /// </summary>
    private static bool recoverLocks = true;

    /// <summary>
    /// The driver description
    /// </summary>
    private readonly string description;

    /// <summary>
    /// The signal processor
    /// </summary>
    private readonly SignalProcessor _signalProcessor;

    /// <summary>
    /// The signal dispatcher
    /// </summary>
    private readonly SignalDispatcher _signalDispatcher;

    /// <summary>
    /// The robot information center
    /// </summary>
    private RobotInformationCenter _robotInformationCenter;

    /// <summary>
    /// Whether the driver has been disposed
    /// </summary>
    private bool disposed;

    /// <summary>
    /// The remote service
    /// </summary>
    private IRemoteService _remote;

    /// <summary>
    /// The robot helper
    /// </summary>
    private RobotHelper _robot;

    /// <summary>
    /// The keep alive thread
    /// </summary>
    private readonly Thread _keepAliveThread;

    /// <summary>
    /// The previous driver state
    /// </summary>
    private PalPlusDriverState _previousState;

    /// <summary>
    /// The host the driver connected to
    /// </summary>
    private string _connectHost;

    /// <summary>
    /// Event Fired when DriverStatus Changed
    /// </summary>
    public event EventHandler<DriverStatusEventArgs> DriverStatusChanged;

    /// <summary>
    /// Event Fired when Driver Connected
    /// </summary>
    internal event EventHandler<DriverConnectionEventArgs> ConnectDriver;

    /// <summary>
    /// Event Fired when Driver Disconnected
    /// </summary>
    internal event EventHandler<DriverConnectionEventArgs> DisconnectDriver;

    /// <summary>
    /// Gets the signal processor.
    /// </summary>
    /// <value>The signal processor.</value>
    public ISignalProcessor SignalProcessor
    {
      get { return _signalProcessor; }
    }

    /// <summary>
    /// Gets the available driver features.
    /// </summary>
    /// <value>The available driver features.</value>
    internal IProtocolFeatures Features { get; set; }

    /// <summary>
    /// Occurs when a new <see cref="StatusMessage"/> is available.
    /// </summary>
    public event EventHandler<StatusMessageEventArgs> StatusMessageChanged;

    /// <summary>
    /// Registers the handler for unhandled exceptions.
    /// </summary>
    static PalPlusDriver()
    {
      AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
    }

    /// <summary>
    /// Occurs when a new status notification was received.
    /// <remarks><para>If you submit a script to the PAL system you are interested in knowing when the execution of your script is done. The 
    /// notifications give you information about the activity of the PAL system and hardware events. E.g. when the script is complete, not ready, 
    /// running and so on.</para>
    /// <para>Each notification is associated with a named event. Therefore when subscribing (Adding) a event handler specify the event. If you subscribe 
    /// an event handler without specifying the named event the event handler will by default be called for each notification - this will be a little 
    /// bit inefficient.</para></remarks>
    /// </summary>
    public event EventHandler<NotificationEventArgs> NotificationReceived;

    /// <summary>Gets the remote address.</summary>
    /// <returns>Details about the remote host the driver is connected to.</returns>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Remote")]
    public IRemoteService Remote
    {
      get { return _remote ?? (_remote = Services.GetRemoteService()); }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PalPlusDriver"/> class.
    /// </summary>
    /// <param name="description">arbitrary description of driver instance.</param>
    /// <param name="factory">The service factory.</param>
    /// <param name="driverApiType">The driver operating mode.</param>
    internal PalPlusDriver(string description, IServiceFactory factory, DriverApiType driverApiType)
    {
      if (factory == null)
        throw new ArgumentNullException("factory");

      Features = new ProtocolFeaturesManager();
      TypeAndMode = driverApiType;

      this.palPlusServiceFactory = factory;
      this.description = description;
      ServiceLocator = new ServiceLocator(this);

      machineStatusService = factory.GetService<IMachineStatusService>();
      machineControlService = factory.GetService<IMachineControlService>();
      _signalProcessor = new SignalProcessor(this, machineStatusService);
      _signalDispatcher = new SignalDispatcher(this, factory.GetService<IMachineDataService>(), machineStatusService);

      machineRemoteService = factory.GetService<IMachineRemoteService>();

      machineRemoteService.ConnectionStateChanged += HandleConnectionStateChanged;
      machineStatusService.StatusMessageChanged += HandleStatusMessageChanged;
      machineStatusService.NotificationReceived += HandleNotificationReceived;

      // Start the router and eventing service only if the driver proxy is not configured to Simulation mode.
      if (!IsOfflineSimulation)
      {
        // The eventing service takes incoming messages from the duplex TCP transport; together
        // with the router it is created only for non-simulated drivers, so both stay null in
        // simulation.
        eventingService = new EventingService(((IRoutingController) this).GetIncomingTransport());
        routerService = new RouterService(this, eventingService);
        // An empty consumer name registers this handler for event messages, which are then handed
        // to the eventing service.
        machineRemoteService.RegisterEventConsumer(string.Empty, HandleEventMessageReceived);

        // Start KeepAlive Thread.
        _keepAliveThread = new Thread(RunKeepAlive);
        _keepAliveThread.IsBackground = true;
        _keepAliveThread.Start();
      }

      // Settings are created last, after the services and event hooks they may depend on.
      _driverSettings = new PalPlusDriverSettings(this);
    }

    internal void CreateRobotInformationCenter()
    {
      if (_robotInformationCenter == null)
      {
        _robotInformationCenter = new RobotInformationCenter(this);
      }
    }

    internal void RemoveRobotInformationCenter()
    {
      if (_robotInformationCenter == null) return;
      if (_robotInformationCenter.IsConnected)
      {
        try
        {
          _robotInformationCenter.Disconnect();
        }
        catch (Exception ex)
        {
          logger.Error("Cannot disconnect from RobotInformationCenter! " + ex.Message);
        }
      }

      _robotInformationCenter.Dispose();
      _robotInformationCenter = null;
    }


    /// <summary>
    /// Gets the robot helper.
    /// </summary>
    /// <value>The robot helper.</value>
    public IRobotHelper Robot
    {
      get { return _robot ?? (_robot = new RobotHelper(this)); }
    }

    /// <summary>
    /// Runs the keep alive.
    /// </summary>
    /// <exception cref="System.Exception">Unhandled exception.</exception>
    private void RunKeepAlive()
    {
      try
      {
        RunKeepAliveInternal();
      }
      catch (ThreadAbortException)
      {
        logger.Debug("RunKeepAlive Thread Aborted.");
        // ResetAbort cancels the abort raised by Dispose, so the thread ends normally and does not
        // rethrow the abort.
        Thread.ResetAbort();
      }
      catch (Exception ex)
      {
        ex.ToString();
        logger.FatalException("Unhandled exception occurred.", ex);
        // Any other exception is rethrown, which ends this background thread and reaches the
        // AppDomain UnhandledException handler.
        throw;
      }
    }

    /// <summary>
    /// Runs the keep alive internal.
    /// </summary>
    private void RunKeepAliveInternal()
    {
      Action<Action> tryCatch = action =>
      {
        try
        {
          action();
        }
        catch (PalException)
        {
          // Ignore straigth forward exceptions from InvokeHelper
        }
        catch (CommunicationException)
        {
          // Ignore straigth forward connection attempt failed exceptions from InvokeHelper during keep alive
        }
        catch (TimeoutException)
        {
          // Ignore straigth forward connection attempt failed exceptions from InvokeHelper during keep alive
        }
        catch (ArgumentException)
        {
          // Ignore straigth forward connection attempt failed exceptions from InvokeHelper during keep alive
        }

        return;
      };

      do
      {
        // If Communication Actively
        if (EnableKeepAlive && ConnectionState == ConnectionState.Connected)
        {
          foreach (var api in APIs)
          {
            // Blocks while the connection context is not usable; the state is checked again
            // afterwards because the connection may have dropped while waiting.
            machineRemoteService.ConnectionContext.CheckOrWait();
            if (ConnectionState == ConnectionState.Connected)
            {
              // The keep-alive traffic is the busy-state query itself; the expected connection and
              // protocol failures are swallowed so that the thread keeps running.
              tryCatch(() => api.UpdateBusyState(true));
            }
          }
        }

        // The loop polls every 20 seconds, so a disconnect or dispose can take up to 20 seconds to
        // be noticed.
        Thread.Sleep(TimeSpan.FromSeconds(20));
      } while (!disposed);

      logger.Trace("Stop KeepAlive the Driver got Disposed");
    }

    /// <summary>
    /// Gets the host address.
    /// </summary>
    /// <returns>The driver remote access.</returns>
    public RemoteAddress GetHostAddress()
    {
      return new RemoteAddress(HostAddress);
    }

    /// <summary>
    /// Gets the incoming transport.
    /// </summary>
    /// <returns>The transport used for incoming event messages.</returns>
    ITransportFactory IRoutingController.GetIncomingTransport()
    {
      return routingTransport;
    }

    /// <summary>
    /// Gets a value indicating whether [is offline simulation].
    /// </summary>
    /// <value><c>true</c> if [is offline simulation]; otherwise, <c>false</c>.</value>
    /// <remarks>Checks to see if the Driver is configured to use Offline Simulation Mode.</remarks>
    public bool IsOfflineSimulation
    {
      get { return TypeAndMode.HasFlag(DriverApiType.Simulation); }
    }


    /// <summary>Gets the settings.</summary>
    /// <value>The settings.</value>
    public IPalPlusDriverSettings Settings
    {
      get { return _driverSettings; }
    }

    /// <summary>Gets the driver type and operating mode.</summary>
    /// <value>The driver type and operating mode.</value>
    public DriverApiType TypeAndMode { get; private set; }

    /// <summary>
    /// Gets the outgoing transport.
    /// </summary>
    /// <returns>The transport used for outgoing commands.</returns>
    ITransportFactory IRoutingController.GetOutgoingTransport()
    {
      return machineRemoteService.TransportFactory;
    }

    /// <summary>
    /// Gets the state of the channel.
    /// </summary>
    /// <value>The state of the channel.</value>
    internal ChannelState ChannelState
    {
      get { return machineRemoteService.ChannelState; }
    }

    /// <summary>
    /// Gets the client identifier.
    /// </summary>
    public Guid ClientId
    {
      get { return machineControlService.ClientId; }
    }

    /// <summary>
    /// Gets the description.
    /// </summary>
    public string Description
    {
      get { return description; }
    }

    /// <summary>
    /// Recovers the client identifier.
    /// </summary>
    /// <param name="instanceName">Name of the PalPlus service instance.</param>
    /// <returns>The client ID to be used.</returns>
    internal Guid RecoverClientId(string instanceName)
    {
      var clientId = Guid.Empty;
      try
      {
        var recoveryRegistry = DriverRegistry.GetClientIDsRegistryKey();
        if (recoveryRegistry != null && recoverLocks)
        {
          // The value name is the service instance name, so each instance keeps its own stored
          // client id.
          var storedClientId = (string) recoveryRegistry.GetValue(instanceName, null);
          if (!string.IsNullOrEmpty(storedClientId))
          {
            logger.Warn("Recovering client {0} from an unexpected shutdown.", storedClientId);
            clientId = new Guid(storedClientId);
          }
        }
      }
      catch (FormatException)
      {
      }
      catch (PalException)
      {
      }
      // A missing, empty or malformed stored id yields a fresh Guid, so the method never returns
      // Guid.Empty.
      return clientId == Guid.Empty ? Guid.NewGuid() : clientId;
    }

    /// <summary>
    /// Stores the client identifier for lock recovery.
    /// </summary>
    /// <param name="instanceName">Name of the PalPlus instance.</param>
    internal void StoreClientId(string instanceName)
    {
      // When lock recovery is off, the registry is neither written nor read, so later startups get
      // a new client id.
      if (!recoverLocks) return;

      try
      {
        var recoveryRegistry = DriverRegistry.GetClientIDsRegistryKey();
        if (recoveryRegistry != null)
        {
          // Registry failures are ignored; if the write fails, locks simply are not recovered
          // after a crash.
          recoveryRegistry.SetValue(instanceName, ClientId);
        }
      }
      catch (System.Security.SecurityException)
      {
      }
      catch (UnauthorizedAccessException)
      {
      }
      catch (IOException)
      {
      }
    }

    /// <summary>
    /// Removes the client identifier for not recovering locks.
    /// </summary>
    /// <param name="instanceName">Name of the PalPlus instance.</param>
    internal void RemoveClientId(string instanceName)
    {
      if (!recoverLocks) return;

      try
      {
        var recoveryRegistry = DriverRegistry.GetClientIDsRegistryKey();
        if (recoveryRegistry != null)
        {
          // The false argument means a missing value is not an error.
          recoveryRegistry.DeleteValue(instanceName, false);
        }
      }
      catch (System.Security.SecurityException)
      {
      }
      catch (UnauthorizedAccessException)
      {
      }
      catch (IOException)
      {
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [recover locks].
    /// </summary>
    /// <value><c>true</c> if [recover locks]; otherwise, <c>false</c>.</value>
    internal static bool RecoverLocks
    {
      get { return recoverLocks; }
      set { recoverLocks = value; }
    }


    /// <summary>
    /// Handles the event message received.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="args">The args.</param>
    private void HandleEventMessageReceived(object message, object args)
    {
      var eventMessage = message as EventMessageType;
      if (eventMessage != null)
      {
        eventingService.OnEventAvailable(eventMessage);
      }
    }

    /// <summary>
    /// Handles the notification received.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="NotificationEventArgs"/> instance containing the event data.</param>
    private void HandleNotificationReceived(object sender, Telbezo.Palplus.Base.NotificationEventArgs e)
    {
      if (disposed) return;

      logger.Trace("Notification Received: {0}", e.NotificationEvent);
      switch (e.NotificationEvent)
      {
        case Notification.SendingImage:
          foreach (var api in APIs)
          {
            api.UpdateBusyState(true);
          }

          break;
        case Notification.Busy:

          // A Busy notification from the machine is passed on to subscribers as
          // DriverNotProcessing with no named target.
          var args = new NotificationEventArgs(null,
                                               PalPlusNotificationEvent.DriverNotProcessing,
                                               true, DateTime.Now);
          FireNotificationReceived(args);
          break;
        case Notification.Ready:
        case Notification.Error:
        case Notification.Waiting:
        case Notification.PosterMissingError:
          break;
      }
    }

    /// <summary>
    /// FireNotificationReceived
    /// </summary>
    /// <param name="args"></param>
    internal void FireNotificationReceived(NotificationEventArgs args)
    {
      if(NotificationReceived == null) return;

      NotificationReceived(this, args);
    }

    /// <summary>
    /// Handles the status message changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="StatusEventArgs"/> instance containing the event data.</param>
    private void HandleStatusMessageChanged(object sender, StatusEventArgs e)
    {
      if (e.StatusMessage != null && e.StatusMessage != null)
      {
        // A message whose context is empty or matches this client is kept as is; any other context
        // is replaced by a placeholder that carries only the foreign context.
        if (e.StatusMessage.Context == Guid.Empty || e.StatusMessage.Context.ToString() == ClientId.ToString())
        {
          statusMessage = e.StatusMessage;
        }
        else
        {
          // Returning a new status message that does not belong to this client
          statusMessage = new StatusMessage(e.StatusMessage.Context.ToString(), null, "Serving request from other client");
        }

        if (StatusMessageChanged != null)
          StatusMessageChanged(this, new StatusMessageEventArgs(e.StatusMessage.GetLocalizedMessage() ?? e.StatusMessage.Message));
      }
    }

    /// <summary>
    /// Gets the state of the driver connection.
    /// </summary>
    /// <value>The state of the driver connection.</value>
    public ConnectionState ConnectionState
    {
      get { return machineRemoteService != null ? machineRemoteService.ConnectionState : ConnectionState.Disconnected; }
    }


    /// <summary>
    /// Gets the state of the driver.
    /// </summary>
    /// <value>The state of the driver.</value>
    public PalPlusDriverState DriverStatus
    {
      get
      {
        // Connection states other than the three listed fall through to the API checks, so Busy
        // takes precedence over Processing and Ready is the default.
        switch (ConnectionState)
        {
          case ConnectionState.Disconnected:
            return PalPlusDriverState.NotConnected;
          case ConnectionState.Initializing:
            return PalPlusDriverState.Initializing;
          case ConnectionState.Reinitializing:
            return PalPlusDriverState.Reinitializing;
        }

        // Is Busy even if Image is being sent!
        if (APIs.Any(api => api.IsBusy))
          return PalPlusDriverState.Busy;
        // Is Processing after the images are sent but the driver still waiting for feedbacks `IMView` callback and may timeout.
        if (APIs.Any(api => api.IsProcessing))
          return PalPlusDriverState.Processing;
      
        return PalPlusDriverState.Ready;
      }
    }

    /// <summary>
    /// Gets the local ip address.
    /// </summary>
    /// <returns>The local IP address.</returns>
    private IPAddress GetLocalIPAddress()
    {
      if (!NetworkInterface.GetIsNetworkAvailable()) return null;

      var localAddrs = Dns.GetHostEntry(Dns.GetHostName());
      return localAddrs.AddressList.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork);
    }

    /// <summary>
    /// Gets the Host name.
    /// </summary>
    /// <returns>The local host name.</returns>
    private string GetHostName()
    {
      if (!NetworkInterface.GetIsNetworkAvailable()) return null;

      string host = Dns.GetHostName();
      var localAddrs = Dns.GetHostEntry(host);
      if (localAddrs == null)
      {
        return host;
      }
      return localAddrs.HostName;
    }

    /// <summary>
    /// Use this method to start up the driver on a specific <see cref="IPEndPoint"/>.
    /// The driver listens to the defined IP Address port and at the same time gives Robot clients the opportunity to connect to the specified port.
    /// In other words acts as a proxy to the robot.
    /// </summary> 
    /// <param name="driverEndpoint">The IPEndPoint used by the drivers proxy server.
    /// <para>You can use IPAddress.Any, IPAddress.None, IPAddress.IPv6Any as well as any arbitrary IP address "0.0.0.0".</para>
    /// </param>
    /// <exception cref="DriverException">Driver is already started up.</exception>
    public void Startup(IPEndPoint driverEndpoint)
    {
      Startup(driverEndpoint, false);
    }

    /// <summary>
    /// Use this method to start up the driver on a specific <see cref="IPEndPoint"/>.
    /// The driver listens to the defined IP Address port and at the same time gives Robot clients the opportunity to connect to the specified port.
    /// In other words acts as a proxy to the robot.
    /// </summary>
    /// <param name="driverEndpoint">The <see cref="IPEndPoint"/> used by the drivers proxy server.<para>You can use <seealso cref="IPAddress.Any"/> or <seealso cref="IPAddress.None"/>.</para></param>
    /// <param name="legacyIpAddressAnyMode">Boolean flag regarding Host name detection when using IPAddress.Any.</param>
    /// <exception cref="DriverException">Driver is already started up.</exception>
    public void Startup(IPEndPoint driverEndpoint, bool legacyIpAddressAnyMode)
    {
      if (IsRunning)
        throw new DriverException(string.Concat("Driver is already started up, listening on ", listeningEndpoint));

      if (driverEndpoint == null)
        throw new ArgumentNullException("driverEndpoint");

      // With IPAddress.Any the advertised host must be a real name or address that clients can
      // reach. The host name is tried first, then the first IPv4 address, and startup fails if
      // neither is available.
      if (IPAddress.Any.Equals(driverEndpoint.Address))
      {
        string host = null;
        // Legacy mode skips host-name detection and always advertises the IPv4 address.
        if (!legacyIpAddressAnyMode)
        {
          host = GetHostName();
        }

        // In case host name detection fails, we switch back to IP detection
        if (string.IsNullOrEmpty(host))
        {
          var ip = GetLocalIPAddress();
          if (ip != null)
            host = ip.ToString();
        }

        if (host == null) throw new DriverException("There is no active Networking interface for IPAddress.Any usage!");
        HostAddress.Host = host;
      }
      else
      {
        HostAddress.Host = driverEndpoint.Address.ToString();
      }

      HostAddress.Port = driverEndpoint.Port;
      HostAddress.TransportProtocol = TransportProtocol.Tcp;

      listeningEndpoint = driverEndpoint;

      // The router is started before the None address is rejected below, so a None endpoint skips
      // the router and then throws, leaving routingStarted false.
      if (!IsOfflineSimulation && routerService != null && !IPAddress.None.Equals(listeningEndpoint.Address))
      {
        routerService.Start(listeningEndpoint);
      }

      if (IPAddress.None.Equals(driverEndpoint.Address))
        throw new ArgumentException("IPAddress.None is not a valid Address");

      logger.Info("Driver Startup: listening to clients on endpoint {0}.", driverEndpoint);

      routingStarted = true;
    }

    /// <summary>
    /// Shut down driver Proxy to Robot.
    /// </summary>
    public void Shutdown()
    {
      if (routingStarted)
      {
        logger.Info("Driver shutdown..");

        try
        {
          if (routerService != null)
          {
            routerService.Stop();
          }
        }
        catch (TimeoutException exception)
        {
          logger.ErrorException("Cannot shutdown service host.", exception);
        }
        catch (CommunicationObjectFaultedException exception)
        {
          logger.ErrorException("Cannot shutdown service host.", exception);
        }
        finally
        {
          logger.Info("Driver shutdown completed.");
        }

        // routingStarted is cleared even if Stop timed out or faulted, so Startup can be called
        // again.
        routingStarted = false;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [enable keep alive].
    /// </summary>
    /// <value><c>true</c> if [enable keep alive]; otherwise, <c>false</c>.</value>
    internal bool EnableKeepAlive { get; set; }

    /// <summary>
    /// Gets the status message.
    /// </summary>
    /// <value>The status message.</value>
    internal StatusMessage StatusMessage
    {
      get {
        // With no cached message, the status is fetched from the script API.
        if (statusMessage == null && ScriptApi != null)
          return ScriptApi.GetStatusMessage(statusMessage);
        return statusMessage;
      }
    }

    /// <summary>
    /// Gets the status message text.
    /// </summary>
    /// <value>The status message text.</value>
    public string StatusMessageText
    {
      get
      {
        try
        {
          // The fetched message is cached, so later reads do not query the script API again.
          statusMessage = StatusMessage;
          if (statusMessage != null && statusMessage.Message != null)
          {
            return statusMessage.GetLocalizedMessage();
          }
          return string.Empty;
        }
        catch (PalException ex)
        {
          throw ServiceBase.RaiseInternalDriverError(ex);
        }
        catch (TimeoutException ex)
        {
          throw ServiceBase.RaiseDriverCommunicationError(ex);
        }
      }
    }

    /// <summary>
    /// Gets a value indicating if the driver has been started.
    /// </summary>
    public bool IsRunning
    {
      get { return routingStarted; }
    }

    /// <summary>
    /// Gets the _palPlusServices.
    /// </summary>
    internal IServiceFactory PalPlusServices
    {
      get { return palPlusServiceFactory; }
    }

    #region IPalPlusDriver Members

    /// <summary>
    /// Gets the service locator.
    /// </summary>
    /// <value>The services.</value>
    internal ServiceLocator ServiceLocator { get; private set; }
    public IServiceLocator Services
    {
      get { return ServiceLocator; }
    }

    #endregion


    internal RobotInformationCenter RobotInformationCenter
    {
      get { return _robotInformationCenter; }
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="PalPlusDriver"/> is connected.
    /// </summary>
    /// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
    public bool IsConnected
    {
      get { return machineRemoteService.IsConnected; }
    }

    /// <summary>
    /// Handles the connection state changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ConnectionStateEventArgs"/> instance containing the event data.</param>
    private void HandleConnectionStateChanged(object sender, ConnectionStateEventArgs e)
    {
      if (e.State == ConnectionState.Connected)
      {
        // If it is a Remote Service then we need KeepAlive.
        if (machineRemoteService.ConnectedEndpoint.Host != IPAddress.None.ToString())
        {
          EnableKeepAlive = true;
        }

        // Busy flags are cleared only when coming from a not-connected or initializing state, not
        // on a repeated Connected event.
        if (_previousState == PalPlusDriverState.NotConnected
          || _previousState == PalPlusDriverState.Reinitializing
          || _previousState == PalPlusDriverState.Initializing)
        {
          foreach (var api in APIs)
          {
            api.UpdateBusyState(false);
          }
        }
      }
      else if (e.State == ConnectionState.Disconnected)
      {
        EnableKeepAlive = false;
      }
      OnDriverStatusChanged(new DriverStatusEventArgs(DriverStatus));
    }

    /// <summary>
    /// Called when [driver status changed].
    /// </summary>
    /// <param name="args">The <see cref="DriverStatusEventArgs"/> instance containing the event data.</param>
    private void OnDriverStatusChanged(DriverStatusEventArgs args)
    {
      // Store State
      var oldStatus = _previousState;
      
      // DriverStatus property is computationally expensive because is an API Layer wrapper
      // we do this only once!
      var hasChanged = false;
      // The lock covers only the compare-and-set of _previousState, so two threads cannot both
      // report the same transition; the handler is invoked outside the lock.
      lock (_driverChangeLock)
      {
        if (_previousState != args.Status)
        {
          hasChanged = true;
          _previousState = args.Status;
        }
      }

      if (hasChanged)
      {
        logger.Info("Driver state changed from {0} to ==> {1}", oldStatus, args.Status); 
        if (DriverStatusChanged != null)
        {
          DriverStatusChanged(this, args);
        }
      }
    }

    internal void FireOnDriverStatusChanged()
    {
      OnDriverStatusChanged(new DriverStatusEventArgs(DriverStatus));
    }

    /// <summary>
    /// Preconnects the specified host.
    /// </summary>
    /// <param name="host">The host.</param>
    /// <returns>True if pre-connect succeeded; otherwise False.</returns>
    /// <exception cref="PalNotFoundException">Remote endpoint is not reachable.</exception>
    internal bool PreConnect(string host)
    {
      if (string.IsNullOrEmpty(host))
        throw new ArgumentNullException("host");

      var isPreConnectRun = false;

      // This sentinel host means: preconnect using the built-in default configuration rather than
      // a network host.
      if (host == "0.DEFAULT.CONFIGURATION.0")
      {
        // set simulation to offline pren. config. file
        using (IPalPlusDataProvider configuration = PalPlusConfigurationBaseService.GetDefaultConfigurationDataProvider())
        {
          isPreConnectRun = machineRemoteService.PreConnect(configuration);
        }
      }
      else
      {
        isPreConnectRun = machineRemoteService.PreConnect(host);
      }

      if (isPreConnectRun)
        InitializeDriverServices(true);

      return isPreConnectRun;
    }

    /// <summary>
    /// Preconnects the specified configuration stream.
    /// </summary>
    /// <param name="configurationStream">The configuration stream.</param>
    /// <returns>True if pre-connect succeeded; otherwise False.</returns>
    /// <exception cref="PalNotFoundException">Remote endpoint is not reachable.</exception>
    internal bool PreConnect(Stream configurationStream)
    {
      if (configurationStream == null)
        throw new ArgumentNullException("configurationStream");

      var isPreConnectRun = machineRemoteService.PreConnect(configurationStream);
      if (isPreConnectRun)
        InitializeDriverServices(true);

      return isPreConnectRun;
    }

    private void InitializeDriverServices(bool preConnectionRun)
    {
      // Subscribers are first sent a disconnect and then a connect, so services rebuild from a
      // clean state after a preconnect.
      if (DisconnectDriver != null)
        DisconnectDriver(this, new DriverConnectionEventArgs { PreConnectRun = preConnectionRun });

      if (ConnectDriver != null)
        ConnectDriver(this, new DriverConnectionEventArgs { PreConnectRun = preConnectionRun });
    }

    /// <summary> Connect to a specific host. </summary>
    /// <param name="host">The host address.</param>
    /// <param name="port">The host port (0-65535).</param>
    /// <param name="role">Access Level to be used</param>
    /// <exception cref="NotFoundException">An error occurred establishing a channel to a remote Robot PalPlus service.
    /// -or-
    /// An error occurred while creating the local channel factory
    /// -or-
    /// Object referenced by the channel serving the request could not be found.</exception>
    /// <exception cref="PalNotFoundException">The validation registry is unavailable to perform the validation.</exception>
    /// <exception cref="AccessDeniedException">The specified role is not valid or the specified Host is already controlled by another client.</exception>
    internal void Connect(string host, int port, string role)
    {
      if (string.IsNullOrEmpty(host))
        throw new ArgumentNullException("host");

      _connectHost = host;

      // Ports outside 0 to 65535 are rejected, but _connectHost has already been recorded by then.
      if (port > 65535 || port < 0)
        throw new ArgumentException("The specified port is invalid.");

      // Every API layer validates the arguments before any connection is attempted, so a rejection
      // leaves the remote service untouched.
      foreach (var api in APIs)
      {
        api.CheckConnect(host, port, role);
      }

      if (IsOfflineSimulation)
      {
        logger.Info("Driver Offline Initialization");
      }
      else
      {
        logger.Info("Driver Connecting to {0}:{1} [{2}]", host, port, role);
      }

      // The client label sent to the service is the description plus the local host name and IP;
      // either can be empty when no network is available.
      machineRemoteService.Connect(host, port, role,
                                   string.Format("{0} [{1}({2})]", Description, GetHostName(), GetLocalIPAddress()));

      if (!IsOfflineSimulation)
      {
        routerService.StatusService = machineStatusService;
        var endpoint = machineRemoteService.ConnectedEndpoint;
        // The router forwards to the endpoint actually connected, which may differ from the host
        // and port requested.
        routerService.SetEndpoint(endpoint.Host, endpoint.Port);
      }

      // Features are replaced by what the connected service reports; Reset relies on these
      // features.
      Features = machineRemoteService.Features;

      // Connect API Layersr
      foreach (var api in APIs)
      {
        api.Connect(host, port, role);
      }

      // Cached robot helper data from a previous connection is discarded.
      if (_robot != null)
        _robot.Clear();

      InitializeDriverServices(false);

      _driverSettings.Connect();

      // The current status is pushed through the handler once, so subscribers get an initial
      // status without waiting for a change.
      var sm = StatusMessage;
      if (sm != null)
      {
        HandleStatusMessageChanged(this, new StatusEventArgs(sm));
      }
    }

    /// <summary>
    /// Disconnects this instance.
    /// </summary>
    internal void Disconnect()
    {
      try
      {       
        // Keep-alive is turned off first, so no busy-state query runs against a connection that is
        // being torn down.
        EnableKeepAlive = false;
        // Close The Apps.
        try
        {
          IPalPlusAppsLauncherService appLauncher = this.ServiceLocator.GetService<IPalPlusAppsLauncherService>();
          if (appLauncher != null)
          {
            appLauncher.CloseAllStartedApps();
          }
        }
        catch (Exception)
        {
          
        }

        _driverSettings.Disconnect();

        // Disconnect API Layersr
        foreach (var api in APIs)
        {
          api.Disconnect();
        }

        if (_robot != null)
          _robot.Clear();
      }
      finally
      {
        // The nested finally blocks ensure that the signal processor is closed, DisconnectDriver
        // is raised and the remote service is disconnected, even if an earlier step throws.
        try
        {
          _signalProcessor.Close();
        }
        finally
        {
          try
          {
            // Only Register ConnectDriver in Driver service.
            // ETM-1044
            if (DisconnectDriver != null)
              DisconnectDriver(this, new DriverConnectionEventArgs());
          }
          catch (Exception ex)
          {
            logger.Error("Error handling DisconnectDriver." + ex.Message, ex);
          }
          machineRemoteService.Disconnect();
        }
      }
    }


    /// <summary>
    /// Gets or sets the script API.
    /// </summary>
    /// <value>The script API.</value>
    internal ScriptApiLayer ScriptApi { get; set; }

    /// <summary>
    /// Gets or sets the direct API.
    /// </summary>
    /// <value>The direct API.</value>
    internal DirectApiLayer DirectApi { get; set; }

    /// <summary>
    /// Gets the APIs available.
    /// </summary>
    /// <value>The available APIs.</value>
    internal IEnumerable<BaseApiLayer> APIs
    {
      get
      {
        if (ScriptApi != null)
          yield return ScriptApi;

        if (DirectApi != null)
          yield return DirectApi;
      }
    }

    /// <summary>
    /// Allows the maintenance access.
    /// </summary>
    /// <param name="verifyLock">if set to <c>true</c> [verify lock].</param>
    /// <returns><c>true</c> if maintenance access was granted, else <c>false</c></returns>
    public bool AllowMaintenanceAccess(bool verifyLock)
    {
      // The script API takes precedence; the direct API is asked only when there is no script API,
      // and with neither the result is false.
      if (ScriptApi != null)
      {
        var result = ScriptApi.AllowMaintenanceAccess(verifyLock);
        logger.Trace("AllowMaintenanceAccess [{0}]  {1} API={2}", (result ? "Allowed" : "NotAllowed"),
                     (verifyLock ? "verifyLock" : ""), "ScriptApi");
        return result;
      }
      else if (DirectApi != null)
      {
        var result = DirectApi.AllowMaintenanceAccess(verifyLock);
        logger.Trace("AllowMaintenanceAccess [{0}]  {1} API={2}", (result ? "Allowed" : "NotAllowed"),
                     (verifyLock ? "verifyLock" : ""), "DirectApi");
        return result;
      }

      return false;
    }

    /// <summary>
    /// Recovers the API clients with the specified previous client identifier.
    /// </summary>
    /// <param name="previousClientId">The previous client identifier.</param>
    internal void Recover(Guid previousClientId)
    {
      // After the API layers recover locks held under the previous client id, a status event is
      // raised so listeners see the new state.
      foreach (var api in APIs)
        api.Recover(previousClientId);

      FireOnDriverStatusChanged();
    }

    /// <summary>
    /// Called when [unhandled exception].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="UnhandledExceptionEventArgs"/> instance containing the event data.</param>
    private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      var exception = e.ExceptionObject as Exception;
      if (exception != null)
      {
        logger.FatalException("Fatal exception occurred.", exception);
      }
      else
      {
        logger.Fatal("A fatal error occurred");
      }
    }

    /// <summary>Disposes the specified disposing.</summary>
    /// <param name="disposing">if set to <c>true</c> [disposing].</param>
    internal void Dispose(bool disposing)
    {
      // Dispose is idempotent only after a disposing call, because disposed is set only when
      // disposing is true.
      if (disposed)
        return;

      // Handlers are removed even on the finalizer path so that the services stop calling back
      // into a dead instance.
      if (machineRemoteService != null)
      {
        machineRemoteService.ConnectionStateChanged -= HandleConnectionStateChanged;
      }
      if (machineStatusService != null)
      {
        machineStatusService.StatusMessageChanged -= HandleStatusMessageChanged;
        machineStatusService.NotificationReceived -= HandleNotificationReceived;
      }

      // The handler is registered by the static constructor, so removing it here also stops
      // logging for every other driver instance in the AppDomain.
      AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;

      if (disposing)
      {
        // Setting disposed first makes the keep-alive loop exit at its next check, and makes
        // HandleNotificationReceived ignore any notification still arriving.
        disposed = true;
        try
        {
          // Stop Threads.
          Task t1 = null;
          Task t2 = null;
          // The router and eventing services are disposed on worker tasks that run alongside the
          // rest of the teardown; both are awaited before the remote service and proxy are closed.
          if (routerService != null)
            t1 = Task.Factory.StartNew(() => routerService.Dispose());
          if (eventingService != null)
            t2 = Task.Factory.StartNew(() => eventingService.Dispose());

          if (ServiceLocator != null)
            ServiceLocator.Dispose();
          
          _driverSettings.Dispose();

          // dispose the apis.
          foreach (var api in APIs)
          {
            api.Dispose();
          }

          // dispose robot and its helpers
          if (_robot != null)
          {
            _robot.Dispose();
          }

          if (t1 != null)
            t1.Wait();
          if (t2 != null)
            t2.Wait();

          // Dispose RobotServices e.g. Assets etc.
          if (Remote != null)
            ((IDisposable) Remote).Dispose();
          
          // Close `Remote` Service ClientProxy
          var remoteRobotService = machineStatusService as RemotePalPlusMachineService;
          if (remoteRobotService != null)
          {
            remoteRobotService.Dispose();
          }

          // Close KeepAlive Thread.
          if (_keepAliveThread != null)
          {
            // Aborting is what ends the keep-alive thread if it is asleep. RunKeepAlive catches
            // the ThreadAbortException and calls ResetAbort, so the abort does not reach the
            // unhandled-exception handler.
            _keepAliveThread.Abort();
          }
        }
        catch (Exception exception)
        {
          logger.Error(exception.Message);
        }
      }
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources. Clean up the machine connections etc.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases unmanaged resources and performs other cleanup operations before the
    /// <see cref="PalPlusDriver"/> is reclaimed by garbage collection.
    /// Clean up the machine connections etc - when object is collected by the GC.
    /// </summary>
    ~PalPlusDriver()
    {
      Dispose(false);
    }


    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
    public override string ToString()
    {
      return string.Format("<PALDriver[{0}] {1}, Proxy:{2}>", _connectHost, description, HostAddress);
    }

    /// <summary>
    /// Resets this instance.
    /// Make sure the driver is in a known state before continuing. Any commands that are executing or waiting to execute are aborted.
    ///
    /// Reset and Abort will throw an exception if it cannot obtain a lock
    /// because the head may be executing a command.
    /// If that happens, use <see cref="PalPlusDriver.AllowMaintenanceAccess"/> to obtain a lock,
    /// then call Reset or Abort.
    /// 
    /// </summary>
    /// <returns>True if reset was successful; otherwise False.</returns>
    internal bool Reset()
    {
      // In offline simulation there is no robot to reset, so this reports success without doing
      // anything.
      if (IsOfflineSimulation)
        return true;

      // Reset only runs from Ready; a Busy, Processing or not-connected driver throws here rather
      // than aborting work that is still running.
      if (DriverStatus != PalPlusDriverState.Ready)
        throw new DriverOperationFailedException("The Driver is not Ready!" + DriverStatus);

      // The cast assumes the direct execution service is a PalPlusDriverDirectService; any other
      // implementation throws InvalidCastException here, before the try below.
      var driverDirectService = (PalPlusDriverDirectService) Services.GetDirectExecutionService();
      var schedulerService = Services.GetSchedulerService();

      // Locks this client already holds are released first so the exclusive lock taken below can
      // be acquired.
      if (driverDirectService != null && driverDirectService.IsLocked)
        driverDirectService.Unlock();

      if (schedulerService != null && schedulerService.IsLocked)
        schedulerService.Unlock();

      // When the service advertises IMachineExecutionService, a single ResetAll replaces the
      // per-head reset sessions below, and the method returns from this block without reaching the
      // DirectApi path.
      if (Features.IsActive(ProtocolFeatures.IMachineExecutionService))
      {
        try
        {
          PalPlusServices.GetService<IMachineExecutionService>().ResetAll(ClientId);

          if (driverDirectService != null)
            driverDirectService.InvalidateSessions();
          return true;
        }
        catch (Exception exception)
        {
          logger.TraceException("ResetAll", exception);
          return false;
        }
        finally
        {
          // Unlock runs again here after the unlocks above, so any lock taken while ResetAll was
          // running is also released, whether ResetAll succeeded or threw.
          if (driverDirectService != null)
            driverDirectService.Unlock();
          if (schedulerService != null)
            schedulerService.Unlock();
        }
      }

      if (driverDirectService == null)
        throw new DriverOperationFailedException("The DirectApi services are not available!");

      try
      {
        // A dual-head robot needs the DualHeadExclusive lock so both heads can be reset in turn; a
        // single-head robot takes only the left head.
        var isDualHead = Services.GetConfigurationService().SystemInformation.RobotType == PALRobotType.DualHead;

        if (isDualHead)
          driverDirectService.Lock(PalPlusResourceLockType.DualHeadExclusive);
        else
          driverDirectService.Lock(PalPlusResourceLockType.LeftHeadExclusive);

        IDirectExecutionSession session = driverDirectService.CreateExecutionSession("Isolated Driver Reset Left Head Session",
                                                           PalPlusResourceType.LeftHead,
                                                           true);
        try
        {
          // create a reset activity
          var activity = session.CreateActivity(typeof (Telbezo.Palplus.PalPlusObjects.Activities.Reset).Name);
          // and exectute it on the session
          session.Execute(activity);
        }
        finally
        {
          session.Dispose();
        }

        if (isDualHead)
        {
          IDirectExecutionSession session2 =
            driverDirectService.CreateExecutionSession("Isolated Driver Reset Right Head Session",
                                                       PalPlusResourceType.RightHead,
                                                       true);
          try
          {
            // create a reset activity
            var activity2 = session2.CreateActivity(typeof (Telbezo.Palplus.PalPlusObjects.Activities.Reset).Name);
            // and exectute it on the session
            session2.Execute(activity2);
          }
          finally
          {
            session2.Dispose();
          }
        }

        // Reset invalidates existing direct sessions, so sessions opened before the reset must not
        // be reused.
        driverDirectService.InvalidateSessions();

        return true;
      }
      catch (Exception exception)
      {
        // Errors are logged at trace level only and turned into false; callers learn of a failure
        // only through the return value.
        logger.TraceException("Reset", exception);
        return false;
      }
      finally
      {
        // Runs on every path out of the outer try, including a failed Lock or
        // CreateExecutionSession, so the exclusive head lock taken above never outlives this call.
        driverDirectService.Unlock();
      }
    }
  }
}
