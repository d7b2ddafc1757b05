/*
 * Manages a remote terminal's lifecycle on top of the machine services. Either Initialize overload
 * stores the services, subscribes to connection and notification events and shows the splash
 * screen; it must run before Connect. Connect opens the link on a thread-pool thread and writes
 * progress and errors to the splash screen. The first change from Disconnected to Connected sets
 * the culture, synchronises the display clock, and creates, starts and shows the terminal
 * application on the UI thread. Machine state notifications resync the clock while connected.
 * Disconnect hides the terminal behind the splash screen and drops the link; Dispose releases the
 * terminal application and remote service once; an unhandled terminal exception shows the error
 * and disposes the initializer.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.ServiceModel;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Remote.Utils;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Scheduler.Remote;
using System.Net.Sockets;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.LocalTerminal
{
    public class RemoteTerminalInitializer : IDisposable
    {
        /// <summary>
        /// Rows of the splash screen that SetStatus writes to: the prompt goes to row 3 and the
        /// status message to row 4.
        /// </summary>
        private const int PromptRow = 3;
        private const int StatusMessageRow = 4;

        private static readonly Logger logger = LogManager.GetLogger(typeof(RemoteTerminalInitializer).FullName);
        /// <summary>
        /// Created on the first successful connection and reused on later reconnects; until then it
        /// is null.
        /// </summary>
        private TerminalApplication terminalApplication;
        private IMachineControlService controlService;
        private IMachineStatusService statusService;
        private IMachineExecutionService executionService;
        private IMachineDataService dataService;
        private IMachineMaintenanceService maintenanceService;
        private IMachineRemoteService remoteService;
        private RemoteTerminalControl controlHost;
        /// <summary>
        /// Set once by Dispose; after that Connect and Disconnect return without doing anything.
        /// </summary>
        private Boolean disposed;
        /// <summary>
        /// Passed to the terminal application when it is created, so it must hold every service the
        /// terminal resolves.
        /// </summary>
        private IServiceFactory serviceFactory;

        public RemoteTerminalInitializer()
        {
        }

        /// <summary>
        /// Every service and the host are required here, unlike the factory overload, which checks
        /// only the remote and status services.
        /// </summary>
        public void Initialize(IMachineControlService controlService, IMachineDataService dataService, IMachineExecutionService executionService, IMachineMaintenanceService maintenanceService, IMachineStatusService statusService, IMachineRemoteService remoteService, RemoteTerminalControl controlHost)
        {
            if (controlService == null) throw new ArgumentNullException("controlService");
            if (dataService == null) throw new ArgumentNullException("dataService");
            if (executionService == null) throw new ArgumentNullException("executionService");
            if (maintenanceService == null) throw new ArgumentNullException("maintenanceService");
            if (statusService == null) throw new ArgumentNullException("statusService");
            if (remoteService == null) throw new ArgumentNullException("remoteService");
            if (controlHost == null) throw new ArgumentNullException("controlHost");

            ServiceLogging.LogComponentInformation(logger, "PALplus Remote Terminal", typeof(RemoteTerminalInitializer).Assembly);

            this.controlHost = controlHost;
            this.controlService = controlService;
            this.dataService = dataService;
            this.maintenanceService = maintenanceService;
            this.statusService = statusService;
            this.executionService = executionService;
            this.remoteService = remoteService;
            // The terminal application resolves its services from a factory: these, and the scheduler's on the same
            // remote robot, as the factory overload gets them.
            var services = new MutableServiceFactory();
            services.RegisterService<IMachineControlService>(controlService);
            services.RegisterService<IMachineDataService>(dataService);
            services.RegisterService<IMachineExecutionService>(executionService);
            services.RegisterService<IMachineMaintenanceService>(maintenanceService);
            services.RegisterService<IMachineStatusService>(statusService);
            services.RegisterService<IMachineRemoteService>(remoteService);
            // Same wrapping as in Launcher.Start, so scheduler services resolve against the same
            // remote connection as the machine services.
            this.serviceFactory = new RemoteSchedulerServiceFactory(services);

            remoteService.ConnectionStateChanged += this.HandleConnectionStateChanged;
            remoteService.ConnectionProgressUpdated += this.HandleConnectionProgressChanged;
            this.statusService.NotificationReceived += HandleNotificationReceived;

            // Display splash screen.
            ShowSplashScreen();
        }
        /// <summary>
        /// Any service the factory does not supply stays null. Only a missing remote or status
        /// service is rejected, because those are the ones whose events are subscribed below.
        /// </summary>
        public void Initialize(IServiceFactory serviceFactory, RemoteTerminalControl controlHost)
        {
            if (serviceFactory == null) throw new ArgumentNullException("serviceFactory");
            if (controlHost == null) throw new ArgumentNullException("controlHost");

            ServiceLogging.LogComponentInformation(logger, "PALplus Remote Terminal", typeof(RemoteTerminalInitializer).Assembly);

            this.controlHost = controlHost;
            this.serviceFactory = serviceFactory;

            // Find service instances.
            this.controlService = serviceFactory.GetService(typeof(IMachineControlService)) as IMachineControlService;
            this.dataService = serviceFactory.GetService(typeof(IMachineDataService)) as IMachineDataService;
            this.maintenanceService = serviceFactory.GetService(typeof(IMachineMaintenanceService)) as IMachineMaintenanceService;
            this.statusService = serviceFactory.GetService(typeof(IMachineStatusService)) as IMachineStatusService;
            this.executionService = serviceFactory.GetService(typeof(IMachineExecutionService)) as IMachineExecutionService;
            this.remoteService = serviceFactory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;

            if (this.remoteService == null)
                throw new ArgumentException("remoteService");

            if (this.statusService == null)
                throw new ArgumentException("statusService");

            this.remoteService.ConnectionStateChanged += this.HandleConnectionStateChanged;
            this.remoteService.ConnectionProgressUpdated += this.HandleConnectionProgressChanged;
            this.statusService.NotificationReceived += HandleNotificationReceived;

            // Display splash screen.
            ShowSplashScreen();
        }

        // keep SplashScreen here, so that it is consistent with the codes for desktop
        private Telbezo.Palplus.Base.ISplashScreen SplashScreen
        {
            get
            {
                return controlHost.SplashScreen;
            }
        }

        /// <summary>
        /// Both this and ConnectionState report "not connected" before Initialize has stored a
        /// remote service.
        /// </summary>
        public bool IsConnected
        {
            // Only the Connected state counts as connected; intermediate states do not.
            get { return remoteService != null && remoteService.ConnectionState == ConnectionState.Connected; }
        }

        public ConnectionState ConnectionState
        {
            get
            {
                if (this.remoteService == null) { return ConnectionState.Disconnected; }
                return this.remoteService.ConnectionState;
            }
        }

        /// <summary>
        /// Completed over TotalTasks as a percentage, rounded with Math.Round. For example, 3 of 8
        /// gives 37.5, which rounds to even, giving 38.
        /// </summary>
        private void HandleConnectionProgressChanged(object sender, ConnectionProgressEventArgs args)
        {
            SetStatus(null, args.StatusText);

            if (controlHost.InvokeRequired)
            {
                SplashScreen.ProgressPercent = (int)Math.Round(100.0d * ((double)args.Completed / (double)args.TotalTasks));
            }
        }

        /// <summary>
        /// A null argument leaves that row as it was, so callers can update the prompt and the
        /// status independently.
        /// </summary>
        void SetStatus(string prompt, string statusMessage)
        {
            if (statusMessage != null) SplashScreen.Write(StatusMessageRow, statusMessage);
            if (prompt != null) SplashScreen.Write(PromptRow, prompt);
        }

        /// <summary>
        /// Reposts itself to the UI thread with BeginInvoke when called from another thread. It
        /// resets the progress and both text rows before showing, so old errors do not linger.
        /// </summary>
        void ShowSplashScreen()
        {
            if (controlHost.InvokeRequired)
            {
                controlHost.BeginInvoke(new Action(ShowSplashScreen));
            }
            else if (!controlHost.IsDisposed)
            {
                SplashScreen.ProgressPercent = 0;
                SplashScreen.Write(StatusMessageRow, string.Empty);
                SplashScreen.Write(PromptRow, string.Empty);
                SplashScreen.Show();
            }
        }

        void HandleConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            // Only a direct change from Disconnected to Connected starts the terminal, so other
            // state changes do not create or show it again.
            if (e.State == ConnectionState.Connected && e.PreviousState == ConnectionState.Disconnected)
            {
                //
                // Terminal connecting routines.  Create & connect terminal resources, open views, etc.
                // This block should initialize and show the terminal screen upon successful connection to a controller.
                //
                Action action = () =>
                {
                    SystemSettings settings = this.maintenanceService.GetSystemSettings();
                    // The cultures are set on whichever thread runs the action, which is the UI
                    // thread when the call is marshalled below. A missing UI culture falls back to
                    // en-US.
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(settings.UICulture ?? "en-US");
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(settings.Culture ?? "");

                    // Set the this terminal display time
                    UpdateSettings();

                    // The application is created and registered only once; a reconnect only
                    // activates and shows the existing one.
                    if (terminalApplication == null)
                    {
                        // Create terminal shell.
                        TerminalShell shell = new TerminalShell(controlHost, controlHost.TerminalControlHost);

                        // Create and start terminal.  The terminal should take ownership of the splash screen
                        // and close it when necessary.
                        terminalApplication = new TerminalApplication(this.serviceFactory, shell, this.SplashScreen);
                        // Subscribed before the service is started, so exceptions raised during
                        // start-up also reach the handler.
                        terminalApplication.UnhandledException += this.HandleUnhandledException;
                        AppEnvironment.Services.RegisterService(terminalApplication);
                        AppEnvironment.Services.Start(terminalApplication);
                    }

                    // Activate and show terminal.
                    terminalApplication.Activate();
                    terminalApplication.Show();
                };

                // make sure UI thread can do this work.
                if (controlHost.InvokeRequired)
                {
                    // The connection event arrives on a non-UI thread in that case, and creating
                    // and showing views must happen on the control's thread.
                    controlHost.BeginInvoke(action);

                }
                else
                {
                    action();
                }
            }
        }

        void HandleNotificationReceived(object sender, NotificationEventArgs e)
        {
            // Resyncs the display clock on every machine state change, but only while the link is
            // fully connected.
            if (e.NotificationEvent == Notification.MachineStateChanged && this.remoteService != null && this.remoteService.ConnectionState == ConnectionState.Connected)
            {
                UpdateSettings();
            }
        }

        /// <summary>
        /// A PalException from the clock sync is logged here, so a failed resync never breaks
        /// connecting or notification handling.
        /// </summary>
        private void UpdateSettings()
        {
            try
            {
                SynchronizeDisplayTime();
            }
            catch (PalException exception)
            {
                logger.ErrorException("Cannot update system settings.", exception);
            }
        }

        /// <summary>
        /// Does nothing when the host control is gone. Otherwise, even if showing the error fails,
        /// the finally block still marks the exception handled, deactivates the terminal and
        /// disposes this initializer, which ends later Connect and Disconnect calls.
        /// </summary>
        private void HandleUnhandledException(object sender, UnhandledTerminalExceptionArgs e)
        {
            if (controlHost != null && !controlHost.IsDisposed)
            {
                try
                {
                    this.ShowSplashScreen();
                    this.SetStatus("Error", e.Exception.Message);
                }
                finally
                {
                    e.Handled = true;

                    this.terminalApplication.Deactivate();
                    this.Dispose();
                }
            }
        }

        /// <summary>
        /// The offset is the controller's UTC minus local UTC, plus the controller's zone offset
        /// minus the local zone offset. For example, a controller clock 2 minutes ahead in UTC+1,
        /// seen from a UTC+0 machine, gives 1 hour 2 minutes.
        /// </summary>
        private void SynchronizeDisplayTime()
        {
            try
            {
                // Only set the offset between UTC time on the controller (and its locale's offset from
                // UTC).  Also consider our locale's offset from UTC.
                SystemSettings settings = this.maintenanceService.GetSystemSettings();
                if (settings != null)
                {
                    DateTime utcNow = this.maintenanceService.GetDateTime().ToUniversalTime();
                    // An unknown time zone ID throws TimeZoneNotFoundException, which is swallowed
                    // below and leaves AppEnvironment.TimeOffset unchanged.
                    TimeZoneInfo zone = TimeZoneInfo.FindSystemTimeZoneById(settings.TimeZone);
                    TimeZoneInfo localZone = TimeZoneInfo.Local;

                    DateTime localUtcNow = DateTime.UtcNow;
                    AppEnvironment.TimeOffset = (utcNow - localUtcNow)
                        + (zone.GetUtcOffset(localUtcNow) - localZone.GetUtcOffset(utcNow));
                }
            }

            catch (TimeZoneNotFoundException) { }

            catch (PalException exception)
            {
                logger.ErrorException("Unable to synchronize time.", exception);
            }
        }

        /// <summary>
        /// Returns at once and connects in the background; success shows up later through
        /// HandleConnectionStateChanged. Initialize must have run, since remoteService and the
        /// splash screen are used here.
        /// </summary>
        public void Connect(string host, int port)
        {
            if (host == null) throw new ArgumentNullException("host");

            if (disposed) return;

            // Connect in background thread.
            ThreadPool.QueueUserWorkItem(o =>
            {
                SetStatus(string.Format("Connecting to {0}", host), null);
                Exception error = null;
                try
                {
                    // Communication, socket, timeout and PalException failures are all collected
                    // into one error and shown on the splash screen below.
                    remoteService.Connect(host, port, null, "Remote Client(Terminal)");
                }
                catch (CommunicationException exception)
                {
                    error = exception;
                }
                catch (SocketException exception)
                {
                    error = exception;
                }
                catch (TimeoutException exception)
                {
                    error = exception;
                }
                catch (PalException exception)
                {
                    error = exception;
                }
                if (error != null)
                {
                    SetStatus(string.Format("Error connecting to {0}.", host), error.Message);
                }

            });
        }

        /// <summary>
        /// The two steps are guarded separately, so a failure while deactivating the terminal still
        /// lets the remote link be closed.
        /// </summary>
        public void Disconnect()
        {
            if (disposed) return;

            try
            {
                if (terminalApplication != null)
                {
                    this.terminalApplication.Deactivate();
                    // Brings the splash screen back over the deactivated terminal view.
                    this.ShowSplashScreen();
                }
            }
            catch (PalException exception)
            {
                logger.ErrorException("Error while passivating terminal.", exception);
            }

            try
            {
                if (remoteService != null)
                {
                    remoteService.Disconnect();
                }
            }
            catch (PalException exception)
            {
                logger.ErrorException("Unable to disconnect from server.", exception);
            }

            catch (CommunicationException exception)
            {
                logger.ErrorException("Communication error while disconnecting.", exception);
            }

            catch (TimeoutException exception)
            {
                logger.ErrorException("Communication error while disconnecting.", exception);
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeat calls do nothing. The finalizer path only sets the flag,
        /// because managed objects may already be finalized by then.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    try
                    {
                        if (terminalApplication != null)
                        {
                            // Unregistered before disposal so the application environment no
                            // longer holds a disposed service.
                            AppEnvironment.Services.UnregisterService(terminalApplication);
                            terminalApplication.Dispose();
                        }
                    }
                    catch (Exception exception)
                    {
                        logger.ErrorException("Cannot dispose terminal application.", exception);
                    }

                    try
                    {
                        // The remote service is disposed only if its implementation supports
                        // IDisposable.
                        if (remoteService is IDisposable)
                        {
                            ((IDisposable)remoteService).Dispose();
                        }
                    }
                    catch (Exception exception)
                    {
                        logger.ErrorException("Cannot dispose remote service.", exception);
                    }
                }


                this.disposed = true;
            }
        }

        ~RemoteTerminalInitializer()
        {
            Dispose(false);
        }
        #endregion
    }
}
