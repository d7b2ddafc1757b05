/*
 * Keeps the driver's module cache and its events in step with the machine, and also handles
 * configuration validation and user backups. When the driver connects, the service hooks two
 * feeds: whole-object changes from the data service and per-parameter data logs from the mediator.
 * Both feeds are handled under one lock that updates the module manager and then starts module,
 * smart-usage, park-station, head-tool or valve events through the Task factory. Disconnecting
 * unhooks both feeds. ValidateConfiguration gathers composite, device and system messages into one
 * list, and CreateBackup takes the maintenance lock, asks the machine for a manual backup and
 * downloads the newest one chunk by chunk.
 */
using System.Globalization;
using System.ServiceModel;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Integration.Driver.Entities;
using NLog;
using RobotArm = Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem.RobotArm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Configuration
{
    /// <summary>
    /// The constructor adds the driver's connect and disconnect hooks and Dispose removes them; the
    /// two change feeds are attached only between InitService and ReleaseService.
    /// </summary>
    internal class PalPlusConfigurationService : PalPlusConfigurationBaseService, IDisposable
    {
        /// <summary>
        /// The _data logs processor to events mediator
        /// </summary>
        private readonly IDataLogsToEventsMediator _dataLogsProcessorToEventsMediator;
        /// <summary>
        /// Used here only to run plausibility checks in ValidateConfiguration.
        /// </summary>
        private readonly IMachineExecutionService machineExecutionService;
        /// <summary>
        /// Supplies system messages, resource locking, access and execution modes, and
        /// backup/restore mode.
        /// </summary>
        private readonly IMachineControlService machineControlService;
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Serialises both change feeds, so a whole-object update and a parameter data log never
        /// change the module manager or build events at the same time.
        /// </summary>
        private readonly object _processUpdateLock = new object();

        internal PalPlusConfigurationService(
            PalPlusDriver driver,
            IMachineRemoteService machineRemoteService,
            IMachineDataService machineDataService,
            IMachineMaintenanceService machineMaintenanceService,
            IMachineExecutionService machineExecutionService,
            IMachineControlService machineControlService,
            IMachineStatusService machineStatusService,
            IDataLogsToEventsMediator dataLogsMediator)
            : base(driver, machineRemoteService, machineDataService, machineMaintenanceService)
        {
            if (machineDataService == null)
                throw new ArgumentNullException("machineDataService");
            if (machineStatusService == null)
                throw new ArgumentNullException("machineStatusService");
            if (dataLogsMediator == null)
                throw new ArgumentNullException("dataLogsMediator");

            this.machineExecutionService = machineExecutionService;
            this.machineControlService = machineControlService;

            _dataLogsProcessorToEventsMediator = dataLogsMediator;

            // Feed subscriptions wait until connect time; the constructor only wires the hooks
            // that start and stop them.
            driver.ConnectDriver += HandleConnectDriver;
            driver.DisconnectDriver += HandleDisconnectDriver;
        }

        private void HandleConnectDriver(object sender, EventArgs e)
        {
            InitService();
        }

        private void HandleDisconnectDriver(object sender, EventArgs e)
        {
            ReleaseService();
        }

        protected override void InitService()
        {
            // The base service is set up first, then both feeds are attached; the data-log handler
            // is added before Subscribe, so it is in place when the mediator's subscription
            // starts.
            base.InitService();
            _dataLogsProcessorToEventsMediator.MachineObjectChangedDataLogReceive +=
                dataLoggerProcessor_MachineObjectChangedDataLogReceive;
            _dataLogsProcessorToEventsMediator.Subscribe();
            machineDataService.MachineObjectChanged += machineDataService_MachineObjectChanged;
        }

        protected override void ReleaseService()
        {
            // Mirrors InitService: each handler attached there is detached here, so a later
            // reconnect does not add the handlers a second time.
            base.ReleaseService();
            _dataLogsProcessorToEventsMediator.MachineObjectChangedDataLogReceive -=
                dataLoggerProcessor_MachineObjectChangedDataLogReceive;
            _dataLogsProcessorToEventsMediator.Unsubscribe();
            machineDataService.MachineObjectChanged -= machineDataService_MachineObjectChanged;
        }

        public override void Dispose()
        {
            // Only the driver hooks are removed here, and a null Driver is skipped.
            if (Driver != null)
            {
                Driver.ConnectDriver -= HandleConnectDriver;
                Driver.DisconnectDriver -= HandleDisconnectDriver;
            }
            base.Dispose();
        }

        private void machineDataService_MachineObjectChanged(object sender, MachineObjectEventArgs e)
        {
            ProcessMachineObjectChanged(e.ChangedType, e.ModifiedMachineObject, e.Parent);
        }

        private void ProcessMachineObjectChanged(MachineObjectChangedType changedType, IMachineObjectData machineObj, MachineObjectReference parentReference)
        {
            // Changes without an object are dropped before the lock is taken.
            if (machineObj == null)
            {
                return;
            }

            lock (_processUpdateLock)
            {
                TraySystemChangeEventArgs trayChanges;
                // Tray configuration sees each change first: when it returns false the change is
                // dropped entirely, and when it reports a tray, that tray becomes the module to
                // publish.
                if (!TrayConfiguration.HandleMachineObjectChanged(changedType, machineObj, parentReference, out trayChanges))
                    return;

                Module module;
                if (trayChanges != null && trayChanges.Tray != null)
                {
                    module = (Module)trayChanges.Tray;
                }
                else if (changedType == MachineObjectChangedType.Deleted)
                {
                    // A deletion removes the module from the manager's cache; the module handed
                    // back by DeleteModule is the one published.
                    moduleManager.DeleteModule(machineObj.ObjectId, out module);
                }
                else
                {
                    // Any other change type is merged into the cached module, and the result is
                    // published.
                    module = moduleManager.UpdateModule(machineObj);
                }

                // Nothing is raised when firing is disabled or no module resulted; the change type
                // travels on the event args.
                if (CanFireModuleDataUpdated && module != null)
                {
                    var moduleEventUpdate = new ModuleDataUpdateEventArgs(changedType)
                    {
                        Module = module,
                        ObjectId = module.ObjectId
                    };
                    // The event is started through the Task factory instead of being raised inline
                    // inside the lock.
                    Telbezo.Palplus.PalPlusApi.Task.Task.Factory.StartNew(() =>
                                                                          {
                                                                              FireModuleDataUpdated(moduleEventUpdate);
                                                                          });
                }
            }
        }

        private void dataLoggerProcessor_MachineObjectChangedDataLogReceive(object sender, DataLogMachineObjectEventArgs e)
        {
            // Only tool-handling data logs carry a tool-handling state and a child reference; for
            // other logs both are passed as null.
            DataLogToolHandlingMachineObjectEventArgs toolHandlingArgs =
                e as DataLogToolHandlingMachineObjectEventArgs;
            ProcessMachineObjectChangedDataLogReceive(e.ChangedType, e.ObjectReference, e.ParameterName, e.ParameterValue,
                e.Topic, toolHandlingArgs?.ToolHandling, toolHandlingArgs?.ChildReference);
        }

        private void ProcessMachineObjectChangedDataLogReceive(MachineObjectChangedType changeType,
            MachineObjectReference machineObjReference, string parameterName, object parameterValue,
            SubscriptionTopics? topic, ToolHandlingTypes? toolHandling, MachineObjectReference toolHandlingChildReference)
        {
            // A log without a reference is an error for the caller, while a missing module manager
            // is only logged and the log skipped.
            if (machineObjReference == null)
            {
                throw new ArgumentNullException("machineObjReference");
            }

            Guid machineObjIdentifier = machineObjReference.ObjectId;

            if (moduleManager == null)
            {
                logger.Error("MachineObjectChangedDataLogReceive : moduleManager is Null");
                return;
            }

            lock (_processUpdateLock)
            {
                // The old value is read from the cache before any update, so events can report
                // both old and new values; an uncached module gives a null old value.
                Module module = moduleManager.GetCachedModule(machineObjIdentifier);
                object oldValue = module == null ? null : module[parameterName];

                logger.Debug("MachineObjectChangedDataLogReceive : Update MachineObject:[{0}] {1} ", parameterName,
                    machineObjReference);
                // For a tool-handling deletion, the child module is removed and the parent fetched
                // with the flag false; otherwise the parent is fetched with true and any smart
                // syringe or SPME child of the tool is fetched with true as well.
                if (toolHandlingChildReference != null)
                {
                    logger.Debug("MachineObjectChangedDataLogReceive : Update Tool" + toolHandlingChildReference);
                    //if a Tool is deleted we need to delete its child too    
                    if (changeType == MachineObjectChangedType.Deleted)
                    {
                        Module toolModule;
                        moduleManager.DeleteModule(toolHandlingChildReference.ObjectId, out toolModule);
                        module = moduleManager.GetModule(machineObjReference, false);
                    }
                    else
                    {
                        //we have to update the mounted tool
                        module = moduleManager.GetModule(machineObjReference, true);
                        Module toolModule = moduleManager.GetModule(toolHandlingChildReference, false);
                        //Refresh the child smart module
                        if (toolModule.Children != null)
                        {
                            // Only the first child with one of the two smart type names is used;
                            // its address is turned back into an object reference for the lookup.
                            var smartModuleReference = toolModule.Children.FirstOrDefault(x => x.ModuleTypeName.Equals("SmartSyringeDescription") || x.ModuleTypeName.Equals("SmartSpmeDescription"));
                            if (smartModuleReference != null)
                            {
                                var userModuleReference = ModuleReference.FromAddress(smartModuleReference.Address).ReferenceObject;
                                moduleManager.GetModule(userModuleReference, true);
                            }
                        }
                        
                    }
                }
                // A module not found in the cache or on the tool path is fetched with the flag
                // true; if that also fails, the log is logged and dropped.
                if (module == null)
                {
                    module = moduleManager.GetModule(machineObjReference, true);
                    if (module == null)
                    {
                        logger.Error("MachineObjectChangedDataLogReceive : Module is not found!" + machineObjReference);
                        return;
                    }
                }
                if (module.DataObject == null)
                {
                    logger.Error("MachineObjectChangedDataLogReceive : DataObject is NULL !" + machineObjReference);
                    return;
                }
                // The value is written into the data object, and the object is passed back through
                // UpdateModule so the cache holds it before any event is built.
                module.DataObject.SetValue(parameterName, parameterValue);
                moduleManager.UpdateModule(module.DataObject);
                var newValue = parameterValue;
                // A base-unit quantity is wrapped in the entity Quantity type for the events'
                // NewValue, while the data object keeps the raw value.
                if (newValue is Telbezo.Palplus.Base.Units.Quantity)
                    newValue = new Entities.Quantity((Telbezo.Palplus.Base.Units.Quantity) newValue);

                // Without a topic, only the general ModuleDataUpdated event below can fire.
                if (topic != null)
                {
                    switch (topic)
                    {
                        // Tray logs end here, so they never raise ModuleDataUpdated from this
                        // path.
                        case SubscriptionTopics.Tray:
                            return;
                        case SubscriptionTopics.SmartService:
                            // Smart usage events are raised only for smart syringe and smart SPME
                            // modules, whose parent object is cast to the tool.
                            if (module.ModuleTypeName.Equals("SmartSyringeDescription") ||
                                module.ModuleTypeName.Equals("SmartSpmeDescription"))
                            {
                                Telbezo.Palplus.PalPlusApi.Task.Task.Factory.StartNew(() =>
                                {
                                    var args = new SmartUsageDataParameterChangeEventArgs
                                    {
                                        Module = module,
                                        ObjectId = module.ObjectId,
                                        Tool = (ITool)module.ParentObject,
                                        ParameterName = parameterName,
                                        OldValue = oldValue,
                                        NewValue = newValue
                                    };
                                    FireOnSmartObjectParameterChanged(args);
                                });
                            }
                            break;
                        case SubscriptionTopics.ToolHandling:
                            // Three cases follow. A parked tool raises a park-station change. A
                            // mounted tool, or an unmount in progress whose value is 3, updates
                            // the controller and raises a head change. Otherwise, the module's
                            // valve capabilities are checked.
                            if (toolHandlingChildReference != null && toolHandling != null &&
                                toolHandling.Value == ToolHandlingTypes.Parked)
                            {
                                // When park-station events are disabled the switch breaks, so
                                // ModuleDataUpdated still fires.
                                if (!CanFireToolOnParkStationChanged)
                                {
                                    break;
                                }
                                logger.Debug("UpdateParkSlot " + module);
                                Telbezo.Palplus.PalPlusApi.Task.Task.Factory.StartNew(() =>
                                {
                                    // The park station is the parent object's name, or null when
                                    // there is no parent; the module itself is the park slot, and
                                    // its Tool parameter is the parked tool.
                                    string parkStation = null;
                                    if (module.ParentObject != null)
                                    {
                                        parkStation = module.ParentObject.Name;
                                    }
                                    var tool = (ITool)module["Tool"];
                                    var args = new ParkStationToolChangeEventArgs
                                    {
                                        ObjectId = module.ObjectId,
                                        ParkStation = (String)parkStation,
                                        Tool = tool,
                                        ParkSlot = (IParkSlot)module
                                    };
                                    FireToolOnParkStationChanged(args);
                                });
                            }
                            else if (toolHandlingChildReference != null &&
                                     (toolHandling == ToolHandlingTypes.Mounted ||
                                      toolHandling == ToolHandlingTypes.UnmountInProgress))
                            {
                                // An unmount in progress with any other value returns at once,
                                // which also skips ModuleDataUpdated.
                                if (toolHandling == ToolHandlingTypes.Mounted || (int) parameterValue == 3)
                                {
                                    logger.Debug("Tool controller changed");
                                    Module controller = module;
                                    // The controller is updated in the manager even when head
                                    // events are disabled; the break that follows still lets
                                    // ModuleDataUpdated fire.
                                    moduleManager.UpdateToolOrController(controller);
                                    if (!CanFireToolOnHeadChanged)
                                    {
                                        break;
                                    }
                                    RobotArm head = moduleManager.GetArmFromControllerOrMountedTool(controller);
                                    // When no arm is found for the controller, the method returns
                                    // and raises no further events.
                                    if (head == null)
                                    {
                                        return;
                                    }
                                    
                                    Telbezo.Palplus.PalPlusApi.Task.Task.Factory.StartNew(() =>
                                    {
                                        // The arm's orientation is cast to the resource type to
                                        // name the head, and its driver tool module becomes the
                                        // tool.
                                        var args = new HeadToolChangeEventArgs
                                        {
                                            ObjectId = controller.ObjectId,
                                            Head = (PalPlusResourceType)head.Orientation,
                                            Tool = (ITool)head.DriverToolModule
                                        };
                                        FireToolOnHeadChanged(args);
                                    });
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else if (module.DataObject.MachineObjectDescription.HasCapability("ITwoPositionNPortValve") && parameterName.Equals("Status", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // A Status change on a two-position valve raises a switch-valve
                                // event with the new value as an int; the next branch does the
                                // same for a Port change on a selector valve. Parameter names are
                                // compared ignoring case.
                                Telbezo.Palplus.PalPlusApi.Task.Task.Factory.StartNew(() =>
                                    {
                                        this.OnSwitchValveStatusChanged(new SwitchValveStatusChangedEventArgs(module, (int)newValue));
                                    });
                            }
                            else if (module.DataObject.MachineObjectDescription.HasCapability("ISelectorValve") && parameterName.Equals("Port", StringComparison.InvariantCultureIgnoreCase))
                            {
                                 Telbezo.Palplus.PalPlusApi.Task.Task.Factory.StartNew(() =>
                                    {
                                        this.OnSelectorValvePortChanged(new SelectorValvePortChangedEventArgs(module, (int)newValue));
                                    });
                            }
                            break;
                    }
                }

                // The general update fires only for modules with a Definition and carries the
                // parameter name with its old and new values; it is reached after topic handling
                // unless a branch above returned.
                if (CanFireModuleDataUpdated && module.Definition != null)
                {
                    Telbezo.Palplus.PalPlusApi.Task.Task.Factory.StartNew(() =>
                                                                          {
                                                                              var moduleEventUpdate = new ModuleDataUpdateEventArgs
                                                                                  {
                                                                                      Module = module,
                                                                                      ParameterName = parameterName,
                                                                                      ObjectId = module.ObjectId,
                                                                                      OldValue = oldValue,
                                                                                      NewValue = newValue
                                                                                  };
                                                                              FireModuleDataUpdated(moduleEventUpdate);
                                                                          });
                }
            }
        }

        public override IEnumerable<IValidationMessage> ValidateConfiguration()
        {
            // The parameterless overload validates without plausibility checks.
            return ValidateConfiguration(false);
        }

        public override IEnumerable<IValidationMessage> ValidateConfiguration(bool executePlausibilityChecks)
        {
            // When not connected, validation with plausibility checks throws, while plain
            // validation returns an empty list.
            if (!machineRemoteService.IsConnected)
            {
                if (executePlausibilityChecks)
                {
                    throw new DriverException("The Driver is not connected.");
                }
                //Allow validation even if not connected
                return new List<IValidationMessage>(0);
            }

            try
            {
                if (executePlausibilityChecks)
                {
                    // Plausibility checks run before any message is gathered, so a PalException
                    // from them ends validation through the catch below.
                    machineExecutionService.ExecutePlausibilityChecks();
                }

                var validationMessages = new List<IValidationMessage>();

                try
                {
                    // Each incomplete composite becomes an Error message; a failure while fetching
                    // them is only logged, so the other sources are still collected.
                    foreach (var item in machineMaintenanceService.GetIncompleteComposites())
                    {
                        var validationMessage = new ValidationMessage("IncompleteComposite", "IncompleteComposite",
                            string.Format(CultureInfo.InvariantCulture, TerminalResources.Task_IncompleteModule, item.ObjectName), MessageSeverity.Error);
                        validationMessages.Add(validationMessage);
                    }
                }
                catch (Exception e)
                {
                    logger.Error("Error ValidateConfiguration GetIncompleteComposites! " + e.Message);
                }

                try
                {
                    // Missing devices are reported as Warnings, under the same log-and-continue
                    // rule.
                    foreach (var item in machineMaintenanceService.GetMissingDevices())
                    {
                        var validationMessage = new ValidationMessage("MissingDevice", "MissingDevice",
                            string.Format(CultureInfo.InvariantCulture, TerminalResources.Task_MissingModule, item.ObjectName), MessageSeverity.Warning);
                        validationMessages.Add(validationMessage);
                    }
                }
                catch (Exception e)
                {
                    logger.Error("Error ValidateConfiguration GetMissingDevices! " + e.Message);
                }

                // System messages have no try of their own, so their failures reach the outer
                // handlers. Warning maps to Warning, Error and Fatal map to Error, and anything
                // else maps to Info; for example, a Fatal message becomes an Error entry.
                foreach (var message in machineControlService.GetSystemMessages())
                {
                    var validationMessage = new ValidationMessage(null, null,
                        message.GetLocalizedMessage(),
                        message.MessageSeverity == SystemMessageSeverity.Warning ? MessageSeverity.Warning
                            : message.MessageSeverity == SystemMessageSeverity.Error || message.MessageSeverity == SystemMessageSeverity.Fatal ? MessageSeverity.Error
                            : MessageSeverity.Info);
                    validationMessages.Add(validationMessage);
                }

                // The same list is also handed to the pending messages model when the robot
                // information center provides one.
                if (Driver.RobotInformationCenter != null && Driver.RobotInformationCenter.PendingMessagesModel != null)
                {
                    Driver.RobotInformationCenter.PendingMessagesModel.SetValidationResult(validationMessages);
                }

                return validationMessages;
            }
            catch (PalException e)
            {
                // Pal errors become driver operation failures; communication and timeout errors
                // become driver communication errors.
                throw RaiseDriverOperationFailed("Unable to validate configuration", e);
            }
            catch (CommunicationException e1)
            {
                throw RaiseDriverCommunicationError(e1);
            }
            catch (TimeoutException e2)
            {
                throw RaiseDriverCommunicationError(e2);
            }
        }

        public override byte[] CreateBackup(string comments)
        {
            // The connection is checked first, and a null or empty comment is rejected with
            // ArgumentNullException.
            CheckConnected();

            if (string.IsNullOrEmpty(comments))
            {
                throw new ArgumentNullException("comments");
            }
            var palPlusDirectService = Driver.Services.GetDirectExecutionService();
            var schedulerService = Driver.Services.GetSchedulerService();

            // Locked direct-execution and scheduler services are unlocked before the maintenance
            // lock is requested.
            if (palPlusDirectService != null && palPlusDirectService.IsLocked)
            {
                palPlusDirectService.Unlock();
            }
            if (schedulerService != null && schedulerService.IsLocked)
            {
                schedulerService.Unlock();
            }
            BackupArchiveData backupArchiveData = null;
            try
            {
                // If maintenance mode cannot be started this throws, but the finally block still
                // runs EndMaintenanceMode, which tries to release the lock.
                if (!StartMaintenanceMode())
                {
                    throw new PalInvalidResourceException("Cannot acquire maintenance Lock!");
                }
                machineControlService.EnterBackupRestoreMode(Driver.ClientId);
                machineMaintenanceService.CreateUserBackup(Driver.ClientId, comments);
                // The newest archive of type Manuel, by Created time, is chosen; with none, the
                // method returns null instead of downloading.
                backupArchiveData = machineMaintenanceService.GetBackupArchives().OrderByDescending(a => a.Created).FirstOrDefault(a => a.BackupType == BackupArchiveData.BackupTypes.Manuel);
            }
            finally
            {
                // Maintenance mode is left before the download, so the chunk transfer runs after
                // the Maintenance unlock has been attempted.
                EndMaintenanceMode();
            }
            if (backupArchiveData == null)
            {
                return null;
            }

            byte[] backupContent = GetBackupFromPAL(backupArchiveData);
            return backupContent;
        }

        private byte[] GetBackupFromPAL(BackupArchiveData backupArchiveData)
        {
            logger.Debug("GetBackupFromPAL:Aquiring Backup from PAL: {0}", backupArchiveData);
            // The archive is read as numbered chunks appended in index order; for example, chunks
            // of 4, 4 and 2 bytes give a 10-byte array, and a count of zero gives an empty array.
            var chunks = machineMaintenanceService.GetNumberOfChunksForBackup(Driver.ClientId, backupArchiveData);
            var backup = new MemoryStream();
            for (var chunkIndex = 0; chunkIndex < chunks; chunkIndex++)
            {
                logger.Trace("GetBackupFromPAL:Aquiring Backup Chunk {0} from PAL: {1}", chunkIndex, backupArchiveData);
                var chunk = machineMaintenanceService.GetBackup(Driver.ClientId, backupArchiveData,
                                                                            chunkIndex);

                backup.Write(chunk, 0, chunk.Length);
            }
            return backup.ToArray();
        }

        private bool StartMaintenanceMode()
        {
            var lockSuccess = false;
            try
            {
                // Only after the Maintenance resource is locked is the machine switched to
                // exclusive access, if it isn't already, and into activity execution mode.
                lockSuccess = machineControlService.LockResource(Driver.ClientId, RobotResources.Maintenance);

                if (lockSuccess)
                {
                    if (machineControlService.GetStateDescription().ReservationMode != AccessMode.Exclusive)
                    {
                        machineControlService.SetExclusiveAccess(Driver.ClientId);
                    }
                    machineControlService.EnterActivityExecutionMode(Driver.ClientId);
                    lockSuccess = true;
                }
            }
            catch (PalAccessDeniedException e)
            {
                // Access-denied, operation-failed and invalid-operation errors are logged and
                // reported as false; other exceptions propagate to the caller.
                logger.Error(CultureInfo.InvariantCulture, "StartMaintenanceMode:Access denied: " + e.Message);
                lockSuccess = false;
            }
            catch (PalOperationFailedException e)
            {
                logger.Error(CultureInfo.InvariantCulture, "StartMaintenanceMode:Operation failed: " + e.Message);
                lockSuccess = false;
            }
            catch (PalInvalidOperationException e)
            {
                logger.Error(CultureInfo.InvariantCulture, "StartMaintenanceMode:Invalid operation: " + e.Message);
                lockSuccess = false;
            }
            return lockSuccess;
        }

        private bool EndMaintenanceMode()
        {
            bool released;
            try
            {
                try
                {
                    // Activity execution mode is entered again and exclusive access is set back to
                    // shared; the inner finally makes sure the Maintenance unlock is attempted
                    // even if those calls throw.
                    machineControlService.EnterActivityExecutionMode(Driver.ClientId);
                    if (machineControlService.GetStateDescription().ReservationMode == AccessMode.Exclusive)
                    {
                        machineControlService.SetSharedAccess(Driver.ClientId);
                    }
                }
                finally
                {
                    released = machineControlService.UnlockResource(Driver.ClientId, RobotResources.Maintenance);
                }
            }
            catch (PalAccessDeniedException e)
            {
                // The three known Pal errors are logged and give false, whether they came from the
                // mode switch or from the unlock; other exceptions propagate.
                logger.Error(CultureInfo.InvariantCulture, "EndMaintenanceMode:Access denied: " + e.Message);
                released = false;
            }
            catch (PalOperationFailedException e)
            {
                logger.Error(CultureInfo.InvariantCulture, "EndMaintenanceMode:Operation failed: " + e.Message);
                released = false;
            }
            catch (PalInvalidOperationException e)
            {
                logger.Error(CultureInfo.InvariantCulture, "EndMaintenanceMode:Invalid operation: " + e.Message);
                released = false;
            }
            return released;
        }
    }
}
