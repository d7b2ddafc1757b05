/*
 * Serves as the shared configuration layer of the driver. It wraps the live machine data and
 * maintenance services behind a ModuleDataManager and exposes modules, trays, vial positions, park
 * stations, definitions and system details to clients. Members that read moduleManager need
 * InitService to have run, since InitService is what builds it; ReleaseService and Dispose detach
 * the event handlers again. User-control requests go through GetUserControlDataFor, which picks a
 * helper by configuration type, copies the needed machine objects into an offline service and
 * serializes them into the configuration's MachineData. SaveUserControlData sends edited results
 * back, while a cached user-control data service is reused until a machine-object change, a save
 * or a re-initialization clears it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.ClientServer;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.Integration.Driver.Controls.ValveDriveConfigurations;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Modules.Updateable;
using Telbezo.Palplus.Integration.Driver.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using NLog;
using Module = Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.Module;
using RobotArm = Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem.RobotArm;
using TrayContainer = Telbezo.Palplus.PalPlusObjects.Spezialized.TrayContainer;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Configuration
{
    /// <summary>
    /// Implements the public configuration interface and the special-function interface on top of
    /// ServiceBase. Derived types supply ValidateConfiguration and decide when InitService runs,
    /// since nothing in this class calls it.
    /// </summary>
    internal abstract class PalPlusConfigurationBaseService : ServiceBase, IPalPlusConfigurationService, IDisposable,
                                                              IPalPlusConfigurationServiceSpecialFunction
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The "holder" group takes as much as it can up to a colon, and ".+?" is lazy, so "slot"
        /// captures the whole first run of digits after it. For "Tray1:Slot12", holder is "Tray1"
        /// and slot is 12.
        /// </summary>
        private static readonly Regex holderSlotRegex =
            new Regex("^(?<holder>.+):.+?(?<slot>\\d+)", RegexOptions.Compiled);

        /// <summary>
        /// Created on the first read of UserControls from the driver and this service, and reused
        /// afterwards.
        /// </summary>
        private UserControlsDataService _userControlDataPacketAccessor;
        /// <summary>
        /// Holds whether the ControlIdExtension protocol feature was active at the last
        /// ActivateMachineDataChanged call. UserControlsDataService reads this field instead of
        /// asking the driver each time, so a feature change is only seen after the next activation.
        /// </summary>
        private bool _enabledControlsCache = false;

        /// <summary>
        /// Cached data source handed out by UserControlsDataService. A null value means the cache
        /// must be rebuilt; UserControlsDataNeedsUpdate reports exactly that, and
        /// RequestUserControlDataCacheUpdate forces it.
        /// </summary>
        private IMachineDataService _userControlDataService = null;

        /// <summary>
        /// Set once in the constructor and checked there for null. It is the live data source for
        /// queries, saves and the offline snapshots.
        /// </summary>
        protected IMachineDataService machineDataService;
        /// <summary>
        /// Set once in the constructor and checked there for null. It supplies system settings,
        /// renaming and the maintenance half of full configuration reads.
        /// </summary>
        protected IMachineMaintenanceService machineMaintenanceService;
        /// <summary>
        /// Replaced on each InitService and disposed and set to null by Dispose. Members that
        /// dereference it fail before InitService or after Dispose; GetMountedToolForHead and
        /// GetTeachPoints check for null instead.
        /// </summary>
        internal ModuleDataManager moduleManager;
        /// <summary>
        /// Created once in the constructor on the same data service. InitService reinitializes it
        /// but keeps the instance.
        /// </summary>
        private readonly DefinitionsManager definitionsManager;
        /// <summary>
        /// Lazily built cache for the NetworkInformation property. InitService and ReleaseService
        /// clear it so that the next read queries the device again.
        /// </summary>
        private NetworkInformation _networkInformation;
        /// <summary>
        /// Lazily built cache for the SystemInformation property, cleared at the same points as the
        /// network cache.
        /// </summary>
        private SystemInformation _systemInformation;

        /// <summary>
        /// Rejects null data or maintenance services. machineRemoteService is only forwarded to the
        /// base class and is not checked here. No module manager exists yet after construction.
        /// </summary>
        internal PalPlusConfigurationBaseService(PalPlusDriver driver, IMachineRemoteService machineRemoteService,
            IMachineDataService machineDataService, IMachineMaintenanceService machineMaintenanceService)
            : base(driver, machineRemoteService)
        {
            if (machineDataService == null) throw new ArgumentNullException("machineDataService");
            if (machineMaintenanceService == null) throw new ArgumentNullException("machineMaintenanceService");
            // The query and lookup overloads without a prefetch argument pass this value, so they
            // pass false until the property is changed.
            PrefetchParametersDefault = false;
            this.machineDataService = machineDataService;
            this.machineMaintenanceService = machineMaintenanceService;
            // The definitions manager reads from the same data service as the rest of this class
            // and survives re-initialization.
            definitionsManager = new DefinitionsManager(machineDataService);
        }

        #region Abstract members --------------------------------------------------//

        /// <summary>
        /// Implemented by derived classes; the overload with a flag chooses whether plausibility
        /// checks run as part of validation.
        /// </summary>
        public abstract IEnumerable<IValidationMessage> ValidateConfiguration();
        public abstract IEnumerable<IValidationMessage> ValidateConfiguration(bool executePlausibilityChecks);
        #endregion Abstract members //

        public IUserControlsDataService UserControls
        {
            get
            {
                //No need for thread safety because we do not care about which instance actually is returned.
                if (_userControlDataPacketAccessor == null)
                {
                    _userControlDataPacketAccessor = new UserControlsDataService(Driver, this);
                }
                return _userControlDataPacketAccessor;
            }
        }

        /// <summary>
        /// Clears the user-control cache and re-reads the ControlIdExtension feature. InitService
        /// calls it last, so the caching decision follows the driver's current protocol features.
        /// </summary>
        internal void ActivateMachineDataChanged()
        {
            _userControlDataService = null;
            // Unsubscribing before subscribing keeps repeated initializations from attaching this
            // handler twice.
            machineDataService.MachineObjectChanged -= userControls_MachineObjectChanged;
            _enabledControlsCache = Driver.Features.IsActive(ProtocolFeatures.ControlIdExtension);
            // Change tracking is only attached when the feature is active, because only then can
            // UserControlsDataService hold an offline snapshot that goes stale.
            if (_enabledControlsCache)
            {
                machineDataService.MachineObjectChanged += userControls_MachineObjectChanged;
            }
        }

        /// <summary>
        /// Any machine-object change drops the cached source; the next read of
        /// UserControlsDataService rebuilds it.
        /// </summary>
        void userControls_MachineObjectChanged(object sender, MachineObjectEventArgs e)
        {
            RequestUserControlDataCacheUpdate();
        }

        /// <summary>
        /// Called after tool and tray saves, so later user-control requests do not read the
        /// snapshot taken before the save.
        /// </summary>
        internal void RequestUserControlDataCacheUpdate()
        {
            _userControlDataService = null;
        }

        /// <summary>
        /// True only while no source is cached. After UserControlsDataService has returned the live
        /// service this is false, because that path also stores the live service in the cache
        /// field.
        /// </summary>
        internal bool UserControlsDataNeedsUpdate
        {
            get { return _userControlDataService == null; }
        }

        /// <summary>
        /// Chooses the data source for user-control requests. Without ControlIdExtension, or when
        /// the live service already uses a configuration cache, the live machineDataService is
        /// returned. Otherwise an offline copy holding the configuration fragment is built once and
        /// kept until the cache is cleared.
        /// </summary>
        IMachineDataService UserControlsDataService
        {
            get
            {
                if (!_enabledControlsCache)
                {
                    // The assignment also fills the cache field, so UserControlsDataNeedsUpdate
                    // reports false after the first read.
                    return _userControlDataService = machineDataService;
                }

                //If using PAL10, no need to have the complete configuration
                //available as offline machine data service. It is fast enough.
                if (machineDataService.UsesConfigurationCache)
                {
                    return _userControlDataService = machineDataService;
                }

                if (_userControlDataService == null)
                {
                    //This service relies on a remote service to do the actual work,
                    //but this service returns a partial offline service (with the full configuration as fragment)
                    IServiceFactory factory = PalPlusMachineServiceFactory.CreateOffline();

                    // The synchronized fragment is set before ReadConfiguration so the copy is
                    // taken at the Configuration fragment.
                    IMachineOfflineService offlineService = factory.GetService<IMachineOfflineService>();
                    offlineService.SynchronizedParameterFragment = ParameterFragment.Configuration;
                    offlineService.ReadConfiguration(machineDataService, machineMaintenanceService);
                    // The data service of the same factory is returned, so callers read the
                    // objects the offline service has just copied.
                    _userControlDataService = factory.GetService<IMachineDataService>();
                }
                return _userControlDataService;
            }
        }

        #region Control Access
        /// <summary>
        /// Gets the UserControlData for the specified Control Key.
        /// This Method will provide all information required for selected Control to work without waiting for
        /// additional async Driver access.
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        internal UserControlDataPacket GetUserControlDataFor(ControlConfiguration configuration)
        {
            // The connection check runs before parameter validation, so a disconnected driver
            // reports the connection problem first.
            CheckConnected();

            // Any exception from validation propagates as it is, without the translation done in
            // GetSpecificUserControlDataFor.
            configuration.ValidateParameters();

            //This gives us the full offline configuration!!
            var factory = PalPlusMachineServiceFactory.CreateOffline();
            // Each request gets its own offline service. The helper fills it and serializes it
            // into the configuration, and nothing of it is kept after the call.
            IMachineOfflineService offlineService = factory.GetService<IMachineOfflineService>();
            offlineService.SynchronizedParameterFragment = ParameterFragment.Configuration;
            GetSpecificUserControlDataFor(offlineService, configuration);

            // The packet wraps the configuration the helper has just filled, and its state is set
            // to ResultRequest through the internal setter.
            var dataPacket = new UserControlDataPacket(configuration);
            dataPacket.ExchangeStateInternal = ExchangeMode.ResultRequest;

            return dataPacket;
        }

        /// <summary>
        /// Gets the UserControlData for the specified Control Key.
        /// This Method will provide all information required for selected Control to work without waiting for
        /// additional async Driver access.
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        void GetSpecificUserControlDataFor(IMachineOfflineService offlineService, ControlConfiguration configuration)
        {
            CheckConnected();
            // Picks a helper by the runtime type of the configuration, and the first matching cast
            // wins. If one of these types derived from another one checked later, the earlier
            // branch would take it. Each branch returns, and an unmatched type ends in
            // InvalidOperationException, which none of the catch clauses translate.
            try
            {
                {
                    var castConfiguration = configuration as ClientConfiguration;
                    if (castConfiguration != null)
                    {
                        GetClientData(offlineService, castConfiguration);
                        return;
                    }
                }
                {
                    var castConfiguration = configuration as MethodEditorConfiguration;
                    if (castConfiguration != null)
                    {
                        GetMethodEditData(offlineService, castConfiguration);
                        return;
                    }
                }
                {
                    var castConfiguration = configuration as TrayConfiguration;
                    if (castConfiguration != null)
                    {
                        GetTrayConfigureData(offlineService, castConfiguration);
                        return;
                    }
                }
                {
                    var castConfiguration = configuration as ValveDriveConfiguration;
                    if (castConfiguration != null)
                    {
                        GetValveDriveConfigureData(offlineService, castConfiguration);
                        return;
                    }
                }
                {
                    var castConfiguration = configuration as ToolUpdateConfiguration;
                    if (castConfiguration != null)
                    {
                        GetToolExchangeData(offlineService, castConfiguration);
                        return;
                    }
                }
                {
                    var castConfiguration = configuration as ToolsUpdateConfiguration;
                    if (castConfiguration != null)
                    {
                        GetTools(offlineService, castConfiguration);
                        return;
                    }
                }
                {
                    var castConfiguration = configuration as SyringeExchangeConfiguration;
                    if (castConfiguration != null)
                    {
                        // A missing host address is filled from the driver before the tool data is
                        // gathered; an address the caller already set is kept.
                        if (castConfiguration.HostAddress == null)
                            castConfiguration.HostAddress = this.Driver.HostAddress;
                        GetSyringeExchangeData(offlineService, castConfiguration);
                        return;
                    }
                }
                throw new InvalidOperationException("Configuration [" + configuration.GetType().Name +
                                                    "] is not supported");
            }
            catch (PalException exc)
            {
                // PalException is logged and rethrown as an internal driver error. Communication
                // and timeout failures become driver communication errors without logging.
                logger.Error("Error while handling UserControlData.", exc);
                throw RaiseInternalDriverError(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Requires calibrated drives. The outer configuration's Tool is copied into its nested
        /// ToolConfiguration, and the gathered tool data, MachineData included, is written to that
        /// nested object rather than to the syringe exchange configuration itself.
        /// </summary>
        void GetSyringeExchangeData(IMachineOfflineService offlineService,
            SyringeExchangeConfiguration syringeExchangeConfiguration)
        {
            if (!moduleManager.AreDriversCalibrated())
            {
                throw new DriverOperationFailedException("The Drives are not calibrated");
            }
            var toolUri = syringeExchangeConfiguration.Tool;
            var toolConfiguration = syringeExchangeConfiguration.ToolConfiguration;
            toolConfiguration.Tool = toolUri;
            // Tells the control whether the driver runs as an offline simulation.
            syringeExchangeConfiguration.IsOfflineSimulation = this.Driver.IsOfflineSimulation;
            GetAllToolsUpdateData(offlineService, toolConfiguration);
        }

        /// <summary>
        /// Same calibration precondition as the syringe exchange path, followed by the shared tool
        /// data gathering.
        /// </summary>
        private void GetToolExchangeData(IMachineOfflineService offlineService,
            ToolUpdateConfiguration toolUpdateConfiguration)
        {
            if (!moduleManager.AreDriversCalibrated())
            {
                throw new DriverOperationFailedException("The Drives are not calibrated");
            }
            GetAllToolsUpdateData(offlineService, toolUpdateConfiguration);
        }

        /// <summary>
        /// Builds one ToolUpdateConfiguration for each active object whose description has the
        /// ITool capability, then snapshots the full configuration into the overview's MachineData.
        /// </summary>
        private void GetTools(IMachineOfflineService offlineService, ToolsUpdateConfiguration toolsUpdateConfiguration)
        {
            // Starts as false and turns true only for a single-head robot whose LoadParkstations
            // returns nothing. IsDualHead is only ever set to true here and is not reset.
            toolsUpdateConfiguration.CanOnlyShowOneTool = false;
            if (!moduleManager.Robot.IsDualHead)
            {
                if (!moduleManager.Robot.LoadParkstations(UserControlsDataService).Any())
                {
                    toolsUpdateConfiguration.CanOnlyShowOneTool = true;
                }
            }
            else
            {
                toolsUpdateConfiguration.IsDualHead = true;
            }

            // The null-conditional gives null when the arm is absent, and FirstOrDefault gives
            // null when the arm has no child described as ToolControlDescription. In both cases
            // that head's tool control id is left as it was.
            var toolControlDescriptionLeftReference
                = moduleManager.Robot.LeftArm?.Arm.Children.FirstOrDefault(x => x.DescriptionName.Equals("ToolControlDescription"));

            var toolControlDescriptionRightReference
                = moduleManager.Robot.RightArm?.Arm.Children.FirstOrDefault(x => x.DescriptionName.Equals("ToolControlDescription"));

            if (toolControlDescriptionLeftReference != null)
            {
                toolsUpdateConfiguration.LeftHeadToolControl = toolControlDescriptionLeftReference.ObjectId;
            }

            if (toolControlDescriptionRightReference != null)
            {
                toolsUpdateConfiguration.RightHeadToolControl = toolControlDescriptionRightReference.ObjectId;
            }

            //possible Tools
            foreach (IMachineObjectData machineObjectData in moduleManager.GetActiveMachineDataObjects().ToList())
            {
                if (machineObjectData.MachineObjectDescription.HasCapability("ITool"))
                {
                    // The module is looked up by name only to get its address, which becomes the
                    // tool of the new per-tool configuration.
                    var toolUpdateConfiguration
                        = new ToolUpdateConfiguration(moduleManager.GetModuleByName(machineObjectData.Name, true,
                            ModuleFilter.PostLoadParameters).Address);
                    // Each per-tool call reads into and serializes the same shared offline service
                    // before the next tool is processed.
                    GetAllToolsUpdateData(offlineService, toolUpdateConfiguration);
                    toolsUpdateConfiguration.ToolUpdateConfigurations.Add(toolUpdateConfiguration);
                }
            }

            // The full configuration is read after the loop, so the overview's MachineData is
            // serialized from this last read.
            offlineService.ReadConfiguration(UserControlsDataService, (IMachineMaintenanceService)UserControlsDataService);

            //Transfer the machine data
            toolsUpdateConfiguration.MachineData =
                OfflineControlConfiguration.SaveMachineDataToArray(offlineService);
        }

        /// <summary>
        /// Passes the fixed list of parameter type names whose matching objects must travel with
        /// the tool data.
        /// </summary>
        private void GetAllToolsUpdateData(IMachineOfflineService offlineService,
            ToolUpdateConfiguration toolUpdateConfiguration)
        {
            GetToolUpdateDataBase(offlineService, toolUpdateConfiguration, new[]
            {
                "SyringeType",
                "SyringeType",
                "GenericToolType",
                "AdapterType",
                "NeedleType",
            });
        }


        //Important: not all tools are defined als I<Type>Descriptions 
        //       e.g ToolMHEAutosampler turntableClampType is a AT_3DToolHandling_RackClampType2 datatype
        void GetToolUpdateDataBase(IMachineOfflineService offlineService,
            ToolUpdateConfiguration toolUpdateConfiguration,
            IEnumerable<string> typeNames)
        {
            // Rejects a configuration without a tool, and rejects a null or empty type list with
            // ArgumentNullException.
            if (toolUpdateConfiguration.Tool == null) throw new ArgumentNullException("toolUpdateConfiguration.Tool");
            if (typeNames == null || !typeNames.Any()) throw new ArgumentNullException("typeNames");

            logger.Trace("GetToolUpdateDataBase tool:{0}, types:{1}", toolUpdateConfiguration.Tool,
                string.Join(",", typeNames.ToArray()));

            // The list starts as all active objects and grows with every object the tool control
            // needs. Only what ends up here is copied into the offline service.
            List<IMachineObjectData> hardwareModules = moduleManager.GetActiveMachineDataObjects().ToList();


            var toolref = MachineObjectReference.FromAddress(toolUpdateConfiguration.Tool);
            // A tool that is not among the active objects is fetched directly. If it cannot be
            // found the call fails with DriverResourceException before anything else is collected.
            if (!hardwareModules.Any(m => m.ObjectId == toolref.ObjectId))
            {
                logger.Debug("GetToolUpdateDataBase - Try Loading missing active Tool", toolref);
                var missingTool = UserControlsDataService.GetMachineObject(toolref, ParameterFragment.Traversal);
                if (missingTool == null)
                    throw new DriverResourceException("The Tool " + toolref.ObjectName + " cannot be found!");
                hardwareModules.Add(missingTool);
            }

            // The tool is fetched again at the Traversal fragment whichever branch ran above, and
            // its children and location are read from this copy.
            IMachineObjectData tool = UserControlsDataService.GetMachineObject(toolref, ParameterFragment.Traversal);
            if (tool == null) throw new DriverResourceException("The Tool " + toolref.ObjectName + " cannot be found!");

            toolUpdateConfiguration.HasTemperatureControl = false;
            if (tool.Children.Any())
            {
                foreach (var child in tool.Children)
                {
                    // SmartSyringe and SmartSpme children are loaded with the LoadConfig fragment;
                    // every other child is loaded with Traversal.
                    if (child.DescriptionName.Equals(
                        "SmartSyringeDescription") ||
                        child.DescriptionName.Equals("SmartSpmeDescription"))
                    {
                        hardwareModules.Add(UserControlsDataService.GetMachineObject(child, ParameterFragment.LoadConfig));
                    }
                    else
                    {
                        hardwareModules.Add(UserControlsDataService.GetMachineObject(child,
                            ParameterFragment.Traversal));
                    }

                    // Once one child reports the ITemperatureControl capability, the flag stays
                    // true and later children skip this lookup. With no children the flag stays
                    // false.
                    if (!toolUpdateConfiguration.HasTemperatureControl)
                    {
                        IMachineObjectData mo = UserControlsDataService.GetMachineObject(child);
                        if (mo != null && mo.MachineObjectDescription.HasCapability("ITemperatureControl"))
                        {
                            toolUpdateConfiguration.HasTemperatureControl = true;
                        }
                    }
                }
            }

            // For each type name, the robot resolves the objects this tool refers to through that
            // type and adds them to the list.
            foreach (var typeName in typeNames)
            {
                
                foreach (IMachineObjectData machineObjectData in moduleManager.Robot.GetMatchingTypes(MachineObjectReference.FromAddress(toolUpdateConfiguration.Tool),typeName))
                {
                    hardwareModules.Add(machineObjectData);
                }
            }

            // The two gasbench tool descriptions also need the objects behind their left and right
            // needle type parameters.
            if (tool.DescriptionName.Equals("ToolTMOGasbench_120Description") ||
                tool.DescriptionName.Equals("ToolTMOGasbench_55Description"))
            {
                foreach (IMachineObjectData machineObjectData in moduleManager.Robot.GetMatchingTypes(MachineObjectReference.FromAddress(toolUpdateConfiguration.Tool),"LeftNeedleType"))
                {
                    hardwareModules.Add(machineObjectData);
                }
                foreach (IMachineObjectData machineObjectData in moduleManager.Robot.GetMatchingTypes(MachineObjectReference.FromAddress(toolUpdateConfiguration.Tool),"RightNeedleType"))
                {
                    hardwareModules.Add(machineObjectData);
                }
            }

            // IsToolInHead is only ever set to true here, never reset. If several arms hold the
            // tool, the last one returned by GetValidArms names the location.
            foreach (var arm in moduleManager.Robot.GetValidArms())
            {
                if (arm.ToolReference != null && arm.ToolReference.ObjectId.Equals(tool.ObjectId))
                {
                    toolUpdateConfiguration.IsToolInHead = true;
                    toolUpdateConfiguration.LocationName = arm.Arm.Name;
                }
            }

            // For a tool on no arm, LocationName gets the parent's name and ParentLocationName the
            // grandparent's. Both lookups dereference Parent, so the tool needs two ancestors.
            if (!toolUpdateConfiguration.IsToolInHead)
            {
                IMachineObjectData parentWithoutDataObject = UserControlsDataService.GetMachineObject(tool.Parent.ObjectId, ParameterFragment.Traversal);
                IMachineObjectData parentWithDataObject = UserControlsDataService.GetMachineObject(parentWithoutDataObject.Parent.ObjectId, ParameterFragment.Traversal);
                toolUpdateConfiguration.ParentLocationName = parentWithDataObject.Name;
                toolUpdateConfiguration.LocationName = parentWithoutDataObject.Name;
            }

            // Distinct is applied to the collected objects before the offline service copies them;
            // no request list is passed here, unlike the tray path.
            offlineService.ReadConfiguration(UserControlsDataService, (IMachineMaintenanceService)UserControlsDataService, null, hardwareModules.Distinct());

            //Transfer the machine data
            toolUpdateConfiguration.MachineData =
                OfflineControlConfiguration.SaveMachineDataToArray(offlineService);
        }

        /// <summary>
        /// With ControlIdExtension the whole configuration is copied. Otherwise the tray system is
        /// reloaded and only the requested objects plus every rack and vial type definition are
        /// copied.
        /// </summary>
        void GetTrayConfigureData(IMachineOfflineService offlineService,
            TrayConfiguration trayConfiguration)
        {
            CheckConnected();

            if (Driver.Features.IsActive(ProtocolFeatures.ControlIdExtension))
            {
                //In case we get a direct machine-data-service, reloading the Modules is not required:
                //In Addation, no references to Parameterdatavalues are allowed!
                offlineService.ReadConfiguration(UserControlsDataService, (IMachineMaintenanceService)UserControlsDataService);
            }
            else
            {
                //Localy request "unpacking"
                TrayConfiguration.ReloadTraySystem(true);

                IEnumerable<IMachineObjectData> rackDefinitions = TrayConfiguration.TraySystem.TrayTypeObjects;
                IEnumerable<IMachineObjectData> rackVialDefinitions =
                    TrayConfiguration.TraySystem.VialTypeObjects;

                // RequestMachineDataObjects comes from the client configuration; the type
                // definitions are added so the control has every rack and vial type available.
                offlineService.ReadConfiguration(UserControlsDataService, (IMachineMaintenanceService)UserControlsDataService,
                    trayConfiguration.RequestMachineDataObjects,
                    rackDefinitions.Concat(rackVialDefinitions));
            }

            //Transfer the machine data
            trayConfiguration.MachineData =
                OfflineControlConfiguration.SaveMachineDataToArray(offlineService);
        }

        /// <summary>
        /// Only fills anything when ControlIdExtension is active; without it the configuration
        /// comes back with its MachineData unchanged.
        /// </summary>
        void GetValveDriveConfigureData(IMachineOfflineService offlineService,
            ValveDriveConfiguration valveDriveConfiguration)
        {
            CheckConnected();
            if (Driver.Features.IsActive(ProtocolFeatures.ControlIdExtension))
            {
                //In case we get a direct machine-data-service, reloading the Modules is not required:
                //In Addation, no references to Parameterdatavalues are allowed!
                offlineService.ReadConfiguration(UserControlsDataService, (IMachineMaintenanceService)UserControlsDataService);

                //Transfer the machine data
                valveDriveConfiguration.MachineData =
                    OfflineControlConfiguration.SaveMachineDataToArray(offlineService);

                // Stored valve-drive files are attached only when the save extension is active and
                // the client sent no connection configurations of its own.
                if (Driver.Features.IsActive(ProtocolFeatures.ValveDriveConfigurationSaveExtension))
                {
                    if (valveDriveConfiguration.ValveDriveConnectionConfigurations == null ||
                        !valveDriveConfiguration.ValveDriveConnectionConfigurations.Any())
                    {
                        string[] fileNames = UserControlsDataService.GetValveDriveConfigurationFileNames();
                        // File names are kept as a list beside the contents, in the order the
                        // device returned them.
                        valveDriveConfiguration.ValveDriveConfigurationFilenames = fileNames.ToList();
                        foreach (string fileName in fileNames)
                        {
                            var stream = UserControlsDataService.GetValveDriveConfiguration(fileName);

                            // The whole stream is read from position zero and decoded as ASCII
                            // text. SaveValveDriveData encodes it back with ASCII, so the text
                            // round-trips in that encoding.
                            var bytes = new byte[stream.Length];
                            stream.Position = 0;
                            stream.Read(bytes, 0, (int)stream.Length);
                            var content = Encoding.ASCII.GetString(bytes);

                            // The data list is created only when a file is read, so it stays as
                            // received, possibly null, when the device reports no files.
                            if (valveDriveConfiguration.ValveDriveConnectionConfigurationDatas == null)
                            {
                                valveDriveConfiguration.ValveDriveConnectionConfigurationDatas =
                                    new List<ConfigurationDataObject>();
                            }

                            valveDriveConfiguration.ValveDriveConnectionConfigurationDatas.Add(
                                new ConfigurationDataObject()
                                {
                                    Configuration = content,
                                    Name = fileName
                                });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the full configuration, applies the active machine objects from the module
        /// manager, serializes the result and stamps the driver's host address.
        /// </summary>
        void GetClientData(IMachineOfflineService offlineService, ClientConfiguration clientConfiguration)
        {
            logger.Trace("GetClientData");
            // The cast requires the chosen data source to implement IMachineMaintenanceService as
            // well; the same cast appears in every helper that reads the full configuration.
            offlineService.ReadConfiguration(UserControlsDataService, (IMachineMaintenanceService)UserControlsDataService);

            IEnumerable<IMachineObjectData> machineObjectDatas = moduleManager.GetActiveMachineDataObjects();
            // UpdateConfiguration runs after ReadConfiguration, so the module manager's active
            // objects are part of what gets serialized.
            offlineService.UpdateConfiguration(machineObjectDatas);
            clientConfiguration.MachineData =
                OfflineControlConfiguration.SaveMachineDataToArray(offlineService);

            clientConfiguration.HostAddress = this.Driver.HostAddress;
        }

        private void GetMethodEditData(IMachineOfflineService offlineService,
            MethodEditorConfiguration methodEditConfiguration)
        {
            // Requires a method name, a ScriptApiLayer and a method the store knows; each missing
            // piece throws before any data is read.
            if (methodEditConfiguration.MethodName == null) throw new ArgumentException("MethodName missing");
            var methodName = methodEditConfiguration.MethodName;
            var apiLayer = Driver.ScriptApi as ScriptApiLayer;
            if (apiLayer == null)
                throw new DriverException("MethodEditor only works with ScriptApi enabled");
            if (!apiLayer.MethodStore.HasCycle(methodName))
                throw new DriverException("The specified method name is unknown.");
            var method = apiLayer.MethodStore.GetMethodConfiguration(methodName);
            // Each parameter definition is cast to ParameterDefinition to reach its description; a
            // definition of another type throws InvalidCastException.
            methodEditConfiguration.MethodParameters =
                method.Definition.MethodParameters.Select(d => (IParameterDescription)((ParameterDefinition) d).ParameterDescription)
                    .ToList();
            methodEditConfiguration.MethodValues =
                method.Parameters.ToPalPlusDictionaryValues();

            methodEditConfiguration.Groups = method.Definition.MethodGroups.ToList();

            // For each method parameter, the display text is resolved with no key and the
            // description with the Description key, both through the method definition's
            // translation context.
            var translations = new List<ParameterTranslation>();
            foreach (var parameter in methodEditConfiguration.MethodParameters)
            {
                var paramName = parameter.Name;
                var paramDisplayName = ((ITranslationContext)method.Definition).ResolveText(paramName, null);
                var paramDescription = ((ITranslationContext)method.Definition).ResolveText(paramName, "Description");
                translations.Add(new ParameterTranslation()
                {
                    ParameterScriptName = paramName,
                    ParameterDisplayName = paramDisplayName,
                    ParameterDescription = paramDescription
                });
            }
            methodEditConfiguration.ParameterTranslations = translations;

            methodEditConfiguration.MethodDescription = method.Definition.Description;

            // Machine data is gathered as for the client control: full configuration first, then
            // the active objects.
            offlineService.ReadConfiguration(UserControlsDataService, (IMachineMaintenanceService)UserControlsDataService);

            IEnumerable<IMachineObjectData> machineObjectDatas = moduleManager.GetActiveMachineDataObjects();
            offlineService.UpdateConfiguration(machineObjectDatas);
            methodEditConfiguration.MachineData =
                OfflineControlConfiguration.SaveMachineDataToArray(offlineService);
        }
        #endregion

        #region Save

        /// <summary>
        /// Saves the UserControlData via the Driver to the device.
        /// </summary>
        public void SaveUserControlData(UserControlDataPacket dataPacket)
        {
            if (dataPacket == null) throw new ArgumentNullException("dataPacket");
            // Only packets in the ResultExchange state are accepted; any other state throws
            // InvalidDataException before a device call.
            if (dataPacket.ExchangeState != ExchangeMode.ResultExchange)
                throw new InvalidDataException("DataPacket is not in Result state!");
            try
            {
                // Picks a save method in this order: method editor, tray, tool update, valve
                // drive. Any other configuration type falls through without error and nothing is
                // saved.
                ControlConfiguration configuration = dataPacket.Configuration;
                var castConfiguration1 = configuration as MethodEditorConfiguration;
                if (castConfiguration1 != null)
                {
                    SaveMethodEditData(castConfiguration1);
                    return;
                }
                var castConfiguration2 = configuration as TrayConfiguration;
                if (castConfiguration2 != null)
                {
                    SaveTrayConfigureData(castConfiguration2);
                    return;
                }
                var castConfiguration3 = configuration as ToolUpdateConfiguration;
                if (castConfiguration3 != null)
                {
                    SaveToolUpdateData(castConfiguration3);
                    return;
                }
                var castConfiguration4 = configuration as ValveDriveConfiguration;
                if (castConfiguration4 != null)
                {
                    SaveValveDriveData(castConfiguration4);
                }
            }
            catch (PalException exc)
            {
                // Unlike the read path, a PalException here is wrapped in ApplicationException
                // instead of an internal driver error.
                throw new ApplicationException("Internal error while updating module configuration.", exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Requires the ValveDriveConfigurationSaveExtension feature and throws otherwise.
        /// Deletions are sent first, then the number of updated names is checked, then each updated
        /// name with matching data is written.
        /// </summary>
        private void SaveValveDriveData(ValveDriveConfiguration valveDriveConfiguration)
        {
            if (Driver.Features.IsActive(ProtocolFeatures.ValveDriveConfigurationSaveExtension))
            {
                foreach (var removedConfiguration in valveDriveConfiguration.RemovedConfigurationFilenames)
                {
                    machineDataService.DeleteValveDriveConfiguration(removedConfiguration);
                }
                // Example: eleven updated names throw here, while ten are accepted.
                if (valveDriveConfiguration.UpdatedConfigurationFilenames.Count > 10)
                {
                    throw new Exception("Valve drive configuration not savable. It is not allowed to save more than 10 configurations on the pal.");
                }
                foreach (var updatedConfiguration in valveDriveConfiguration.UpdatedConfigurationFilenames)
                {
                    // Data is matched by exact, case-sensitive name; an updated name with no
                    // matching entry is skipped silently.
                    var configurationDataObject =
                        valveDriveConfiguration.ValveDriveConnectionConfigurationDatas.FirstOrDefault(
                            x => x.Name.Equals(updatedConfiguration));
                    if (configurationDataObject != null)
                    {
                        var bytes = Encoding.ASCII.GetBytes(configurationDataObject.Configuration);
                        machineDataService.SaveValveDriveConfiguration(configurationDataObject.Name, bytes);
                    }
                }
            }
            else
            {
                throw new Exception("Pal does not support the saving of tubing configurations on the pal.");
            }
        }

        private void SaveToolUpdateData(ToolUpdateConfiguration toolConfiguration)
        {
            // Smart syringes and SmartSpme objects on non-generic tools take the smart path. Every
            // other tool, including a generic tool with a smart syringe, takes the plain path.
            if (toolConfiguration.HasSmartSyringe &&
                !toolConfiguration.IsGenericTool)
            {
                SaveSmartSyringeUpdate(toolConfiguration);
            }
            else
            {
                SaveToolUpdate(toolConfiguration);
            }
        }

        /// <summary>
        /// Writes the needle guide, adapter and smart-object fields for a tool mounted on an arm.
        /// It returns without saving when the tool is on no arm, when the arm's smart object has
        /// another description, or when no arm is found for the tool.
        /// </summary>
        private void SaveSmartSyringeUpdate(ToolUpdateConfiguration toolConfiguration)
        {
            //Tools
            var tool = toolConfiguration.Tool;
            var needleGuideType = toolConfiguration.SelectedNeedleGuidType;
            var selectedAdapterType = toolConfiguration.SelectedAdapterType;

            // GetModule resolves the tool address; a null result throws DriverException naming the
            // address.
            IModule toolModule = GetModule(tool);
            if (toolModule == null) throw new DriverException("Tool not found to update:" + tool);

            // Status is the value written as the syringe or SmartSpme status further down.
            var needleType = toolConfiguration.Status;
            var maximunStrokesCount = toolConfiguration.MaximumStrokesCount;
            var userDescription1 = toolConfiguration.UserDescription1;
            var userDescription2 = toolConfiguration.UserDescription2;
            var expirieryDuration = toolConfiguration.ExpiryDuration;

            // Changes go to an updateable object and reach the device only through its Save.
            var modifyToolModule = CreateModuleForUpdate<IToolUpdateable>(toolModule);

            IMachineObjectData pipetteObjectData = null;
            IModule pipetteModule = null;

            if (selectedAdapterType != null)
            {
                modifyToolModule.AdapterType = GetModule(selectedAdapterType);
            }

            MachineObjectReference leftArmTool = null;
            MachineObjectReference rightArmTool = null;

            // If both arms hold the tool, the right arm's smart object is used because it is
            // checked last.
            if (moduleManager.Robot.LeftArm != null)
            {
                leftArmTool = moduleManager.Robot.LeftArm.ToolReference;
                if (leftArmTool != null && toolModule.ObjectId.Equals(leftArmTool.ObjectId))
                {
                    pipetteObjectData = moduleManager.Robot.LeftArm.SmartObjectMachineObjectData;
                }
            }

            if (moduleManager.Robot.RightArm != null)
            {
                rightArmTool = moduleManager.Robot.RightArm.ToolReference;
                if (rightArmTool != null && toolModule.ObjectId.Equals(rightArmTool.ObjectId))
                {
                    pipetteObjectData = moduleManager.Robot.RightArm.SmartObjectMachineObjectData;
                }
            }

            // A tool on neither arm has no smart object to update, so the method returns here.
            if (pipetteObjectData != null)
            {
                pipetteModule = GetModule(pipetteObjectData.GetReference().Address);
            }
            else
            {
                return;
            }

            SmartObjectUpdateable smartObject = null;
            if (pipetteObjectData.DescriptionName.Equals(
                    "SmartSyringeDescription"))
            {
                smartObject = CreateModuleForUpdate<SmartSyringeUpdateable>(pipetteModule);
            }
            else if (pipetteObjectData.DescriptionName.Equals(
                         "SmartSpmeDescription"))
            {
                smartObject = CreateModuleForUpdate<SmartSpmeUpdateable>(pipetteModule);
            }


            // A smart object whose description is neither SmartSyringeDescription nor
            // SmartSpmeDescription leaves smartObject null and ends the update.
            if (smartObject == null)
            {
                return;
            }

            modifyToolModule.NeedleGuideType = needleGuideType;

            //If smartobject then set these
            smartObject.UserDescription1 = userDescription1;
            smartObject.UserDescription2 = userDescription2;
            smartObject.MaximumStrokesCount = maximunStrokesCount;
            smartObject.ExpiryDuration = expirieryDuration;

            // HasSmartSyringe is already true on this path. The status goes to the syringe or the
            // SmartSpme property depending on which flag is set, and to neither when both are
            // false.
            if (toolConfiguration.HasSmartSyringe)
            {
                if (toolConfiguration.IsSmartSyringe)
                {
                    ((SmartSyringeUpdateable) smartObject).SyringeStatus = needleType;
                }
                else if (toolConfiguration.IsSmartSpme)
                {
                    ((SmartSpmeUpdateable) smartObject).SpmeStatus = needleType;
                }
            }

            // Without an arm for the tool nothing is saved, even though both updateable objects
            // are already filled.
            if (moduleManager.GetArmFromControllerOrMountedTool(toolModule) == null)
            {
                return;
            }
            
            // The tool is saved before and again after the smart object.
            modifyToolModule.Save();

            smartObject.Save();

            modifyToolModule.Save();

            // The module manager's tool and smart-object modules are updated, then the
            // user-control snapshot is dropped.
            moduleManager.UpdateToolOrController((Module)toolModule);
            moduleManager.UpdateToolOrController((Module)pipetteModule);

            RequestUserControlDataCacheUpdate();

            // The head-change event is raised only when a handler is attached and an arm is found.
            // Head is the arm orientation cast to PalPlusResourceType.
            if (CanFireToolOnHeadChanged)
            {
                RobotArm arm = moduleManager.GetArmFromControllerOrMountedTool(toolModule);

                if (arm == null)
                {
                    return;
                }

                var args = new HeadToolChangeEventArgs()
                {
                    ObjectId = toolModule.ObjectId,
                    Head = (PalPlusResourceType)arm.Orientation,
                    Tool = (ITool)arm.DriverToolModule
                };

                FireToolOnHeadChanged(args);
            }
        }

        /// <summary>
        /// Writes the chosen syringe, needle and adapter types, the gasbench needle settings and
        /// the needle guide to the tool, saves it and updates the module manager.
        /// </summary>
        void SaveToolUpdate(ToolUpdateConfiguration toolConfiguration)
        {
            //Tools
            var tool = toolConfiguration.Tool;
            var syringeType = toolConfiguration.NewSyringe;
            var needleType = toolConfiguration.NewNeedle;
            var needleGuideType = toolConfiguration.SelectedNeedleGuidType;
            var selectedAdapterType = toolConfiguration.SelectedAdapterType;

            IModule toolModule = GetModule(tool);
            if (toolModule == null) throw new DriverException("Tool not found to update:" + tool);

            var modifyToolModule = CreateModuleForUpdate<IToolUpdateable>(toolModule);
            // A null syringe, needle or adapter selection leaves that type as it was.
            if (syringeType != null)
            {
                modifyToolModule.SyringeType = GetModule(syringeType);
            }
            if (needleType != null)
            {
                modifyToolModule.NeedleType = GetModule(needleType);
            }
            if (selectedAdapterType != null)
            {
                modifyToolModule.AdapterType = GetModule(selectedAdapterType);
            }

            // Gasbench needle types are written every time: a null selection sets the parameter to
            // null instead of leaving it unchanged.
            modifyToolModule.SetParameterValue("LeftNeedleType",
                toolConfiguration.SelectedGasbenchLeftNeedleType != null
                    ? GetModule(toolConfiguration.SelectedGasbenchLeftNeedleType)
                    : null);
            modifyToolModule.SetParameterValue("RightNeedleType",
                toolConfiguration.SelectedGasbenchRightNeedleType != null
                    ? GetModule(toolConfiguration.SelectedGasbenchRightNeedleType)
                    : null);

            // NeedleGuideType and GasbenchNeedleMode are overwritten with whatever the
            // configuration holds.
            modifyToolModule.NeedleGuideType = needleGuideType;
            modifyToolModule.GasbenchNeedleMode = toolConfiguration.SelectedGasbenchNeedleMode;

            modifyToolModule.Save();

            moduleManager.UpdateToolOrController((Module)toolModule);

            RequestUserControlDataCacheUpdate();

            // Same head-change notification as on the smart path.
            if (CanFireToolOnHeadChanged)
            {
                RobotArm arm = moduleManager.GetArmFromControllerOrMountedTool(toolModule);

                if (arm == null)
                {
                    return;
                }

                var args = new HeadToolChangeEventArgs()
                {
                    ObjectId = toolModule.ObjectId,
                    Head = (PalPlusResourceType)arm.Orientation,
                    Tool = (ITool)arm.DriverToolModule
                };

                FireToolOnHeadChanged(args);
            }
        }

        /// <summary>
        /// Rebuilds the tray system from the MachineData the control sent back and stores it on the
        /// live data service.
        /// </summary>
        void SaveTrayConfigureData(TrayConfiguration trayConfiguration)
        {
            // The returned bytes go into a simulated offline factory, a different factory kind
            // from the CreateOffline one used when the data was sent.
            IServiceFactory factory = PalPlusMachineServiceFactory.CreateSimulatedOffline();
            IMachineOfflineService offlineService = factory.GetService<IMachineOfflineService>();
            offlineService.SynchronizedParameterFragment = ParameterFragment.Configuration;

            var inputStream = new MemoryStream(trayConfiguration.MachineData);
            // The bytes are loaded with OfflineControlConfiguration, the same class that
            // serialized them on the read path.
            OfflineControlConfiguration.LoadMachineDataFromStream(offlineService, inputStream);

            // store returned stream as configuration 
            TraySystem.Create(factory.GetService<IMachineDataService>()).Store(machineDataService);
            // The cached tray system is then reloaded and the user-control snapshot dropped, so
            // later reads see the stored trays.
            TrayConfiguration.ReloadTraySystem(true);
            RequestUserControlDataCacheUpdate();
        }

        /// <summary>
        /// Same preconditions as GetMethodEditData; the edited values are turned back into a
        /// parameter collection and applied to the stored method.
        /// </summary>
        void SaveMethodEditData(MethodEditorConfiguration methodEditConfiguration)
        {
            if (methodEditConfiguration.MethodName == null) throw new ArgumentException("MethodName missing");
            var methodName = methodEditConfiguration.MethodName;
            var scriptLayer = Driver.ScriptApi as ScriptApiLayer;
            if (scriptLayer == null)
                throw new DriverException("Method Editor only works with ScriptApi enabled");
            if (!scriptLayer.MethodStore.HasCycle(methodName))
                throw new DriverException("The specified method name is not known.");
            var method = scriptLayer.MethodStore.GetMethodConfiguration(methodName);

            var parameterValues = ParameterCollection.FromPalPlusDictionaryValues(
                methodEditConfiguration.MethodValues, false);

            method.UpdateParameters(parameterValues);
        }
        #endregion

        #region Driver events access
        /// <summary>
        /// False after construction; the overloads without a prefetch argument pass this value.
        /// </summary>
        public bool PrefetchParametersDefault { get; set; }
        #endregion

        #region Protected Objects
        /// <summary>
        /// Checks the connection and reads the module manager's tray configuration, so it needs
        /// InitService to have created the manager.
        /// </summary>
        internal TraySystemConfiguration TrayConfiguration
        {
            get
            {
                CheckConnected();
                return moduleManager.TrayConfiguration;
            }
        }

        /// <summary>
        /// Gets the definitionsManager.
        /// </summary>
        /// <value>The definitions manager.</value>
        internal DefinitionsManager DefinitionsManager
        {
            get { return definitionsManager; }
        }
        #endregion

        #region Events


        /// <summary>
        /// Occurs when the status message is updated.
        /// </summary>
        public event EventHandler<StatusMessageEventArgs> StatusMessageUpdated
        {
            // Subscriptions are forwarded to the driver's StatusMessageChanged event, so the
            // driver holds the handlers, not this service.
            add { Driver.StatusMessageChanged += value; }
            remove { Driver.StatusMessageChanged -= value; }
        }

        /// <summary>
        /// Raised by TrayConfiguration_TraySystemUpdate, which relays the module manager's tray
        /// event with this service as sender.
        /// </summary>
        public event EventHandler<TraySystemChangeEventArgs> TraySystemUpdate;

        /// <summary>
        /// Raised through FireModuleDataUpdated, which skips the call when no handler is attached.
        /// </summary>
        public event EventHandler<ModuleDataUpdateEventArgs> ModuleDataUpdated;

        #region SmartSyringe

        /// <summary>
        /// Smart usage data support is tied to the IScriptApi protocol feature.
        /// </summary>
        public bool SupportsSmartUsageData
        {
            get { return Driver.Features.IsActive(ProtocolFeatures.IScriptApi); }
        }

        protected bool CanFireModuleDataUpdated
        {
            get { return ModuleDataUpdated != null; }
        }

        protected void FireModuleDataUpdated(ModuleDataUpdateEventArgs eventArgs)
        {
            if (CanFireModuleDataUpdated)
            {
                ModuleDataUpdated(this, eventArgs);
            }
        }

        #endregion

        #region ToolOnHead

        /// <summary>
        /// Raised after a tool save, when a handler is attached and the tool's arm is found.
        /// </summary>
        public event EventHandler<HeadToolChangeEventArgs> ToolOnHeadChanged;

        protected bool CanFireToolOnHeadChanged
        {
            get { return ToolOnHeadChanged != null; }
        }

        protected void FireToolOnHeadChanged(HeadToolChangeEventArgs eventArgs)
        {
            if (CanFireToolOnHeadChanged)
            {
                ToolOnHeadChanged(this, eventArgs);
            }
        }

        #endregion

        #region ToolOnParkStation

        public event EventHandler<ParkStationToolChangeEventArgs> ToolOnParkStationChanged;

        protected bool CanFireToolOnParkStationChanged
        {
            get { return ToolOnParkStationChanged != null; }
        }

        /// <summary>
        /// Logs at debug level on every call, even when no handler is attached.
        /// </summary>
        protected void FireToolOnParkStationChanged(ParkStationToolChangeEventArgs eventArgs)
        {
            logger.Debug("FireToolOnParkStationChanged");
            if (ToolOnParkStationChanged != null)
            {
                ToolOnParkStationChanged(this, eventArgs);
            }
        }

        #endregion

        #region SmartSyringeDataParameterValueChanged

        /// <summary>
        /// Raised only through FireOnSmartObjectParameterChanged, which skips the call without
        /// handlers.
        /// </summary>
        public event EventHandler<SmartUsageDataParameterChangeEventArgs> SmartUsageDataParameterChanged;

        protected void FireOnSmartObjectParameterChanged(SmartUsageDataParameterChangeEventArgs eventArgs)
        {
            if (SmartUsageDataParameterChanged != null)
            {
                SmartUsageDataParameterChanged(this, eventArgs);
            }
        }

        #endregion

        #region SwitchingValveStates

        /// <summary>
        /// Raised only through OnSwitchValveStatusChanged, which skips the call without handlers.
        /// </summary>
        public event EventHandler<SwitchValveStatusChangedEventArgs> SwitchValveStatusChanged;

        protected void OnSwitchValveStatusChanged(SwitchValveStatusChangedEventArgs eventArgs)
        {
            if (SwitchValveStatusChanged != null)
            {
                SwitchValveStatusChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Raised only through OnSelectorValvePortChanged, which skips the call without handlers.
        /// </summary>
        public event EventHandler<SelectorValvePortChangedEventArgs> SelectorValvePortChanged;

        protected void OnSelectorValvePortChanged(SelectorValvePortChangedEventArgs eventArgs)
        {
            if (SelectorValvePortChanged != null)
            {
                SelectorValvePortChanged(this, eventArgs);
            }
        }
        #endregion
        #endregion Events

        #region Services
        /// <summary>
        /// Rebuilds all driver-side state. It clears cached system and network details,
        /// reinitializes definitions and replaces the module manager. It then loads arms and
        /// controllers, park stations and the tray system in that order, and finally re-evaluates
        /// user-control caching.
        /// </summary>
        protected virtual void InitService()
        {
            _systemInformation = null;
            _networkInformation = null;

            // Definitions are initialized before the new module manager is built, since that
            // manager receives the definitions manager.
            definitionsManager.InitializeDefinitions();

            // The old manager's tray handler is detached before disposal, so that manager no
            // longer reaches this service's TraySystemUpdate.
            if (moduleManager != null)
            {
                moduleManager.TrayConfiguration.TraySystemUpdate -= TrayConfiguration_TraySystemUpdate;
                moduleManager.Dispose();
            }

            moduleManager = new ModuleDataManager(Driver, definitionsManager, machineRemoteService, machineDataService);
            moduleManager.TrayConfiguration.TraySystemUpdate += TrayConfiguration_TraySystemUpdate;
            moduleManager.LoadRobotArmsAndControllers();
            moduleManager.LoadParkStations();
            moduleManager.LoadTraySystem();

            // Runs last, so the caching decision uses the freshly built state and the current
            // feature set.
            ActivateMachineDataChanged();
        }

        /// <summary>
        /// Relays the tray event with this service as sender; without a subscriber the event is
        /// dropped.
        /// </summary>
        private void TrayConfiguration_TraySystemUpdate(object sender, TraySystemChangeEventArgs e)
        {
            if (TraySystemUpdate != null)
            {
                TraySystemUpdate(this, e);
            }
        }

        /// <summary>
        /// Detaches this service's handlers and clears cached details but keeps the module manager
        /// alive. Dispose is what disposes it.
        /// </summary>
        protected virtual void ReleaseService()
        {
            _systemInformation = null;
            _networkInformation = null;

            machineDataService.MachineObjectChanged -= userControls_MachineObjectChanged;

            // Guards against a release before InitService, when no manager exists yet.
            if (moduleManager != null && moduleManager.TrayConfiguration != null)
            {
                moduleManager.TrayConfiguration.TraySystemUpdate -= TrayConfiguration_TraySystemUpdate;
            }
        }

        /// <summary>
        /// After Dispose, moduleManager is null, so members that use it without a null check fail.
        /// </summary>
        public virtual void Dispose()
        {
            ReleaseService();
            if (moduleManager != null)
            {
                moduleManager.Dispose();
                moduleManager = null;
            }
        }

        /// <summary>
        /// Accesses the current Network Information.
        /// </summary>
        public INetworkInformation NetworkInformation
        {
            // Builds the network details once and caches them. This includes the case where the
            // device returns no settings, in which the cached object keeps its default values.
            get
            {
                try
                {
                    if (_networkInformation == null)
                    {
                        // The connection is checked only when the cache is empty; cached details
                        // are returned without a check.
                        CheckConnected();

                        _networkInformation = new NetworkInformation();

                        SystemSettings systemSettings = machineMaintenanceService.GetSystemSettings();
                        if (systemSettings != null)
                        {
                            _networkInformation.UseDHCP = systemSettings.Network.UseDHCP;
                            _networkInformation.IPAddress = systemSettings.Network.IPAddress.ToString();
                            _networkInformation.SubnetMask = systemSettings.Network.SubnetMask.ToString();
                            _networkInformation.DefaultGateway = systemSettings.Network.DefaultGateway.ToString();
                            _networkInformation.MacAddress = systemSettings.Network.MacAddress;
                            _networkInformation.NameServer1 = Convert.ToString(systemSettings.Network.NameServer1);
                            _networkInformation.NameServer2 = Convert.ToString(systemSettings.Network.NameServer2);
                            _networkInformation.UseDynamicNameservers = systemSettings.Network.UseDynamicNameservers;
                        }
                    }
                    return _networkInformation;
                }
                catch (CommunicationException exc)
                {
                    throw RaiseDriverCommunicationError(exc);
                }
                catch (TimeoutException exc)
                {
                    throw RaiseDriverCommunicationError(exc);
                }
            }
        }

        /// <summary>
        /// Offline simulation and a data service with configuration cache both skip the base
        /// connection check, so configuration reads work without a live link in those modes.
        /// </summary>
        protected internal override void CheckConnected()
        {
            if (this.Driver.IsOfflineSimulation)
            {
                return;
            }

            if (machineDataService.UsesConfigurationCache)
            {
                return;
            }

            base.CheckConnected();
        }

        /// <summary>
        /// Accesses the current System Information.
        /// </summary>
        public ISystemInformation SystemInformation
        {
            // The first read builds and caches the whole object. Later reads only call
            // ResetPalTimeOffset on the cached instance and return it.
            get
            {
                try
                {
                    if (_systemInformation == null)
                    {
                        CheckConnected();

                        // A null answer from the device still produces an object, with only the
                        // driver-side fields filled.
                        PalPlusApi.ISystemInformation sInfo = machineDataService.GetSystemInformation();

                        _systemInformation = new SystemInformation();
                        if (sInfo != null)
                        {
                            _systemInformation.AutosamplerSoftwareVersion = sInfo.SoftwareVersion;
                            _systemInformation.AutosamplerProductVersion = sInfo.ProductVersion;
                            _systemInformation.AutosamplerProtocolVersion = sInfo.ProtocolVersion;
                            _systemInformation.SystemName = sInfo.Name;
                            _systemInformation.AutosamplerEdition = sInfo.Edition;
                            _systemInformation.AutosamplerEncryprion = sInfo.Encryption;

                            // With IScriptApi the serial number comes from the device information;
                            // without it, the MAC address from the system settings is used further
                            // down.
                            if (Driver.Features.IsActive(ProtocolFeatures.IScriptApi))
                            {
                                _systemInformation.AutoSamplerSerialNumber = sInfo.SerialNumber;
                            }
                        }

                        // GetType returns the concrete derived type, so DriverVersion is the
                        // version of the assembly that defines that type.
                        Assembly assembly = this.GetType().Assembly;
                        _systemInformation.DriverVersion = assembly.GetName().Version;

                        var informationalVersionAttribute =
                            (AssemblyInformationalVersionAttribute)assembly.GetCustomAttributes(
                                typeof(AssemblyInformationalVersionAttribute), false).FirstOrDefault();
                        if (informationalVersionAttribute != null)
                        {
                            _systemInformation.DriverProductVersion = informationalVersionAttribute.InformationalVersion;
                        }


                        // Edition comes from the first non-empty AssemblyConfigurationAttribute on
                        // the assembly containing RemotePalPlusMachineService; with none, Edition
                        // is not set.
                        AssemblyConfigurationAttribute configurationAttribute =
                            typeof(RemotePalPlusMachineService).Assembly.GetCustomAttributes(typeof(AssemblyConfigurationAttribute), false)
                                .Select(x => (AssemblyConfigurationAttribute)x)
                                .FirstOrDefault(c => !string.IsNullOrEmpty(c.Configuration));
                        if (configurationAttribute != null)
                        {
                            _systemInformation.Edition = configurationAttribute.Configuration;
                        }
                        // These reads go to the module manager, so the first read of this property
                        // needs InitService to have run.
                        _systemInformation.ToolHandlingBehaviorLeft = moduleManager.ToolHandlingLeft;
                        _systemInformation.HeadFeaturesLeft = moduleManager.HeadLeftFeatures;
                        _systemInformation.ToolHandlingBehaviorRight = moduleManager.ToolHandlingRight;
                        _systemInformation.HeadFeaturesRight = moduleManager.HeadRightFeatures;
                        _systemInformation.RobotType = moduleManager.Robot.RobotType;

                        // N/A is the value kept when no settings are available or reading them
                        // fails.
                        _systemInformation.Region = "N/A";
                        _systemInformation.Language = "N/A";
                        _systemInformation.TimeZone = "N/A";

                        IMachineMaintenanceService mms = machineMaintenanceService;
                        if (mms != null)
                        {
                            _systemInformation.MachineMaintenanceService = mms;
                            try
                            {
                                SystemSettings systemSettings = mms.GetSystemSettings();
                                if (systemSettings != null)
                                {
                                    // Turns a culture name such as de-CH into its display name.
                                    // GetCultureInfo throws CultureNotFoundException for unknown
                                    // names, which the catch below absorbs.
                                    Func<string, string> cultureDisplayName = (cultureShort) =>
                                    {
                                        CultureInfo cultureInfo = CultureInfo.GetCultureInfo(cultureShort);
                                        return cultureInfo != null ? cultureInfo.DisplayName : cultureShort;
                                    };
                                    _systemInformation.Region = cultureDisplayName(systemSettings.Culture);
                                    _systemInformation.Language = cultureDisplayName(systemSettings.UICulture);
                                    _systemInformation.TimeZone = systemSettings.TimeZone;

                                    if (!Driver.Features.IsActive(ProtocolFeatures.IScriptApi))
                                    {
                                        _systemInformation.AutoSamplerSerialNumber = systemSettings.Network.MacAddress;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // Any failure while reading settings resets all three fields,
                                // including values already set in the try block. The serial number
                                // and the stored maintenance service keep what they had.
                                _systemInformation.Region = "N/A";
                                _systemInformation.Language = "N/A";
                                _systemInformation.TimeZone = "N/A";
                            }
                        }

                    }
                    else 
                    {
                        // On a cached read only the time offset is reset; nothing else is re-read
                        // until InitService or ReleaseService clears the cache.
                        _systemInformation.ResetPalTimeOffset();
                    }

                    return _systemInformation;
                    
                }
                catch (CommunicationException exc)
                {
                    throw RaiseDriverCommunicationError(exc);
                }
                catch (TimeoutException exc)
                {
                    throw RaiseDriverCommunicationError(exc);
                }
            }
        }
        #endregion

        #region Data Access

        #region Vial Locations

        /// <summary>
        /// Gets the vial.
        /// </summary>
        /// <param name="vialPosition">The vial position.</param>
        /// <returns></returns>
        public ISamplePosition GetVial(string vialPosition)
        {
            ISamplePosition position;
            // Delegates to ValidateVial and discards its returned text; the position is whatever
            // that check writes to the out parameter.
            ValidateVial(vialPosition, out position);
            return position;
        }

        /// <summary>
        /// Gets the vial location on the specified rack.
        /// </summary>
        /// <param name="rackAddress"></param>
        /// <param name="index">The rack position.</param>
        /// <returns></returns>
        internal ISamplePosition GetVial(Uri rackAddress, int index)
        {
            if (rackAddress == null) throw new ArgumentNullException("rackAddress");
            // Negative indexes are rejected, while zero is allowed and passed on to
            // GetVialLocation.
            if (index < 0) throw new ArgumentException("index must be zero or geater");
            CheckConnected();

            TrayConfiguration.ReloadTraySystem(false);
            try
            {
                return TrayConfiguration.TraySystem.GetVialLocation(rackAddress, index);
            }
            catch (PalException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Validates the vial.
        /// </summary>
        /// <param name="positionString">The vial position.</param>
        /// <param name="vialPosition"></param>
        /// <returns></returns>
        public string ValidateVial(string positionString, out ISamplePosition vialPosition)
        {
            if (positionString == null) throw new ArgumentNullException("positionString");
            CheckConnected();
            TrayConfiguration.ReloadTraySystem(false);
            try
            {
                // CheckVialPosition parses the text against the current tray system, and its
                // returned string is passed back unchanged.
                return SamplePosition.CheckVialPosition(TrayConfiguration.TraySystem, positionString, out vialPosition);
            }
            catch (PalException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Gets the vial that is [delta] samples away from the vialPosition.
        /// </summary>
        /// <param name="vialPositionText">The vial position text.</param>
        /// <param name="delta">The delta.</param>
        /// <returns></returns>
        public ISamplePosition GetRelativeVial(string vialPositionText, uint delta)
        {
            CheckConnected();
            ISamplePosition vialPosition = GetVial(vialPositionText);
            // A position that resolves to null is reported as not available instead of passing
            // null to the overload below.
            if (vialPosition == null)
                throw new DriverResourceNotAvaiableException("The given vialPosition [" + vialPositionText +
                                                             "] is not available!");
            return GetRelativeVial(vialPosition, delta);
        }

        /// <summary>
        /// Gets the vial that is [delta] samples away from the vialPosition.
        /// </summary>
        /// <param name="vialPosition">The vial position.</param>
        /// <param name="delta">The delta.</param>
        public ISamplePosition GetRelativeVial(ISamplePosition vialPosition, uint delta)
        {
            if (vialPosition == null) throw new ArgumentNullException("vialPosition");
            // A delta of zero returns the input position at once, before the connection check.
            if (delta == 0) return vialPosition;
            CheckConnected();
            try
            {
                // The walk is bounded by the last bin of the last slot with a tray in the last
                // container with trays; without any trays the result is null.
                TrayContainer lastContainerWithTrays =
                    TrayConfiguration.TraySystem.GetContainersWithTrays().LastOrDefault();
                if (lastContainerWithTrays == null) return null;
                TraySlot lastTraySlotInContainer =
                    lastContainerWithTrays.GetSlotsWithTray().LastOrDefault();
                if (lastTraySlotInContainer == null) return null;
                IEnumerable<ISamplePosition> vialRangeInternal =
                    GetVialRangeInternal(vialPosition, SamplePosition.From(lastTraySlotInContainer.TrayContainer.ContainerReference, lastTraySlotInContainer.TrayReference, lastTraySlotInContainer.Index, lastTraySlotInContainer.BinCount));
                // Example: for delta 3 the start position is skipped at count 3, two more at 2 and
                // 1, and the fourth position, three steps on, is returned. A delta past the end
                // throws ArgumentOutOfRangeException. A uint above int.MaxValue casts to a
                // negative count that never reaches zero, so it ends in the same exception.
                var deltaCountDown = (int)delta;
                foreach (ISamplePosition nextSample in vialRangeInternal)
                {
                    if (deltaCountDown == 0) return nextSample;
                    deltaCountDown--;
                }
                throw new ArgumentOutOfRangeException("delta", delta, "The delta is out of range");
            }

            catch (PalException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Gets the complete vial range.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ISamplePosition> GetVialRange()
        {
            CheckConnected();
            try
            {
                TrayConfiguration.ReloadTraySystem(false);
                var containersWithTrays = TrayConfiguration.TraySystem.GetContainersWithTrays();
                // The range runs from bin 1 of the first slot with a tray in the first container
                // to the last bin of the last slot with a tray in the last container. An empty
                // tray system gives an empty array.
                TrayContainer firstContainerWithTrays = containersWithTrays.FirstOrDefault();
                TrayContainer lastContainerWithTrays = containersWithTrays.LastOrDefault();
                if (firstContainerWithTrays == null)
                    return new ISamplePosition[0];
                TraySlot firstTraySlotInContainer =
                    firstContainerWithTrays.GetSlotsWithTray().FirstOrDefault();
                TraySlot lastTraySlotInContainer =
                    lastContainerWithTrays.GetSlotsWithTray().LastOrDefault();
                if (firstTraySlotInContainer == null || lastTraySlotInContainer == null)
                    return new ISamplePosition[0];
                // The sequence is lazy, so positions are produced only as the caller enumerates
                // it.
                return GetVialRangeInternal(SamplePosition.From(firstTraySlotInContainer.TrayContainer.ContainerReference, firstTraySlotInContainer.TrayReference, firstTraySlotInContainer.Index, 1), SamplePosition.From(lastTraySlotInContainer.TrayContainer.ContainerReference, lastTraySlotInContainer.TrayReference, lastTraySlotInContainer.Index, lastTraySlotInContainer.BinCount));
            }

            catch (PalException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Gets the the vial range based on the specified values.
        /// </summary>
        /// <param name="firstVial">The first vial.</param>
        /// <param name="lastVial">The last vial.</param>
        /// <returns>Gets all positions between first and last position - inclusitive first and last is always contained.</returns>
        public IEnumerable<ISamplePosition> GetVialRange(ISamplePosition firstVial, ISamplePosition lastVial)
        {
            // Checks the connection before the null checks, so a disconnected driver is reported
            // first.
            CheckConnected();
            if (firstVial == null) throw new ArgumentNullException("firstVial");
            if (lastVial == null) throw new ArgumentNullException("lastVial");
            try
            {
                TrayConfiguration.ReloadTraySystem(false);
                // Enumeration stops at lastVial or at the end of the trays, whichever comes first.
                return GetVialRangeInternal(firstVial, lastVial);
            }
            catch (PalException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Gets the sample positions for the specified tray.
        /// </summary>
        /// <param name="tray">A hardware module with tray capability.</param>
        /// <returns></returns>
        /// <exception cref="PalResourceException"></exception>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PalArgumentException"></exception>
        public IEnumerable<ISamplePosition> GetVialRange(IModule tray)
        {
            if (tray == null) throw new ArgumentNullException("tray");
            CheckConnected();
            try
            {
                // Uses the first slot, in container and slot order, whose tray matches the
                // module's address and has bins. No reload happens here, so the cached tray system
                // is used. Without a match an empty array is returned.
                foreach (var container in TrayConfiguration.TraySystem.Containers)
                {
                    foreach (var slot in container.Slots)
                    {
                        if (slot.HasTray && slot.BinCount > 0 && slot.TrayReference.Address.Equals(tray.Address))
                        {
                            return
                                GetVialRangeInternal(
                                    SamplePosition.From(container.ContainerReference, slot.TrayReference, slot.Index, 1),
                                    SamplePosition.From(container.ContainerReference, slot.TrayReference, slot.Index,
                                        slot.BinCount));
                        }
                    }
                }
                return new ISamplePosition[0];
            }
            catch (PalException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Walks positions from first to last with GetNextSampleTargetInternal. As an iterator, its
        /// argument checks and index lookups run when enumeration starts, not when it is called.
        /// </summary>
        private IEnumerable<ISamplePosition> GetVialRangeInternal(ISamplePosition firstPosition,
            ISamplePosition lastPosition)
        {
            if (firstPosition == null) throw new ArgumentNullException("firstPosition");
            if (lastPosition == null) throw new ArgumentNullException("lastPosition");
            int firstConsIndex = GetConcecutiveIndexOf(firstPosition);
            int lastConsIndex = GetConcecutiveIndexOf(lastPosition);
            // Consecutive indexes are compared first: a first position after the last yields
            // nothing, and equal indexes yield only the first position.
            if (firstConsIndex > lastConsIndex) yield break;
            if (firstConsIndex == lastConsIndex)
            {
                yield return firstPosition;
                yield break;
            }
            ISamplePosition nextSample = firstPosition;
            bool reachedEnd = false;
            // Stops after yielding the position equal to lastPosition, or when no next position
            // exists; lastPosition ends the walk only if Equals matches a generated position.
            while (nextSample != null && !reachedEnd)
            {
                reachedEnd = nextSample.Equals(lastPosition);
                yield return nextSample;
                nextSample = GetNextSampleTargetInternal(nextSample);
            }
        }

        /// <summary>
        /// Gets the next vial for the given vail position.
        /// If vialPosition is specified as null, the first vial is returned.
        /// </summary>
        /// <param name="currentVial">The vial position.</param>
        /// <returns></returns>
        public ISamplePosition GetNextVial(ISamplePosition currentVial)
        {
            CheckConnected();
            try
            {
                // With no current vial, bin 1 of the first slot with bins is returned, in
                // container and slot order, or null when no slot has bins.
                if (currentVial == null)
                {
                    foreach (TrayContainer container in TrayConfiguration.TraySystem.Containers)
                    {
                        foreach (TraySlot slot in container.Slots)
                        {
                            if (slot.BinCount > 0)
                            {
                                return SamplePosition.From(container.ContainerReference, slot.TrayReference,
                                    slot.Index, 1);
                            }
                        }
                    }
                    return null;
                }
                return GetNextSampleTargetInternal(currentVial);
            }

            catch (PalException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Gets the index of the of the SamplePosition including all previously counted samples.
        /// </summary>
        /// <param name="samplePosition"></param>
        /// <returns></returns>
        public int GetConcecutiveIndexOf(ISamplePosition samplePosition)
        {
            // Adds up the bins of every slot with a tray before the position's tray, then adds the
            // position's index. Example: trays of 54 and 96 bins in that order, index 5 on the
            // second tray gives 54 + 5 = 59. A tray that is not found gives -1.
            CheckConnected();
            int samplesCount = 0;
            foreach (TrayContainer container in TrayConfiguration.TraySystem.Containers)
            {
                foreach (TraySlot slot in container.GetSlotsWithTray())
                {
                    if (samplePosition.Tray.Address == slot.TrayReference.Address)
                    {
                        return samplesCount + samplePosition.Index;
                    }
                    samplesCount += slot.BinCount;
                }
            }
            return -1;
        }

        /// <summary>
        /// Needs the concrete SamplePosition type to reach the container reference, so another
        /// ISamplePosition implementation throws InvalidCastException. Returns null when the
        /// container is unknown.
        /// </summary>
        TraySlot GetTraySlot(ISamplePosition samplePosition)
        {
            TrayContainer tc = TrayConfiguration.TraySystem.GetContainer(
                ((SamplePosition)samplePosition).ContainerObjectReference);
            if (tc != null)
            {
                return tc.GetSlot(samplePosition.SlotIndex);
            }
            return null;
        }

        /// <summary>
        /// Finds the current slot in the system-wide list of slots with trays and returns the next
        /// one. It gives null when the current slot is last or its container or slot is unknown.
        /// </summary>
        TraySlot GetNextTraySlot(ISamplePosition samplePosition)
        {
            TraySystem traySystem = TrayConfiguration.TraySystem;
            TrayContainer tc = traySystem.GetContainer(
                ((SamplePosition)samplePosition).ContainerObjectReference);
            if (tc != null)
            {
                TraySlot ts = tc.GetSlot(samplePosition.SlotIndex);
                if (ts != null)
                {
                    List<TraySlot> traySlots = traySystem.GetSlotsWithTrays().ToList();
                    int currentIndex = traySlots.IndexOf(ts);
                    if (currentIndex + 1 >= traySlots.Count)
                        return null;
                    return traySlots[currentIndex + 1];
                }
            }

            return null;
        }

        /// <summary>
        /// Steps one bin forward within the slot while bins remain, otherwise moves to bin 1 of the
        /// next slot with a tray. Example: index 53 in a 54-bin slot gives 54 in the same slot, and
        /// index 54 moves to bin 1 of the next slot. A next slot without bins, or none at all,
        /// gives null and ends range walks.
        /// </summary>
        ISamplePosition GetNextSampleTargetInternal(ISamplePosition currentPosition)
        {
            if (currentPosition != null)
            {
                TraySlot traySlot = GetTraySlot(currentPosition);
                if (traySlot == null)
                    return null;
                if (currentPosition.Index < traySlot.BinCount)
                {
                    SamplePosition samplePosition = ((SamplePosition)currentPosition);
                    return SamplePosition.From(samplePosition.ContainerObjectReference,
                        samplePosition.TrayObjectReference, samplePosition.SlotIndex, samplePosition.Index + 1);
                }
                traySlot = GetNextTraySlot(currentPosition);
                if (traySlot == null)
                    return null;
                if (traySlot.BinCount > 0)
                {
                    return SamplePosition.From(traySlot.TrayContainer.ContainerReference, traySlot.TrayReference,
                        traySlot.Index, 1);
                }
            }

            return null;
        }
        #endregion
        #region ParkStations
        /// <summary>
        /// Retrieves the Names of all Park Stations on the device
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetParkStationNames()
        {
            CheckConnected();
            // The names are the keys of the module manager's park-station map.
            return moduleManager.ParkStations.Keys;
        }

        /// <summary>
        /// As an iterator, the name check and the connection check run only once the caller starts
        /// enumerating. An unknown station yields an empty sequence.
        /// </summary>
        public IEnumerable<IParkSlot> GetParkSlotsForStationName(string parkStationName)
        {
            if (string.IsNullOrEmpty(parkStationName)) throw new ArgumentNullException("parkStationName");
            CheckConnected();
            List<IParkSlot> parkslots;
            if (!moduleManager.ParkStations.TryGetValue(parkStationName, out parkslots)) yield break;
            foreach (var item in parkslots)
            {
                yield return item;
            }
        }

        public void RefreshMountedTools()
        {
            // Delegates to the module manager without a connection check.
            moduleManager.RefreshAndUpdateControllersToolReferences();
        }

        public ITool GetMountedToolForHead(PalPlusResourceType arm)
        {
            // Only the left and right heads map to a tool. Any other resource type, or a service
            // without a module manager, gives null.
            if (moduleManager == null)
                return null;

            switch (arm)
            {
                case PalPlusResourceType.LeftHead:
                    return moduleManager.LeftHeadTool;
                case PalPlusResourceType.RightHead:
                    return moduleManager.RightHeadTool;
            }

            return null;
        }

        /// <summary>
        /// Creates the module for update by copying the required structures.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">If module is null</exception>
        public T CreateModuleForUpdate<T>(IModule module) where T : UpdateableModule, new()
        {
            if (module == null) throw new ArgumentNullException("module");

            // Each call creates a new updateable object bound to this service and the given
            // module; its changes stay on it until its Save is called.
            T updateableModule = new T();
            updateableModule.Init(this, module);
            return updateableModule;
        }

        #endregion
        #region Racks
        /// <summary>
        /// Gets the storage types available on the tray. (e.g: racks).
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ITrayType> GetRackTypes()
        {
            CheckConnected();

            // Each tray type object is converted through the module manager with the
            // PostLoadParameters filter, lazily as the caller enumerates.
            foreach (IMachineObjectData rackType in TrayConfiguration.TraySystem.TrayTypeObjects)
            {
                yield return (ITrayType)moduleManager.ToModule(rackType, true, ModuleFilter.PostLoadParameters);
            }
        }

        /// <summary>
        /// Gets the possible vial types for a given rack type.
        /// </summary>
        public IEnumerable<IRackItemType> GetRackVialTypes()
        {
            CheckConnected();
            // Vial type objects are converted the same way as rack types, without any matching
            // against a rack.
            foreach (IMachineObjectData vialType in TrayConfiguration.TraySystem.VialTypeObjects)
            {
                yield return (IRackItemType)moduleManager.ToModule(vialType, true, ModuleFilter.PostLoadParameters);
            }
        }

        /// <summary>
        /// Gets the possible rack vial types for a given rack type.
        /// </summary>
        /// <param name="rackType"></param>
        /// <returns></returns>
        /// <exception cref="PalArgumentNullException">Is thrown if 'rackType' is null</exception>
        public IEnumerable<IRackItemType> GetRackVialTypes(IModule rackType)
        {
            if (rackType == null) throw new ArgumentNullException("rackType");
            CheckConnected();

            IMachineObjectData rackTypeMachineObjectData = Module.GetDataObject(rackType);
            const double doubleBound = 0.002; // confidence band

            // The tray kind is read from the rack type's own reference. Unknown kinds and well
            // plates end the sequence before any diameter is read.
            var myTrayType = TraySystem.GetTrayKind(rackTypeMachineObjectData.GetReference());
            // Unknown types and well plates take no vial type, so they yield no vial types.
            if (myTrayType == TrayKind.None)
            {
                yield break;
            }
            if (myTrayType == TrayKind.WellplateCustom)
            {
                yield break;
            }
            if (myTrayType == TrayKind.Wellplate)
            {
                yield break;
            }
            // A vial type matches when its Diameter differs from the rack's CavityDiameter by less
            // than doubleBound in SI value. Example: 0.0120 against 0.0118 differs by 0.0002 and
            // matches. Vial types without a Diameter are skipped.
            var rackItemSpanInMM = ((IParameterContainer)rackTypeMachineObjectData).GetQuantity("CavityDiameter");

            foreach (MachineObjectData vialType in TrayConfiguration.TraySystem.VialTypeObjects)
            {
                Telbezo.Palplus.Base.Units.Quantity diameter;
                if (vialType.TryGetQuantity("Diameter", out diameter) &&
                    Math.Abs(rackItemSpanInMM.ValueSI - diameter.ValueSI) < doubleBound)
                {
                    yield return
                        (IRackItemType)
                            moduleManager.ToModule(vialType, true, ModuleFilter.PostLoadParameters);
                }
            }
        }

        /// <summary>
        /// Sets the storage type of a given SRC slot.
        /// </summary>
        /// <param name="trayHolderName"></param>
        /// <param name="slotIndex"></param>
        /// <param name="newRackType">Type of the new rack.</param>
        /// <param name="racksVialType">Type of the racks vial.</param>
        public void SetRackTypeOnTrayContainerSlot(string trayHolderName, int slotIndex, ITrayType newRackType,
            IRackItemType racksVialType)
        {
            if (string.IsNullOrEmpty(trayHolderName)) throw new ArgumentNullException("trayHolderName");
            CheckConnected();
            // The holder is looked up by name and the slot by index; a missing holder or slot
            // throws a resource exception before anything changes.
            var trayContainer = TrayConfiguration.TraySystem.GetContainer(trayHolderName);
            if (trayContainer == null)
                throw new PalResourceNotAvailableException("Unkown Trayholder! " + trayHolderName);
            var traySlot = trayContainer.GetSlot(slotIndex);
            if (traySlot == null)
                throw new PalInvalidResourceException("Invalid Slot! " + slotIndex);
            ChangeTrayContainerSlot(traySlot, newRackType, racksVialType);
        }

        /// <summary>
        /// Sets the storage type of the traySlot containing the tray.
        /// </summary>
        /// <param name="tray">The tray.</param>
        /// <param name="newRackType">Type of the new rack.</param>
        /// <param name="racksVialType">Type of the racks vial.</param>
        public void SetRackTypeOnTrayContainerSlot(ITray tray, ITrayType newRackType, IRackItemType racksVialType)
        {
            CheckConnected();
            TraySystem traySystem = TrayConfiguration.TraySystem;
            IMachineObjectData trayMachineData = Module.GetDataObject(tray);
            // The slot is found from the tray's own reference; if none is found, the null reaches
            // ChangeTrayContainerSlot, which throws ArgumentNullException.
            TraySlot slot = traySystem.GetSlotOfTray(trayMachineData.GetReference());
            ChangeTrayContainerSlot(slot, newRackType, racksVialType);
        }

        void ChangeTrayContainerSlot(TraySlot slot, IModule newRackType, IRackItemType racksVialType)
        {
            CheckConnected();
            if (slot == null) throw new ArgumentNullException("slot");
            TraySystemConfiguration trayConfiguration = TrayConfiguration;
            // A null rack or vial type becomes a null reference, which is passed on to ChangeSlot
            // once the kind checks pass.
            var newTrayObjReference = newRackType != null ? Module.GetDataObject(newRackType).GetReference() : null;
            var newVialObjReference = racksVialType != null
                ? Module.GetDataObject(racksVialType).GetReference()
                : null;
            // The kind of the new rack type decides which check runs. The default label shares the
            // None branch, so kinds not listed here accept any vial type.
            switch (TraySystem.GetTrayKind(newTrayObjReference))
            {
                case TrayKind.Rack:
                case TrayKind.RackCustom:
                    // Racks need a vial type that matches the rack's cavity
                    // diameter. With a null vial type, building the error message throws
                    // NullReferenceException.
                    if (!GetRackVialTypes(newRackType).Contains(racksVialType))
                        throw new ArgumentException("The specified Rack doesn't support the rackVialType:" +
                                                    racksVialType.Name);
                    //found
                    break;
                case TrayKind.Wellplate:
                case TrayKind.WellplateCustom:
                    // Well plates reject any vial type.
                    if (newVialObjReference != null)
                        throw new ArgumentException("The specified Wellpalte cannot have a rackVialType!");
                    break;
                default:
                case TrayKind.None:
                    //No need to check! (all available)
                    break;
            }

            try
            {
                // Only PalException from ChangeSlot is converted to a driver exception; the
                // argument checks above throw their own exceptions directly.
                trayConfiguration.ChangeSlot(slot, newTrayObjReference, newVialObjReference);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
        }
        #endregion

        #region TrayContainer + Trays

        public IEnumerable<string> GetTrayContainerNames()
        {
            CheckConnected();
            // ToList snapshots the containers before yielding, and containers without an object
            // are skipped.
            foreach (TrayContainer container in TrayConfiguration.TraySystem.Containers.ToList())
            {
                if (container != null && container.ContainerObject != null)
                {
                    yield return container.ContainerObject.Name;
                }
            }
        }

        public IEnumerable<IModuleReference> GetTrayContainers()
        {
            CheckConnected();
            foreach (TrayContainer container in TrayConfiguration.TraySystem.Containers.ToList())
            {
                // Yields module references built from each container's address; containers without
                // a reference are skipped.
                if (container != null && container.ContainerReference != null)
                {
                    yield return ModuleReference.FromAddress(container.ContainerReference.Address);
                }
            }
        }

        /// <summary>
        /// Gets the tray slots container with the specified name.
        /// </summary>
        /// <param name="trayHolderContainerName"></param>
        public IEnumerable<ITray> GetTraysForContainerName(string trayHolderContainerName)
        {
            return GetTraysForContainerName(trayHolderContainerName, false);
        }

        /// <summary>
        /// Gets the tray slots for a given holder.
        /// </summary>
        /// <param name="trayHolderContainerName"></param>
        /// <param name="includeEmptySlots"></param>
        /// <returns></returns>
        public IEnumerable<ITray> GetTraysForContainerName(string trayHolderContainerName, bool includeEmptySlots)
        {
            CheckConnected();
            // As an iterator, the connection and name checks run only once enumeration starts.
            if (string.IsNullOrEmpty(trayHolderContainerName))
                throw new ArgumentNullException("trayHolderContainerName");
            TraySystem traysystem = TrayConfiguration.TraySystem;
            TrayConfiguration.ReloadTraySystem(false);
            TrayContainer container = traysystem.GetContainer(trayHolderContainerName);
            if (container == null)
                yield break;

            // With includeEmptySlots every slot is visited and a slot without a resolved tray
            // yields null, so results line up with slot order. Without it only slots with trays
            // are visited.
            foreach (TraySlot traySlot in (includeEmptySlots
                ? container.Slots
                : container.GetSlotsWithTray()).ToList())
            {
                IModule tray = null;
                // A loaded tray object is updated through the module manager; with only a
                // reference, the tray is queried by that reference and the first match is used.
                if (traySlot.TrayObject != null)
                {
                    tray = moduleManager.UpdateModule(traySlot.TrayObject);
                }
                else if (traySlot.TrayReference != null)
                {
                    tray = moduleManager.QueryModulesInternal(traySlot.TrayReference, true,
                        ModuleFilter.PostLoadParameters, true).FirstOrDefault();
                }

                // The tray type's SlotSpan, when present, is copied onto the tray module under the
                // same name.
                if (tray != null && traySlot.TrayTypeObject != null)
                {
                    Parameter<int> slotSpanParameter = ((IParameterContainer)traySlot.TrayTypeObject).GetParameter<int>("SlotSpan");
                    if (slotSpanParameter != null)
                    {
                        tray["SlotSpan"] = slotSpanParameter.Value;
                    }
                }

                if (tray != null)
                {
                    yield return (ITray)tray;
                }
                else
                {
                    if (includeEmptySlots)
                    {
                        yield return null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Tray for the given Container and tray slot
        /// </summary>
        public ITray GetTrayByContainerPath(string traySlotPath)
        {
            if (string.IsNullOrEmpty(traySlotPath)) throw new ArgumentNullException("traySlotPath");
            try
            {
                // A path the pattern cannot split returns null before the tray system is reloaded.
                var regexMatch = holderSlotRegex.Match(traySlotPath);
                if (!regexMatch.Success)
                    return null;
                TrayConfiguration.ReloadTraySystem(false);
                string containeName = regexMatch.Groups["holder"].Value;
                // The captured digits are parsed with int.Parse; a digit run too long for an int
                // throws OverflowException, which the PalException handler does not catch.
                int slot = int.Parse(regexMatch.Groups["slot"].Value);
                var container = TrayConfiguration.TraySystem.GetContainer(containeName);
                if (container == null) return null;
                var traySlot = container.GetSlot(slot);
                if (traySlot == null) return null;
                // Null is returned for an empty slot, a tray type with no bins, or a rack without
                // a vial type; only a usable tray is resolved to a module.
                if (traySlot.TrayTypeObject == null || traySlot.BinCount < 1)
                    return null;
                if ((traySlot.TrayKind == TrayKind.Rack || traySlot.TrayKind == TrayKind.RackCustom) && traySlot.VialTypeObject == null)
                    return null;
                return
                    (ITray)
                        moduleManager.QueryModulesInternal(traySlot.TrayReference, true, ModuleFilter.PostLoadParameters,
                            true)
                            .FirstOrDefault();
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
        }

        #endregion

        #region QueryModules

        public IEnumerable<IModule> QueryModules()
        {
            // Passes PrefetchParametersDefault, which is false unless changed.
            return QueryModules(PrefetchParametersDefault);
        }

        public IEnumerable<IModule> QueryModules(bool prefetchParameters)
        {
            CheckConnected();
            try
            {
                return moduleManager.QueryModulesInternal(null, prefetchParameters, ModuleFilter.PostLoadParameters, true);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }
        public IEnumerable<IModule> QueryModules(string moduleType)
        {
            return QueryModules(moduleType, PrefetchParametersDefault);
        }

        public IEnumerable<IModule> QueryModules(string moduleType, bool prefetchParameters)
        {
            return QueryModules(moduleType, prefetchParameters, true);
        }

        public IEnumerable<IModule> QueryModules(string moduleType, bool prefetchParameters, bool recursive)
        {
            CheckConnected();

            // An empty type name gives an empty array. Otherwise the name is first looked up as a
            // description and, if none exists, treated as a capability name.
            if (string.IsNullOrEmpty(moduleType))
                return new Module[0];

            try
            {
                IMachineObjectDescriptionData capabilityDescriptionData =
                    machineDataService.GetMachineObjectDescription(moduleType);

                MachineObjectReference referenceToCapabilityDescription = capabilityDescriptionData != null
                    ? capabilityDescriptionData.GetReference()
                    : MachineObjectReference.FromCapability(moduleType);

                return
                    moduleManager.QueryModulesInternal(referenceToCapabilityDescription, prefetchParameters, ModuleFilter.PostLoadParameters, recursive);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        public IEnumerable<IModule> QueryModules(IParameterDefinition parameterDefinition)
        {
            if (parameterDefinition == null) throw new ArgumentNullException("parameterDefinition");
            CheckConnected();
            // Only definitions whose value type is IModule are resolved; all others give an empty
            // array.
            if (parameterDefinition.ValueType != typeof(IModule)) return new Module[0];
            try
            {
                var coll = new List<IModule>();
                foreach (IParameterOption option in parameterDefinition.ParameterOptions)
                {
                    if (option.Value != null)
                    {
                        // Each non-null option value is cast to Uri and resolved. The modules for
                        // all options are collected and returned with Distinct applied.
                        MachineObjectReference reference = MachineObjectReference.FromAddress((Uri)option.Value);
                        coll.AddRange(
                            moduleManager.QueryModulesInternal(reference, PrefetchParametersDefault, ModuleFilter.PostLoadParameters, true));
                    }
                }
                return coll.Distinct();
            }
            catch (FormatException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        public IEnumerable<T> QueryModules<T>() where T : IModule
        {
            CheckConnected();
            try
            {
                // Typed queries are passed to the manager with the default prefetch flag and the
                // PostLoadParameters filter.
                return moduleManager.QueryModulesInternal<T>(PrefetchParametersDefault, ModuleFilter.PostLoadParameters, true);
            }
            catch (FormatException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        public IEnumerable<T> QueryModules<T>(bool prefetchParameters) where T : IModule
        {
            CheckConnected();
            try
            {
                return moduleManager.QueryModulesInternal<T>(prefetchParameters, ModuleFilter.PostLoadParameters, true);
            }
            catch (FormatException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        public bool IsReferenceOfType<T>(IModuleReference reference) where T : IModule
        {
            // Delegates to the module manager without a connection check.
            return moduleManager.IsReferenceOfType<T>(reference);
        }

        #endregion QueryModules --------------------------------------------------//

        #region Get Module

        public IModule GetModule(Uri uri)
        {
            CheckConnected();
            // The address is wrapped in a module reference and resolved by the overload below,
            // which checks the connection again.
            return GetModule(ModuleReference.FromAddress(uri));
        }

        #region Definitions

        /// <summary>
        /// Gets the definition client descriptions.
        /// </summary>
        /// <value>The definition client descriptions.</value>
        public IEnumerable<IParameterDefinitionContainer> GetModuleDefinitions()
        {
            CheckConnected();
            // Lazy: the connection check and the definition reads happen when the caller
            // enumerates.
            foreach (var definition in DefinitionsManager.Modules.ClientDefinitions)
            {
                yield return definition;
            }
        }


        /// <summary>
        /// Gets the specific definition describing a module of the given module class.
        /// </summary>
        /// <param name="moduleDescriptionType">Type of the module description.</param>
        /// <returns></returns>
        public IParameterDefinitionContainer GetModuleDefinition(string moduleDescriptionType)
        {
            CheckConnected();
            return DefinitionsManager.Modules.GetClientDefinition(moduleDescriptionType);
        }


        /// <summary>
        /// Gets the all definitions that are currently available on the driver
        /// </summary>
        /// <value>The definitions.</value>
        public IEnumerable<IDriverCapabilityDefinition> GetCapabilityDefinitions()
        {
            CheckConnected();
            // Lazy in the same way as GetModuleDefinitions.
            foreach (var definition in DefinitionsManager.Capabilities.Definitions)
            {
                yield return definition;
            }
        }

        /// <summary>
        /// Gets the specific definition describing a module of the given class.
        /// </summary>
        /// <param name="capabilityDescriptionType">Type of the module description.</param>
        /// <returns></returns>
        public IDriverCapabilityDefinition GetCapabilityDefinition(string capabilityDescriptionType)
        {
            CheckConnected();
            return DefinitionsManager.Capabilities.GetDefinition(capabilityDescriptionType);
        }

        #endregion
        #endregion

        #region Get Module

        /// <summary>
        /// Loads the module as specified in moduleTarget..
        /// </summary>
        /// <returns></returns>
        public IModule GetModule(IModuleReference moduleReference)
        {
            CheckConnected();
            try
            {
                if (moduleReference is Module) return (IModule)moduleReference; //return the current object.
                // Any other reference is resolved by the module manager with the default prefetch
                // flag.
                return moduleManager.GetModule(moduleReference, PrefetchParametersDefault,
                    ModuleFilter.PostLoadParameters, false);
            }
            catch (FormatException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Gets the modulename by name to be used for direct configuration.  
        /// </summary>
        /// <param name="nameOrPathName">  Instruments/Robot/LeftArm or similar address or just a module name </param>
        /// <returns>The module which was requested</returns>
        public IModule GetModuleByName(string nameOrPathName)
        {
            if (string.IsNullOrEmpty(nameOrPathName)) throw new ArgumentNullException("nameOrPathName");
            CheckConnected();

            try
            {
                // Accepts a plain module name or a path; resolution is left to the module manager
                // with the default prefetch flag.
                return moduleManager.GetModuleByName(nameOrPathName, PrefetchParametersDefault, ModuleFilter.PostLoadParameters);
            }
            catch (FormatException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Refreshes the specified module.
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public IModule RefreshModule(IModule module)
        {
            CheckConnected();
            try
            {
                return moduleManager.RefreshModule(module);
            }
            catch (FormatException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Gets the child modules using configuration values from default settings.
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public IEnumerable<IModule> GetChildModules(IModule module)
        {
            CheckConnected();
            try
            {
                return moduleManager.GetChildModulesInternal(module, PrefetchParametersDefault,
                    ModuleFilter.PostLoadParameters, null);
            }
            catch (FormatException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Gets the child modules using the specified configuration values.
        /// </summary>
        /// <param name="module"></param>
        /// <param name="prefetchChildernParameter"></param>
        /// <returns></returns>
        public IEnumerable<IModule> GetChildModules(IModule module, bool prefetchChildernParameter)
        {
            CheckConnected();
            try
            {
                return moduleManager.GetChildModulesInternal(module, prefetchChildernParameter,
                    ModuleFilter.PostLoadParameters, null);
            }
            catch (FormatException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException((string)null, exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [use shared space].
        /// </summary>
        /// <value><c>true</c> if [use shared space]; otherwise, <c>false</c>.</value>
        public bool UseSharedSpace
        {
            get
            {
                CheckConnected();
                return moduleManager.UseSharedSpace;
            }
        }

        /// <summary>
        /// This function check if the module is in the Shared space object and return true it is.
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        /// <exception cref="DriverException">
        /// If shared space is disabled it will throw a driver exeption.
        /// </exception>
        public bool IsModuleInsideSharedSpace(IModule module)
        {
            CheckConnected();
            // Shared space must be enabled. The module is cast to Module, so other IModule
            // implementations throw InvalidCastException.
            if (!UseSharedSpace)
                throw new DriverException(
                    "The CollisionAvoidanceSystem's SharedSpace functions is not enabled!");
            return moduleManager.IsModuleInsideSharedSpace((Module)module);
        }

        /// <summary>
        /// Renames the specified module.
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public bool RenameModule(IModule module, string newName)
        {
            CheckConnected();
            var moduleObj = module as Module;
            // A module that is not a Module is rejected with ArgumentNullException, as is a null
            // or empty new name.
            if (moduleObj == null)
                throw new ArgumentNullException("module");
            if (string.IsNullOrEmpty(newName)) throw new ArgumentNullException("newName");

            // Renaming to the current name returns true without any device call.
            if (Equals(module.Name, newName)) return true;

            try
            {
                // After the device accepts the rename, the module is refreshed and success is
                // judged by the refreshed name. Example: if the device accepts but the refresh
                // still shows the old name, the method returns false.
                if (!machineMaintenanceService.RenameMachineObject(moduleObj.DataObject.GetReference(), newName))
                    return false;
                moduleManager.RefreshModule(module);
                return Equals(module.Name, newName);
            }
            catch (FormatException exc)
            {
                throw RaiseInternalDriverError(exc);
            }
            catch (PalException exc)
            {
                throw RaiseDriverException(exc);
            }
            catch (CommunicationException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
            catch (TimeoutException exc)
            {
                throw RaiseDriverCommunicationError(exc);
            }
        }

        public IEnumerable<EuclideanVector> GetTeachPoints(IModule module, PalPlusResourceType arm)
        {
            // As an iterator, the manager and argument checks run when enumeration starts; a
            // missing manager gives an empty sequence, not an error.
            if (moduleManager == null)
                yield break;
            var moduleEx = module as Module;
            if (moduleEx == null)
                throw new ArgumentNullException("module");

            RobotResources robotArm = RobotResources.LH;
            // Only the two heads map to robot resources; any other value throws ArgumentException.
            switch (arm)
            {
                case PalPlusResourceType.LeftHead:
                    robotArm = RobotResources.LH;
                    break;
                case PalPlusResourceType.RightHead:
                    robotArm = RobotResources.RH;
                    break;
                default:
                    throw new ArgumentException("Invalid Robot Arm!", "arm");
            }

            foreach (var vector in moduleManager.GetTeachPoints(moduleEx, robotArm))
            {
                yield return vector;
            }
        }

        #endregion
        #endregion
        #region Save the current Configuration
        /// <summary>
        /// Saves the current Configuration to the given Stream for Offline Simulation of this Device
        /// </summary>
        /// <param name="stream"></param>
        public void WriteConfiguration(Stream stream)
        {
            CheckConnected();
            // A simulated remote offline service snapshots the whole live configuration at the
            // Traversal fragment, and that snapshot is then written compressed through the GZip
            // provider.
            IMachineOfflineService offlineService = PalPlusMachineServiceFactory.CreateSimulatedRemoteOffline()
                .GetService<IMachineOfflineService>();

            offlineService.SynchronizedParameterFragment = ParameterFragment.Traversal;
            offlineService.ReadConfiguration(machineDataService, machineMaintenanceService);

            // The provider is disposed when writing ends, before the method returns.
            using (var provider = new GZipOfflineDataProvider(stream))
            {
                offlineService.WriteConfiguration(provider);
            }
        }

        /// <summary>
        /// Saves the current Configuration to the given file
        /// </summary>
        /// <param name="configFileName"></param>
        public void WriteConfiguration(string configFileName)
        {
            CheckConnected();
            // File.Create creates the file or overwrites an existing one, and the stream is closed
            // once the configuration is written.
            using (var targetStream = File.Create(configFileName))
            {
                WriteConfiguration(targetStream);
            }
        }

        /// <summary>
        /// Base method for creating a backup.
        /// Should be overridden when the underlying communication supports it (see RemotePalPlusConfigService for an example)
        /// </summary>
        /// <param name="comments"></param>
        /// <returns></returns>
        public virtual byte[] CreateBackup(string comments)
        {
            // The base service has no backup support and returns null, which callers must treat as
            // no backup.
            return null;
        }
        #endregion

        #region Support Access
        internal static IPalPlusDataProvider GetDefaultConfigurationDataProvider()
        {
            // Loads the embedded moduleConfig.xml resource from the driver assembly, empties its
            // MachineObjects element and wraps the rest in a data provider.
            using (var stream = typeof(PalPlusDriver).Assembly.GetManifestResourceStream("Telbezo.Palplus.Integration.Driver.Resources.moduleConfig.xml"))
            {
                var doc = new XmlDocument();
                doc.Load(stream);
                foreach (XmlElement element in doc.DocumentElement.ChildNodes)
                {
                    if (element.Name != "MachineObjects") continue;
                    // RemoveAll clears the element's attributes and children but keeps the element
                    // itself; the loop stops after the first match.
                    element.RemoveAll();
                    break;
                }
                // The provider wraps the loaded document; the resource stream is closed when the
                // using block ends.
                var result = new XmlDocumentPalPlusDataProvider(doc);
                return result;
            }
        }
        #endregion
    }
}
