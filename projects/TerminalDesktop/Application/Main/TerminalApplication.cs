/*
 * Hosts the terminal as an application service. It collects the machine, script, sample and
 * scheduler services, either passed in directly or resolved from a service factory. On Start it
 * builds the TerminalController, wraps the services in PalMachineServices, sets the main screen,
 * loads extension libraries and begins forwarding the controller's unhandled exceptions. Start
 * must precede Show, Activate, Deactivate and Stop, because only Start creates the controller
 * those calls use. Stop switches to the UI thread to show a shutdown message on the splash screen,
 * marks the service stopped and deactivates the controller, and Dispose releases the controller
 * and shell once.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Extensions;
    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusApi.Remote;
    using Telbezo.Palplus.Resources;
    using Telbezo.Palplus.Scheduler;

    using NLog;

    /// <summary>
    /// Represents a complete application that runs on the TerminalShell.
    /// </summary>
    public sealed class TerminalApplication : IDisposable, IApplicationService
    {
        #region Fields

        private static readonly Logger logger = LogManager.GetLogger(typeof(TerminalApplication).FullName);
        /// <summary>
        /// Set once by Dispose; Start checks it only when the state is Stopped.
        /// </summary>
        private bool disposed;
        private readonly ITerminalShell terminalShell;
        private readonly ISplashScreen splashScreen;
        private readonly IMachineControlService controlService;
        private readonly IMachineDataService dataService;
        private readonly IMachineExecutionService executionService;
        private readonly IMachineMaintenanceService maintenanceService;
        /// <summary>
        /// Assigned only by the IMachineLocalService constructor; every other constructor leaves it
        /// null, which makes PalMachineServices report IsRemote.
        /// </summary>
        private readonly IMachineLocalService localService;
        private readonly IMachineStatusService statusService;
        private readonly IScriptStorageService scriptStorageService;
        private readonly ISampleCreationService sampleCreationService;
        private readonly ISampleExecutionService sampleExecutionService;
        private readonly ISchedulerAdministrationService schedulerAdministrationService;

        /// <summary>
        /// Null until Start runs; Show, Activate and Deactivate dereference it without a check.
        /// </summary>
        private TerminalController controller;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when an unhandled exception occurs while this instance of TerminalApplication is running
        /// </summary>
        public event EventHandler<UnhandledTerminalExceptionArgs> UnhandledException;

        #endregion
        
        #region Constructors

        /// <summary>
        /// Remote overload: the remote service is accepted but not stored, so localService stays
        /// null and the resulting PalMachineServices reports IsRemote.
        /// </summary>
        public TerminalApplication(IMachineControlService controlService, IMachineDataService dataService, IMachineExecutionService executionService, IMachineRemoteService localService, IMachineMaintenanceService maintenanceService, IMachineStatusService statusService, IScriptStorageService scriptStorageService, ISampleCreationService sampleCreationService, ISampleExecutionService sampleExecutionService, ISchedulerAdministrationService schedulerAdministrationService, ITerminalShell shell, ISplashScreen splashScreen)
            : this(controlService, dataService, executionService, maintenanceService, statusService, scriptStorageService, sampleCreationService, sampleExecutionService, schedulerAdministrationService, shell, splashScreen)
        {
        }

        /// <summary>
        /// Local overload: it delegates all checks to the private constructor, then stores the
        /// local service, which is the only thing that makes PalMachineServices.IsLocal true.
        /// </summary>
        public TerminalApplication(IMachineControlService controlService, IMachineDataService dataService, IMachineExecutionService executionService, IMachineLocalService localService, IMachineMaintenanceService maintenanceService, IMachineStatusService statusService, IScriptStorageService scriptStorageService, ISampleCreationService sampleCreationService, ISampleExecutionService sampleExecutionService, ISchedulerAdministrationService schedulerAdministrationService, ITerminalShell shell, ISplashScreen splashScreen)
            : this(controlService, dataService, executionService, maintenanceService, statusService, scriptStorageService, sampleCreationService, sampleExecutionService, schedulerAdministrationService, shell, splashScreen)
        {
            // There is no null check, so a null local service is accepted and simply makes the
            // terminal behave as remote.
            this.localService = localService;
        }

        /// <summary>
        /// Starts as Stopped so the first Start call performs the full setup; Start sets Running
        /// and Stop sets it back.
        /// </summary>
        private ServiceState state = ServiceState.Stopped;

        /// <summary>
        /// Shared validation for both public service overloads. The script storage service isn't
        /// checked here, but a null one still fails later, when the PalMachineServices constructor
        /// in Start throws ArgumentNullException for it.
        /// </summary>
        private TerminalApplication(IMachineControlService controlService, 
                                   IMachineDataService dataService, 
                                   IMachineExecutionService executionService, 
                                   IMachineMaintenanceService maintenanceService, 
                                   IMachineStatusService statusService, 
                                   IScriptStorageService scriptStorageService, 
                                   ISampleCreationService sampleCreationService, 
                                   ISampleExecutionService sampleExecutionService, 
                                   ISchedulerAdministrationService schedulerAdministrationService, 
                                   ITerminalShell shell, 
                                   ISplashScreen splashScreen)
        {
            if (controlService == null)
            {
                throw new ArgumentNullException("controlService");
            }
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }
            if (executionService == null)
            {
                throw new ArgumentNullException("executionService");
            }
            if (maintenanceService == null)
            {
                throw new ArgumentNullException("maintenanceService");
            }
            if (statusService == null)
            {
                throw new ArgumentNullException("statusService");
            }
            if (sampleCreationService == null)
            {
                throw new ArgumentNullException("sampleCreationService");
            }
            if (sampleExecutionService == null)
            {
                throw new ArgumentNullException("sampleExecutionService");
            }
            if (schedulerAdministrationService == null)
            {
                throw new ArgumentNullException("schedulerAdministrationService");
            }
            if (shell == null)
            {
                throw new ArgumentNullException("shell");
            }
            if (splashScreen == null)
            {
                throw new ArgumentNullException("splashScreen");
            }

            this.executionService = executionService;
            this.dataService = dataService;
            this.controlService = controlService;
            this.maintenanceService = maintenanceService;
            this.statusService = statusService;
            this.terminalShell = shell;
            this.splashScreen = splashScreen;
            this.scriptStorageService = scriptStorageService;
            this.sampleCreationService = sampleCreationService;
            this.sampleExecutionService = sampleExecutionService;
            this.schedulerAdministrationService = schedulerAdministrationService;
        }

        /// <summary>
        /// Initializes a new instance of the TerminalApplication class
        /// with services that are resolved using the passed in service factory
        /// </summary>
        /// <param name="serviceFactory">service factory to resolve services</param>
        /// <param name="shell">Shell that hosts this application</param>
        /// <param name="splashScreen">Splash screen to show during application loading</param>
        public TerminalApplication(IServiceFactory serviceFactory, ITerminalShell shell, ISplashScreen splashScreen)
        {
            // Shell and splash screen are the only arguments checked here; serviceFactory and the
            // resolved services are not.
            if (shell == null)
            {
                throw new ArgumentNullException("shell");
            }
            if (splashScreen == null)
            {
                throw new ArgumentNullException("splashScreen");
            }

            // The as casts turn any result that isn't of the requested type, null included, into
            // null rather than an exception; such nulls surface only in Start, where
            // PalMachineServices throws ArgumentNullException. The local service is never
            // resolved, so a factory-built terminal is always remote.
            this.executionService = serviceFactory.GetService(typeof(IMachineExecutionService)) as IMachineExecutionService;
            this.dataService = serviceFactory.GetService(typeof(IMachineDataService)) as IMachineDataService;
            this.controlService = serviceFactory.GetService(typeof(IMachineControlService)) as IMachineControlService;
            this.maintenanceService = serviceFactory.GetService(typeof(IMachineMaintenanceService)) as IMachineMaintenanceService;
            this.statusService = serviceFactory.GetService(typeof(IMachineStatusService)) as IMachineStatusService;
            this.scriptStorageService = serviceFactory.GetService(typeof(IScriptStorageService)) as IScriptStorageService;
            this.sampleCreationService = serviceFactory.GetService(typeof(ISampleCreationService)) as ISampleCreationService;
            this.sampleExecutionService = serviceFactory.GetService(typeof(ISampleExecutionService)) as ISampleExecutionService;
            this.schedulerAdministrationService = serviceFactory.GetService(typeof(ISchedulerAdministrationService)) as ISchedulerAdministrationService;
            this.terminalShell = shell;
            this.splashScreen = splashScreen;
        }

        #endregion

        #region Public methods

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Not virtual, and this class has no finalizer, so disposing is always true in practice.
        /// The disposed flag makes repeated calls no-ops, and State is left unchanged.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // dispose this terminal application's controller
                    if (controller != null)
                    {
                        // Unsubscribing before disposal means the controller keeps no reference
                        // back to this application and no further exceptions are forwarded from
                        // it.
                        controller.UnhandledException -= this.HandleUnhandledException;
                        controller.Dispose();
                    }

                    // dispose the shell
                    if (terminalShell != null)
                    {
                        // The shell is disposed here even though it was passed in, so the
                        // application takes ownership of it.
                        terminalShell.Dispose();
                    }
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Shows the terminal application.
        /// </summary>
        public void Show()
        {
            // show the terminal window
            terminalShell.Show();

            // activate the controller
            controller.Show();
        }

        /// <summary>
        /// Activates the terminal application.
        /// </summary>
        /// <remarks>This method will (usually) be called after <see cref="Show" />.</remarks>
        public void Activate()
        {
            // Expected after Show; it delegates straight to the controller created in Start.
            controller.Activate();
        }

        /// <summary>
        /// Deactivates the terminal application.
        /// </summary>
        public void Deactivate()
        {
            // Also called from Stop on the UI thread after the state has been set to Stopped.
            controller.Deactivate();
        }

        #endregion

        #region Properties

        public String Name
        {
            get { return "TerminalApplication"; }
        }

        /// <summary>
        /// Gets the <see cref="TerminalShell" /> instance.
        /// </summary>
        public ITerminalShell TerminalShell
        {
            get { return terminalShell; }
        }

        /// <summary>
        /// Reflects only Start and Stop; Dispose leaves it unchanged, so a disposed instance can
        /// still read Running.
        /// </summary>
        public ServiceState State
        {
            get { return state; }
        }

        #endregion

        #region IApplicationService Members

        public void Start()
        {
            // Calling Start while Running does nothing, so repeated calls don't build a second
            // controller.
            if (state == ServiceState.Stopped)
            {
                // The disposed check sits inside the state check, so a disposed instance that is
                // still Running returns silently instead of throwing.
                if(disposed)
                {
                    throw new ObjectDisposedException("TerminalApplication");
                }

                logger.Info("Starting local terminal");

                // create a terminal controller that owns the terminal shell
                controller = new TerminalController(terminalShell, this.splashScreen);
                // Gives the new controller its default user role before any services or screens
                // are attached.
                controller.UserRole = controller.DefaultUserRole;

                // create a machine service that represents the machine
                PalMachineServices machineServices = new PalMachineServices(dataService, controlService, executionService, localService, maintenanceService, statusService, scriptStorageService, sampleCreationService, sampleExecutionService, schedulerAdministrationService);
                // Every Start builds a fresh PalMachineServices from the stored fields; at that
                // point a null in any service but localService throws ArgumentNullException.
                controller.MachineServices = machineServices;
                
                // create some content and set it as the home screen for the controller
                MainScreenView view = new MainScreenView();
                MainScreenModel model = new MainScreenModel();
                controller.SetHomeScreen(view, model);

                // CodeBase is a URI for the executing assembly; Uri.LocalPath converts it to a
                // file path so FileInfo can supply the directory and file name.
                FileInfo executingAssemblyFile = new FileInfo(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                DirectoryInfo localTerminalDirectory = executingAssemblyFile != null ? executingAssemblyFile.Directory : null;
                string localTerminalAssemblyName = executingAssemblyFile != null ? executingAssemblyFile.Name : null;
                // Loads every *.dll in the terminal's own directory, passing the terminal
                // assembly's file name along with that directory.
                ExtensionLibraryLoader.LoadLibraries(localTerminalDirectory != null ? localTerminalDirectory.FullName : null, localTerminalAssemblyName, "*.dll");

                // create the extension providers
                List<ITerminalExtensionProvider> extensionProviders = new List<ITerminalExtensionProvider>();
                // Fills the empty list in place; the registry below is initialized from whatever
                // providers the list ends up holding.
                ExtensionLibraryLoader.LoadExtensionLibraries(extensionProviders);

                // initialize extensions
                controller.ExtensionRegistry.Initialize(extensionProviders);

                // listen to exceptions
                controller.UnhandledException += this.HandleUnhandledException;

                // Set last, so an exception anywhere above leaves the state Stopped and a later
                // Start retries the whole setup.
                state = ServiceState.Running;
            }
        }

        public void Stop()
        {
            // The whole body runs through the shell's RunInUIThread, so the splash screen and
            // controller are touched on the UI thread, and State changes to Stopped only when that
            // callback runs.
            terminalShell.RunInUIThread(() =>
                                            {
                                                // Picks the shutdown text from the requested
                                                // termination: a reboot message for SystemReboot, a
                                                // downgrade-preparation message for SystemDowngrade,
                                                // and a generic completion message for every other
                                                // value.
                                                switch(AppEnvironment.RequestedTermination)
                                                {
                                                    case TerminateState.SystemReboot:
                                                        splashScreen.Show();
                                                        splashScreen.Clear();
                                                        // Show, Clear, then Write, so the message replaces
                                                        // whatever the splash screen held before.
                                                        splashScreen.Write(3, ModelTranslations.FormatMessage(MessagesKeys.MessageShutdownCompletedSystemReboot));
                                                        break;
                                                    case TerminateState.SystemDowngrade:
                                                        // On Windows CE a downgrade shows nothing, and the
                                                        // splash screen stays as it was.
                                                        if (AppEnvironment.IsWindowsCE == false)
                                                        {
                                                            splashScreen.Show();
                                                            splashScreen.Clear();
                                                            splashScreen.Write(3, ModelTranslations.FormatMessage(MessagesKeys.MessageSystemPreparingForDowngradeToSeries1));
                                                        }
                                                        break;
                                                    default:
                                                        splashScreen.Show();
                                                        splashScreen.Clear();
                                                        splashScreen.Write(3, ModelTranslations.FormatMessage(MessagesKeys.MessageShutdownCompleted));
                                                        break;
                                                }

                                                // The state flips before deactivation, so it reads
                                                // Stopped even if Deactivate throws.
                                                state = ServiceState.Stopped;

                                                this.Deactivate();
                                            });
        }

        /// <summary>
        /// Relays the controller's event, passing the original sender and arguments on unchanged;
        /// with no subscribers the exception is silently dropped.
        /// </summary>
        private void HandleUnhandledException(object sender, UnhandledTerminalExceptionArgs e)
        {
            if (UnhandledException != null)
            {
                UnhandledException(sender, e);
            }
        }

        #endregion
    }
}
