/*
 * Builds a PalPlusDriver for a given combination of API flags: first it picks where machine
 * services come from, then it wires driver-level services on top of them. Create() derives the
 * service factory from Type. Real machines get a remote WCF factory. Simulation gets an offline
 * factory loaded from Configuration and wrapped so scheduler services can be added to it.
 * CreateDriver then takes the machine services out of that factory, attaches Script and Direct API
 * layers as the flags require, and registers each wrapper service in the driver's ServiceLocator.
 * Every driver also gets a separate simulated offline factory that backs the offline configuration
 * service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.ClientServer;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Apps;
using Telbezo.Palplus.Integration.Driver.Implementation.Compare;
using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Remote.Utils;
using Telbezo.Palplus.PalPlusApi.Simulation;
using NLog;
using Scheduler = Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Integration.Driver.DataTransfer;
using Telbezo.Palplus.Scheduler.Remote;
using Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// The properties below are only read while a driver is being built, so they must be set before
    /// Create is called.
    /// </summary>
    internal class DriverFactory
    {
        /// <summary>
        /// Type is a flags value, and HasAppsLauncherService starts true, so callers opt out of
        /// that service rather than in.
        /// </summary>
        internal DriverFactory(DriverApiType type, string description)
        {
            Type = type;
            Description = description;
            HasAppsLauncherService = true;  // default has this service
        }

        /// <summary>
        /// Passed to every simulated offline factory created here; the remote factory path ignores
        /// it.
        /// </summary>
        public bool EnableSimulatedNotificationUpdates { get; set; }

        /// <summary>
        /// Handed to ScriptApiLayer only when Type includes ScriptApi, so it may stay null
        /// otherwise.
        /// </summary>
        public IEnumerable<IScriptExtensionProvider> ScriptExtensions { get; set; }

        public DriverApiType Type { get; private set; }

        /// <summary>
        /// Delay handed to the simulated offline factories; null is passed through unchanged.
        /// </summary>
        public TimeSpan? ActivityExecutionSimulationDelayTime { get; set; }

        public bool HasAppsLauncherService { get; set; }

        public string Description { get; private set; }

        /// <summary>
        /// Accepted shapes are the ones LoadMachineData handles: the default-configuration sentinel
        /// string, a UserControlDataPacket, a file name or a Stream. It is required for simulation,
        /// and a UserControlDataPacket here also supplies the driver's host address in
        /// CreateDriver.
        /// </summary>
        public object Configuration { get; set; }

        /// <summary>
        /// Chooses the machine service factory from the flags. For example, ScriptApi without
        /// Simulation gives a remote WCF factory wrapped in RemoteSchedulerServiceFactory.
        /// DirectApi alone without Simulation gives a remote factory created with a fresh Guid. Any
        /// combination that includes Simulation gives a MutableServiceFactory over a simulated
        /// offline factory.
        /// </summary>
        IServiceFactory CreateServiceFactory()
        {
            bool isSimulated = VisibilityEnumFlagExtension.HasFlag(Type, DriverApiType.Simulation);
            bool hasDirect = VisibilityEnumFlagExtension.HasFlag(Type, DriverApiType.DirectApi);
            bool hasScriptApi = VisibilityEnumFlagExtension.HasFlag(Type, DriverApiType.ScriptApi);

            // Simulation on its own is rejected, because the driver needs at least one API layer
            // to expose.
            if (!hasDirect && !hasScriptApi)
                throw new ArgumentException("At least one API must be defined.", "type");

            if (!isSimulated)
            {
                IServiceFactory factory = null;
                // Only the script path wraps the remote factory so that scheduler services are
                // added; a direct-only remote factory is created with a new Guid instead.
                if (!hasScriptApi)
                    factory = PalPlusMachineServiceFactory.CreateRemote(TransportProtocol.Wcf, Guid.NewGuid());
                else
                {
                    factory = PalPlusMachineServiceFactory.CreateRemote(TransportProtocol.Wcf);
                    factory = new RemoteSchedulerServiceFactory(factory);
                }
                return factory;
            }

            // Simulation
            IServiceFactory offlineFactory = PalPlusMachineServiceFactory.CreateSimulatedRemoteOffline(
                ActivityExecutionSimulationDelayTime, EnableSimulatedNotificationUpdates);

            // The wrapper lets scheduler services be registered below while machine services are
            // still served by the offline factory.
            var factory2 = new MutableServiceFactory(offlineFactory);

            IMachineOfflineService offlineService = offlineFactory.GetService<IMachineOfflineService>();
            // Set before loading, so the configuration is read against the default parameter
            // fragment.
            offlineService.SynchronizedParameterFragment = ParameterFragment.Default;

            // This check runs only on the simulation path, after the offline factory exists; the
            // remote path never reads Configuration in this method.
            if (Configuration == null)
                throw new ArgumentNullException("Configuration");

            LoadMachineData(offlineService, Configuration);

            // Read back after loading only for the log entry; a null result just skips logging.
            var sysInfo = offlineFactory.GetService<IMachineDataService>().GetSystemInformation();
            if (sysInfo != null)
            {
                logger.Info("Loaded Configuration {0} ProdV:{1} SoftV:{2}", sysInfo.Name, sysInfo.ProductVersion, sysInfo.SoftwareVersion, sysInfo);
            }

            // One OfflineSchedulerService instance, built over the offline data, status and
            // simulation services, is registered under all four scheduler interfaces. Every
            // scheduler call in simulation therefore reaches the same object.
            if (hasScriptApi)
            {
                // Register SchedulerService when simulation
                var schedulerService = new OfflineSchedulerService(
                    offlineFactory.GetService<IMachineDataService>(),
                    offlineFactory.GetService<IMachineStatusService>(),
                    offlineFactory.GetService<ISimulationService>()
                    );
                factory2.RegisterService(typeof(Telbezo.Palplus.Scheduler.ISchedulerAdministrationService), schedulerService);
                factory2.RegisterService(typeof(Telbezo.Palplus.Scheduler.ISampleCreationService), schedulerService);
                factory2.RegisterService(typeof(Telbezo.Palplus.Scheduler.ISampleExecutionService), schedulerService);
                factory2.RegisterService(typeof(Telbezo.Palplus.Scheduler.ISchedulerTestingService), schedulerService);
            }

            return factory2;
        }

        /// <summary>
        /// Builds the driver around the given factory. The API layers are created first because the
        /// scheduled and direct services are assigned into them further down. The configuration
        /// service must exist before the direct service, which takes its DefinitionsManager.
        /// </summary>
        IPalPlusDriver CreateDriver(IServiceFactory factory, string description)
        {
            PalPlusDriver driver = new PalPlusDriver(Description, factory, Type);

            if (VisibilityEnumFlagExtension.HasFlag(Type, DriverApiType.ScriptApi))
                driver.ScriptApi = new ScriptApiLayer(driver, ScriptExtensions);

            if (VisibilityEnumFlagExtension.HasFlag(Type, DriverApiType.DirectApi))
                driver.DirectApi = new DirectApiLayer(driver);

            // Fetched once and shared by every wrapper service below, so all of them use the same
            // machine service instances.
            IMachineRemoteService machineRemoteService = factory.GetService<IMachineRemoteService>();
            IMachineDataService machineDataService = factory.GetService<IMachineDataService>();
            IMachineControlService machineControlService = factory.GetService<IMachineControlService>();
            IMachineStatusService machineStatusService = factory.GetService<IMachineStatusService>();
            IMachineExecutionService machineExecutionService = factory.GetService<IMachineExecutionService>();
            IMachineMaintenanceService machineMaintenanceService = factory.GetService<IMachineMaintenanceService>();

            IDataLogsToEventsMediator dataLogsToEventsMediator = factory.GetService<IDataLogsToEventsMediator>();

            PalPlusConfigurationService configService = new PalPlusConfigurationService(
                driver,
                machineRemoteService, machineDataService,
                machineMaintenanceService, machineExecutionService, machineControlService, machineStatusService,
                dataLogsToEventsMediator)
            {
                PrefetchParametersDefault = true,
            };
            // Everything registered here is what callers resolve from the driver; registration
            // depends on the same flags that created the API layers.
            ServiceLocator serviceLocator = driver.ServiceLocator;

            serviceLocator.RegisterService(typeof(IPalPlusConfigurationService), configService);
            serviceLocator.RegisterService(typeof(IRemoteService), new PalPlusRemoteService(driver, machineRemoteService));
            serviceLocator.RegisterService(typeof(IPalPlusDataTransferService), new PalPlusDataTransferService(driver, machineRemoteService));
            serviceLocator.RegisterService(typeof(IPalPlusCompareConfigurationService), new PalPlusCompareConfigurationService(driver));

            if (VisibilityEnumFlagExtension.HasFlag(Type, DriverApiType.ScriptApi))
            {
                // When the factory came from CreateServiceFactory, these resolve to the
                // OfflineSchedulerService in simulation, or to services from
                // RemoteSchedulerServiceFactory otherwise.
                var exService = factory.GetService<Telbezo.Palplus.Scheduler.ISampleExecutionService>();
                var creService = factory.GetService<Telbezo.Palplus.Scheduler.ISampleCreationService>();
                var admService = factory.GetService<Telbezo.Palplus.Scheduler.ISchedulerAdministrationService>();
                // Fetched with an as-cast, so an object of another type yields null rather than an
                // exception.
                var testService = factory.GetService(typeof(Telbezo.Palplus.Scheduler.ISchedulerTestingService)) as Telbezo.Palplus.Scheduler.ISchedulerTestingService;

                var service = new PalPlusDriverScheduledService(
                        driver,
                        machineRemoteService, admService, creService, exService, testService, machineDataService, machineControlService, machineStatusService);
                // The same ScriptApi flag created driver.ScriptApi above, so the layer is present
                // here.
                driver.ScriptApi.SchedulerService = service;
                serviceLocator.RegisterService(typeof(Telbezo.Palplus.Integration.Driver.Scheduled.IPalPlusSchedulerService), service);
            }

            if (VisibilityEnumFlagExtension.HasFlag(Type, DriverApiType.DirectApi))
            {
                var service = new PalPlusDriverDirectService(driver, configService.DefinitionsManager,
                    machineRemoteService, machineDataService, machineExecutionService, machineControlService);
                driver.DirectApi.DirectService = service;
                // Attach is called only after DirectService has been assigned.
                driver.DirectApi.Attach();
                serviceLocator.RegisterService(typeof(Telbezo.Palplus.Integration.Driver.Direct.IPalPlusDirectService), service);
            }

            // Only a UserControlDataPacket whose Configuration is a ClientConfiguration with a
            // host address copies host, port and protocol onto the driver. Any other configuration
            // leaves HostAddress as the driver created it.
            UserControlDataPacket udp = Configuration as UserControlDataPacket;
            if (udp != null)
            {
                ClientConfiguration clientConfiguration = udp.Configuration as ClientConfiguration;
                if (clientConfiguration != null && clientConfiguration.HostAddress != null)
                {
                    driver.HostAddress.Host = clientConfiguration.HostAddress.Host;
                    driver.HostAddress.Port = clientConfiguration.HostAddress.Port;
                    driver.HostAddress.TransportProtocol = clientConfiguration.HostAddress.TransportProtocol;
                }
            }

            // Registered unless the caller set HasAppsLauncherService to false before building.
            if (HasAppsLauncherService)
            {
                serviceLocator.RegisterService(typeof(Integration.Driver.Apps.IPalPlusAppsLauncherService),
                                               new PalPlusAppsService(driver, machineRemoteService,
                                                                      machineMaintenanceService, machineDataService));
            }

            // A second simulated offline factory is created on every path, including remote ones.
            // It backs offline configuration independently of the machine factory used above.
            IServiceFactory offlineFactory = PalPlusMachineServiceFactory.CreateSimulatedRemoteOffline(
                ActivityExecutionSimulationDelayTime, EnableSimulatedNotificationUpdates);
            IMachineOfflineService machineService4OfflineMachine = offlineFactory.GetService<IMachineOfflineService>();
            // Uses the same default fragment that CreateServiceFactory sets for its offline
            // service.
            machineService4OfflineMachine.SynchronizedParameterFragment = ParameterFragment.Default;

            IMachineDataService machineDataService2 = offlineFactory.GetService<IMachineDataService>();
            IMachineRemoteService machineRemoteService2 = offlineFactory.GetService<IMachineRemoteService>();
            IMachineMaintenanceService machineMaintenanceService2 = offlineFactory.GetService<IMachineMaintenanceService>();

            PalPlusOfflineConfigurationService offlineConfigService
                = new PalPlusOfflineConfigurationService(driver, machineRemoteService2, machineDataService2, machineMaintenanceService2, machineService4OfflineMachine);

            serviceLocator.RegisterService(typeof(IPalPlusOfflineConfigurationService), offlineConfigService);

            // With DirectApi, an offline direct service mirrors the online one, built against this
            // offline factory and the offline configuration's DefinitionsManager.
            if (VisibilityEnumFlagExtension.HasFlag(Type, DriverApiType.DirectApi))
            {
                ////Drive direct for offline robot
                var offlineDirectService = new PalPlusOfflineDriverDirectService(driver, offlineConfigService.DefinitionsManager,
                    offlineFactory.GetService<IMachineRemoteService>(), offlineFactory.GetService<IMachineDataService>(),
                    offlineFactory.GetService<IMachineExecutionService>(), offlineFactory.GetService<IMachineControlService>());
                serviceLocator.RegisterService(typeof(Telbezo.Palplus.Integration.Driver.Direct.IPalPlusOfflineDirectService), offlineDirectService);
            }

            return driver;
        }

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Derives the factory from Type and Configuration, so the flag and configuration
        /// exceptions from CreateServiceFactory surface here.
        /// </summary>
        internal IPalPlusDriver Create()
        {
            return CreateInternal(CreateServiceFactory(), Description);
        }

        /// <summary>
        /// Uses a caller-supplied factory. This skips CreateServiceFactory, including its flag
        /// check and configuration loading, so the factory must supply every service CreateDriver
        /// asks for.
        /// </summary>
        internal IPalPlusDriver Create(IServiceFactory factory)
        {
            return CreateInternal(factory, Description);
        }

        /// <summary>
        /// Logs component information and the driver type before building the driver.
        /// </summary>
        private IPalPlusDriver CreateInternal(IServiceFactory factory, string description)
        {
            ServiceLogging.LogComponentInformation(logger, "PALplus Integration Driver", GetType().Assembly);
            logger.Info("Created Driver [{0}] ({1})", Type, description);
            return CreateDriver(factory, description);
        }

        /// <summary>
        /// Dispatches on the runtime type of data. The sentinel string is tested first, so it is
        /// not opened as a file name. Then come UserControlDataPacket, any other string as a file
        /// path, and a Stream; anything else throws InvalidDataException.
        /// </summary>
        private static void LoadMachineData(IMachineOfflineService offlineDataMachineService, object data)
        {
            if ("0.DEFAULT.CONFIGURATION.0".Equals(data))
            {
                logger.Debug("Loading DefaultConfiguration");

                using (var dataProvider = PalPlusConfigurationBaseService.GetDefaultConfigurationDataProvider())
                {
                    offlineDataMachineService.ReadConfiguration(dataProvider);
                }
            }
            else
            {
                UserControlDataPacket udp = data as UserControlDataPacket;
                // The packet's Configuration is cast directly, so a packet holding any other type
                // throws InvalidCastException.
                if (udp != null)
                {
                    logger.Debug("Loading UserControlDataPacket");
                    ((ClientConfiguration)udp.Configuration).LoadMachineData(offlineDataMachineService);
                }
                else
                {
                    string fileName = data as string;
                    if (fileName != null)
                    {
                        logger.Debug("Loading Configuration " + fileName);
                        // A file opened here is disposed after loading; a caller-supplied Stream
                        // below is not wrapped in a using block.
                        using (FileStream stream = File.OpenRead(fileName))
                        {
                            OfflineControlConfiguration.LoadMachineDataFromStream(offlineDataMachineService, stream);
                        }
                    }
                    else
                    {
                        Stream stream = data as Stream;
                        if (stream != null)
                        {
                            logger.Debug("Loading Configuration from Stream");
                            OfflineControlConfiguration.LoadMachineDataFromStream(offlineDataMachineService, stream);
                        }
                        else
                            throw new InvalidDataException("Invalid data object. Must be a UserControlDataPacket or a fileName or a stream of an offline configuration");

                    }
                }
            }
        }
    }
}
