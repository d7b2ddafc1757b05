/*
 * Mirrors a live robot instrument in a WPF view: it reads the robot arms, tools and data
 * publishers from the machine data service, builds a 3D scene, and keeps tool locations,
 * temperatures, counters, axis positions and status text current from data-logging subscriptions.
 * The status monitor calls Initilaize with a service factory, then Connect, which clears old state
 * and loads the model, and later Disconnect, which removes the subscriptions and clears everything
 * again. Initialize supplies the Viewport3D that the scene is built into. Subscription callbacks
 * may arrive on other threads, so every change to the bound collections and the 3D robot is
 * marshalled through the stored Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Controls.Base;
using Telbezo.Palplus.Integration.Controls.Interaction;
using Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop.Source.ViewModel;
using Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel;
using Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel
{
    /// <summary>
    /// View model for the robot part of the status monitor; it implements IStatusMonitorModule so
    /// the monitor can connect and disconnect it, and IDisposable to detach its event handlers.
    /// </summary>
    public class RobotViewModel : ViewModelBase, IStatusMonitorModule, IDisposable
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(RobotViewModel).FullName);
        /// <summary>
        /// Image loaded once per type from a pack URI inside the PalPlusControls assembly and
        /// shared by all instances.
        /// </summary>
        internal static BitmapImage RobotImage = new BitmapImage(new Uri("pack://application:,,,/PalPlusControls;component/Resources/robot.png"));

        /// <summary>
        /// Live temperature values, one per data publisher that has reported; bound through
        /// DataParameters and filled lazily by HandleTemperatureUpdate.
        /// </summary>
        private readonly ObservableCollection<DataParameter> parameters = new ObservableCollection<DataParameter>();
        private IServiceFactory serviceFactory;
        private IMachineDataService dataService;
        private IMachineStatusService statusService;
        /// <summary>
        /// Every tool known to the view, whether it sits in a head, a park slot or a tool control;
        /// only modified on the dispatcher thread.
        /// </summary>
        private readonly ObservableCollection<SmartToolViewModel> allToolLocations;
        /// <summary>
        /// Data publishers keyed by object id. Temperature and counter packets are only accepted
        /// for ids found here, so a publisher missing from this map is ignored until OnToolChanged
        /// refreshes it.
        /// </summary>
        private readonly IDictionary<Guid, IMachineObjectData> dataLoggers = new Dictionary<Guid, IMachineObjectData>();
        private string statusMessage = "Disconnected";
        private Viewport3D viewport;
        /// <summary>
        /// Handles returned by AddDataLoggingSubscription; only non-negative handles are stored,
        /// and Disconnect removes each of them.
        /// </summary>
        private readonly List<int> subscriptions = new List<int>();
        private Robot robot;

        /// <summary>
        /// Guards dataLoggers and parameters in the data-logging handlers and in OnToolChanged.
        /// </summary>
        private object dataLoggersLock = new object();
        /// <summary>
        /// One entry per arm description found on the machine; its count drives HasLeftHead and
        /// HasRightHead and its drives are matched in HandleAxisPositionUpdate.
        /// </summary>
        private readonly List<RobotArmModel> robotArms = new List<RobotArmModel>();

        /// <summary>
        /// The dispatcher must belong to the UI thread that owns the viewport and the bound
        /// collections, because every later UI update goes through it.
        /// </summary>
        public RobotViewModel(Dispatcher dispatcher)
        {
            Dispatcher = dispatcher;
            allToolLocations = new ObservableCollection<SmartToolViewModel>();
        }

        public IEnumerable<SmartToolViewModel> AllToolLocations
        {
            // Builds a new ordered sequence on each read: first by SortIndex, then by
            // DisplayLocation as a tie breaker, so callers should re-read it after each
            // AllToolLocations change notification.
            get { return allToolLocations.OrderBy(x => x.SortIndex).ThenBy(x => x.DisplayLocation); }
        }

        private Dispatcher Dispatcher
        {
            get;
            set;
        }

        public bool IsCameraFloating
        {
            get { return false; }
        }

        /// <summary>
        /// Subscription handles are dropped without being removed from the service; the service
        /// side is released by Disconnect before it calls this.
        /// </summary>
        private void ClearStatus()
        {
            subscriptions.Clear();
            // Runs synchronously on the UI thread because the collections are bound and the robot
            // detaches visuals from the viewport.
            Dispatcher.Invoke(() =>
            {
                dataLoggers.Clear();
                parameters.Clear();
                allToolLocations.Clear();
                OnPropertyChanged(() => AllToolLocations);
                if (robot != null)
                {
                    robot.Detach();
                }
            });
        }

        /// <summary>
        /// Keeps the factory for later lookups and forwards connection progress text to
        /// StatusMessage; if the factory has no remote service, progress text is simply not shown.
        /// </summary>
        void IStatusMonitorModule.Initilaize(IServiceFactory factory)
        {
            serviceFactory = factory;
            var remoteService = factory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;
            if (remoteService != null)
            {
                remoteService.ConnectionProgressUpdated += HandleConnectionProgressUpdate;
            }
        }

        public bool IsAvailable
        {
            get
            {
                // True only when a factory has been set and it can supply a machine data service;
                // it does not check the connection state.
                return serviceFactory != null && serviceFactory.GetService(typeof(IMachineDataService)) != null;
            }
        }

        /// <summary>
        /// Clears the previous session, then loads the model; IsConnected is raised in the finally
        /// block so the view refreshes even if loading throws.
        /// </summary>
        void IStatusMonitorModule.Connect()
        {
            try
            {
                ClearStatus();
                InitializeStatus();
                InitializeModel();
            }
            finally
            {
                OnPropertyChanged(() => IsConnected);
            }
        }

        private void InitializeStatus()
        {
        }


        private Guid CdsId { get; set; }

        public bool HasLeftHead
        {
            // One arm gives a left head only; two or more arms give both, e.g. a count of 1 yields
            // true here and false for HasRightHead.
            get { return robotArms.Count >= 1; }
        }

        public bool HasRightHead
        {
            get { return robotArms.Count > 1; }
        }

        /// <summary>
        /// Loads the complete robot model in a fixed order: services and events, arms, corrected
        /// axis lengths, the 3D scene, data publishers, the four subscriptions and finally the tool
        /// list.
        /// </summary>
        private void InitializeModel()
        {
            try
            {
                // Both services are resolved by direct cast, so a factory lacking either one ends
                // in an exception before anything else is loaded.
                dataService = (IMachineDataService)serviceFactory.GetService(typeof(IMachineDataService));

                statusService = (IMachineStatusService)serviceFactory.GetService(typeof(IMachineStatusService));
                statusService.StatusMessageChanged += HandleStatusMessageChanged;
                dataService.MachineObjectChanged += DataService_MachineObjectChanged;

                // The control service's client id identifies this client for every data-logging
                // subscription added below.
                var refreshClientId = serviceFactory.GetService<IMachineControlService>().ClientId;

                // create robot arm objects
                robotArms.Clear();
                // Arms come from three descriptions, plain, Rsi and Lsi, appended in that order;
                // the order decides which arm is at index 0.
                foreach (var robotArm in dataService.GetMachineObjects(MachineObjectReference.FromDescription("RobotArmDescription"), ParameterFragment.Basic, false))
                {
                    robotArms.Add(new RobotArmModel(robotArm));
                }
                foreach (var robotArmRsi in dataService.GetMachineObjects(MachineObjectReference.FromDescription("RobotArmRsiDescription"), ParameterFragment.Basic, false))
                {
                    robotArms.Add(new RobotArmModel(robotArmRsi));
                }
                foreach (var robotArmLsi in dataService.GetMachineObjects(MachineObjectReference.FromDescription("RobotArmLsiDescription"), ParameterFragment.Basic, false))
                {
                    robotArms.Add(new RobotArmModel(robotArmLsi));
                }


                // fix the lengths
                foreach (var arm in robotArms)
                {
                    if (arm.DriveX != null)
                    {
                        // Loads the full parameter set of the X drive so its configured axis
                        // length can be read.
                        var driveX = dataService.GetMachineObject(arm.DriveX, ParameterFragment.Full).ToModelObject<DriveX>();
                        if (driveX != null)
                        {
                            // Adds 0.11 to the configured length, e.g. a length of 0.5 becomes
                            // 0.61 on the arm model used by the scene.
                            arm.AxisLengthDriveX = driveX.AxisLength.Value + 0.11;
                        }
                    }
                }

                // The scene is only built when at least one arm exists, and always on the UI
                // thread, calling it directly when already there and otherwise invoking it
                // synchronously.
                if (robotArms.Any())
                {
                    if (Dispatcher.CheckAccess())
                    {
                        CreateScene();
                    }
                    else
                    {
                        Dispatcher.Invoke(DispatcherPriority.Normal, new Action(CreateScene));
                    }
                }

                // create dataLoggers
                foreach (IMachineObjectData robotDataLogger in dataService.GetMachineObjects(
                        MachineObjectReference.FromCapability("IDataPublisher"), ParameterFragment.Basic, true))
                {
                    // The same publisher can be returned more than once, so duplicates by object
                    // id are skipped instead of throwing from Dictionary.Add.
                    if (!dataLoggers.ContainsKey(robotDataLogger.ObjectId))
                    {
                        dataLoggers.Add(robotDataLogger.ObjectId, robotDataLogger);
                    }
                }



                // robot position
                var robotPositionSubscriptionEndpoint = new StatusSubscriptionData(
                    DataLoggerEndpoint.CreateLocal(HandleAxisPositionUpdate, true), SubscriptionTopics.Start);
                // A negative handle means the subscription was not created; it is not stored, and
                // if all four fail the status text reports that monitoring is not possible.
                var robotPositionHandle = statusService.AddDataLoggingSubscription(refreshClientId, robotPositionSubscriptionEndpoint);
                if (robotPositionHandle >= 0)
                {
                    subscriptions.Add(robotPositionHandle);
                }

                // temperature
                var temperatureSubscriptionEndpoint = new StatusSubscriptionData(
                    DataLoggerEndpoint.CreateLocal(HandleTemperatureUpdate, false), SubscriptionTopics.Update);
                var temperatureHandle = statusService.AddDataLoggingSubscription(refreshClientId, temperatureSubscriptionEndpoint);
                if (temperatureHandle >= 0)
                {
                    subscriptions.Add(temperatureHandle);
                }

                // status
                var statusSubscriptionEndpoint = new StatusSubscriptionData(
                    DataLoggerEndpoint.CreateLocal(HandleStatusUpdate, true), SubscriptionTopics.Status);
                var statusHandle = statusService.AddDataLoggingSubscription(refreshClientId, statusSubscriptionEndpoint);
                if (statusHandle >= 0)
                {
                    subscriptions.Add(statusHandle);
                }

                //Counters
                var countersSubscriptionEndpoint = new StatusSubscriptionData(
                  DataLoggerEndpoint.CreateLocal(HandleCountersUpdate, true), SubscriptionTopics.Counter);
                var countersHandle = statusService.AddDataLoggingSubscription(refreshClientId, countersSubscriptionEndpoint);
                if (countersHandle >= 0)
                {
                    subscriptions.Add(countersHandle);
                }

                // Tools are loaded after the scene and subscriptions so their locations can be
                // resolved against the same data service; the head flags are raised last because
                // the arm list is complete by then.
                GetAllTools();
                OnPropertyChanged(() => HasLeftHead);
                OnPropertyChanged(() => HasRightHead);
            }
            catch (PalException palException)
            {
                // Both failure kinds are logged and swallowed; whatever was loaded before the
                // exception stays in place.
                logger.ErrorException("Could not initialize StatusMonitor", palException);
            }
            catch (CommunicationException exception)
            {
                logger.ErrorException("Could not initialize StatusMonitor", exception);
            }

            // Runs after the try block, so a failure that occurred before any subscription was
            // added also ends in this message.
            if (subscriptions.Count == 0)
            {
                StatusMessage = "Cannot monitor status of the instrument.";
            }
        }

        public string RobotVersion
        {
            get
            {
                // Returns null when no data service has been resolved yet or when the service
                // returns no system information.
                ISystemInformation systemInfo = dataService?.GetSystemInformation();
                return systemInfo?.ProductVersion;
            }
        }

        /// <summary>
        /// Reads all tools once at connect time, off the UI thread, then builds the view models on
        /// the dispatcher.
        /// </summary>
        private void GetAllTools()
        {
            var allTools = dataService.GetMachineObjects(MachineObjectReference.FromCapability("ITool"), ParameterFragment.Basic, true);

            Dispatcher.Invoke(() =>
            {
                foreach (IMachineObjectData toolObject in allTools)
                {
                    var smartToolViewModel = new SmartToolViewModel();
                    // Resolving the location first also sets the view model's Parent and, for a
                    // tool directly under an arm, marks it as in the head.
                    string displayName = GetDisplayLocation(string.Empty, toolObject, smartToolViewModel, false);
                    var toolViewModel = CreateSmartToolViewModel(toolObject, smartToolViewModel);
                    // The HideSampleLeft setting is copied only for tools created during this
                    // initial load.
                    toolViewModel.Tool.HideSamplesLeft = HideSampleLeft;
                    toolViewModel.DisplayLocation = displayName;
                    allToolLocations.Add(toolViewModel);
                }
                OnPropertyChanged(() => AllToolLocations);
            });
        }

        /// <summary>
        /// Walks up the parent chain, prefixing each parent name with a colon. For a tool in slot S
        /// on tray R with no further parent, the calls yield "S", then "R:S". If the walk ends on
        /// an object with the IRobotArm capability, only that object's name is returned and the
        /// tool is marked as in the head. A missing parent gives an empty string.
        /// </summary>
        private string GetDisplayLocation(string displayName, IMachineObjectData objectData, SmartToolViewModel smartToolViewModel, bool resetParent)
        {
            if (objectData != null && objectData.Parent != null)
            {
                var parent = dataService.GetMachineObject(objectData.Parent);
                if (parent == null)
                {
                    return string.Empty;
                }

                string locationName = parent.Name;
                var parentDisplay = string.IsNullOrEmpty(displayName)
                    ? locationName
                    : locationName + ":" + displayName;

                // Only the first parent reached is assigned: the recursive calls pass false, and a
                // non-null Parent is left alone unless resetParent is true.
                if (smartToolViewModel.Parent == null || resetParent)
                {
                    smartToolViewModel.Parent = parent;
                }

                return GetDisplayLocation(parentDisplay, parent, smartToolViewModel, false);
            }

            if (objectData != null && objectData.MachineObjectDescription.HasCapability("IRobotArm"))
            {
                smartToolViewModel.Tool.IsToolInHead = true;
                return objectData.Name;
            }

            return displayName;
        }

        /// <summary>
        /// Applies a single changed machine object to the tool list on the UI thread. Tool objects
        /// are refreshed or added, park slots add, move or remove their tool, and tool controls
        /// replace the tool held in a head.
        /// </summary>
        private void UpdateTool(IMachineObjectData objectData)
        {
            Dispatcher.Invoke(() =>
            {
                if (objectData.MachineObjectDescription.HasCapability("ITool"))
                {
                    var currentTool = allToolLocations.FirstOrDefault(x => x.Tool.ToolObjectGuid.Equals(objectData.ObjectId));
                    if (currentTool != null)
                    {
                        // A listed tool without children is left as it is.
                        if (objectData.Children.Any())
                        {
                            // Tools that carry a smart SPME or smart syringe child are left
                            // unchanged, and the method returns without raising AllToolLocations.
                            if (objectData.Children.FirstOrDefault(x => x.DescriptionName.Equals("SmartSpmeDescription") ||
                                                                        x.DescriptionName.Equals("SmartSyringeDescription")) != null)
                            {
                                return;
                            }

                            // Rebuilds the existing tool with the new data and then recomputes its
                            // location, forcing Parent to the current direct parent.
                            currentTool.Tool.CreateTool(objectData, null, objectData.Parent.ObjectId, dataService);
                            currentTool.DisplayLocation = GetDisplayLocation(string.Empty, objectData, currentTool, true);
                        }
                    }
                    else
                    {
                        var newToolViewModel = new SmartToolViewModel();
                        string displayName = GetDisplayLocation(string.Empty, objectData, newToolViewModel, true);
                        var newTool = CreateSmartToolViewModel(objectData, newToolViewModel);
                        newTool.DisplayLocation = displayName;
                        allToolLocations.Add(newTool);
                    }
                }
                else if (objectData.MachineObjectDescription.HasCapability("IParkSlot"))
                {
                    // A park slot holds at most one tool here: only its first child is treated as
                    // the parked tool.
                    if (objectData.Children.Any())
                    {
                        var currentTool = allToolLocations.FirstOrDefault(x => x.Tool.ToolObjectGuid.Equals(objectData.Children.First().ObjectId));
                        if (currentTool != null)
                        {
                            // A tool already listed is moved to the slot; its location becomes the
                            // slot parent's name and the slot name joined by a colon, and it is no
                            // longer in a head.
                            currentTool.DisplayLocation = objectData.Parent.ObjectName + ":" + objectData.Name;
                            currentTool.Parent = objectData;
                            currentTool.Tool.IsToolInHead = false;
                        }
                        else
                        {
                            var newToolViewModel = new SmartToolViewModel();
                            var newToolObjectData = dataService.GetMachineObject(objectData.Children.First().ObjectId, ParameterFragment.Basic);
                            string displayName = GetDisplayLocation(string.Empty, newToolObjectData, newToolViewModel, true);
                            var newTool = CreateSmartToolViewModel(newToolObjectData, newToolViewModel);
                            newTool.DisplayLocation = displayName;
                            allToolLocations.Add(newTool);
                        }
                    }
                    else
                    {
                        // An empty slot removes the tool whose Parent is this slot and disposes
                        // it.
                        var parkedTool = allToolLocations.FirstOrDefault(x => x.Parent != null && x.Parent.ObjectId.Equals(objectData.ObjectId));
                        if (parkedTool != null)
                        {
                            allToolLocations.Remove(parkedTool);
                            parkedTool.Tool.Dispose();
                        }
                    }
                }
                else if (objectData.MachineObjectDescription.HasCapability("IToolControl") ||
                         objectData.MachineObjectDescription.DescriptionName.Equals("ToolControlDescription"))
                {
                    if (objectData.Children.Any())
                    {
                        var currentTool = allToolLocations.FirstOrDefault(x => x.Tool.ToolObjectGuid.Equals(objectData.Children.First().ObjectId));
                        if (currentTool != null)
                        {
                            // For an Rsi tool control, every listed entry sharing the current
                            // tool's display location is removed; otherwise only the matching tool
                            // is removed.
                            if (objectData.MachineObjectDescription.DescriptionName.Equals("ToolControlRsiDescription"))
                            {
                                var modulesToRemove = allToolLocations.Where(x => x.DisplayLocation.Equals(currentTool.DisplayLocation)).ToList();
                                foreach (var module in modulesToRemove)
                                {
                                    allToolLocations.Remove(module);
                                    module.Tool.Dispose();
                                }
                            }
                            else
                            {
                                allToolLocations.Remove(currentTool);
                                currentTool.Tool.Dispose();
                            }
                        }

                        // After the old entry is gone, the first child is fetched again and added
                        // as a new tool located at the control's parent name.
                        var toolObject = dataService.GetMachineObject(objectData.Children.First(), ParameterFragment.Basic, true);
                        var tool = new SmartToolViewModel();
                        var locationName = objectData.Parent.ObjectName;
                        tool.Parent = objectData;
                        tool.Tool.IsToolInHead = true;
                        var toolViewModel = CreateSmartToolViewModel(toolObject, tool);
                        toolViewModel.DisplayLocation = locationName;
                        allToolLocations.Add(toolViewModel);
                    }
                    else
                    {
                        // A tool control without children changes nothing and skips the
                        // AllToolLocations notification.
                        return;
                    }
                }
                OnPropertyChanged(() => AllToolLocations);
            });
        }

        /// <summary>
        /// Forwards machine object changes to EventMediator subscribers under the
        /// "MachineObjectChanged" key; null arguments are dropped.
        /// </summary>
        private void DataService_MachineObjectChanged(object sender, MachineObjectEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            EventMediator.NotifySubscribers("MachineObjectChanged", e);
        }

        /// <summary>
        /// Fills the given view model from the full tool object: a smart SPME or syringe child
        /// becomes the subtool, and a syringe heater child marks it as a temperature tool. A null
        /// tool object returns the view model unchanged.
        /// </summary>
        private SmartToolViewModel CreateSmartToolViewModel(IMachineObjectData toolObject, SmartToolViewModel smartToolViewModel)
        {
            IMachineObjectData subtool = null;
            var isTemperatureTool = false;
            if (toolObject != null)
            {
                var completeTool = dataService.GetMachineObject(toolObject.GetReference());
                if (completeTool != null)
                {
                    var smartTool = completeTool.Children.FirstOrDefault(x => x.DescriptionName.Equals("SmartSpmeDescription") || x.DescriptionName.Equals("SmartSyringeDescription"));
                    if (smartTool != null)
                    {
                        subtool = dataService.GetMachineObject(smartTool);
                    }
                    isTemperatureTool = completeTool.Children.FirstOrDefault(x => x.DescriptionName.Equals("SyringeHeaterDescription")) != null;
                }

                // Read from the passed object, not the reloaded one, so it needs that object's
                // Parent to be set.
                var parentId = toolObject.Parent.ObjectId;
                smartToolViewModel.Tool.IsTemperatureTool = isTemperatureTool;
                smartToolViewModel.Tool.CreateTool(completeTool, subtool, parentId, dataService);
            }
            return smartToolViewModel;
        }

        /// <summary>
        /// Releases the server side only while the remote service reports a connection: each stored
        /// subscription is removed, both service events are detached and every tool is disposed.
        /// The local state is then cleared in the finally block.
        /// </summary>
        void IStatusMonitorModule.Disconnect()
        {
            var service = (IMachineRemoteService)serviceFactory.GetService(typeof(IMachineRemoteService));
            if (service != null && service.IsConnected)
            {
                try
                {
                    foreach (var subscription in subscriptions)
                    {
                        if (subscription >= 0)
                        {
                            statusService.RemoveDataLoggingSubscription(subscription);
                        }
                    }
                    statusService.StatusMessageChanged -= HandleStatusMessageChanged;
                    dataService.MachineObjectChanged -= DataService_MachineObjectChanged;
                    foreach (SmartToolViewModel toolViewModel in AllToolLocations)
                    {
                        toolViewModel.Tool.Dispose();
                    }
                }
                catch (PalException palException)
                {
                    Trace.TraceError(palException.Message, palException);
                }
                catch (TimeoutException timeoutException)
                {
                    Trace.TraceError(timeoutException.Message, timeoutException);
                }
                catch (CommunicationException communicationException)
                {
                    Trace.TraceError(communicationException.Message, communicationException);
                }
                finally
                {
                    ClearStatus();
                }
            }
        }

        /// <summary>
        /// Builds the 3D robot only when a left arm exists and the "RobotBasic" visual can be
        /// created. It then wires tool events, adds obstacles and announces the camera position.
        /// </summary>
        private void CreateScene()
        {
            if (robotArms.FirstOrDefault(p => p.IsRobotArmLeft) == null)
            {
                return;
            }

            // robot base
            var robotBase = VisualFactory.CreateVisual("RobotBasic");

            if (robotBase == null)
            {
                return;
            }

            // robot
            InteractionModel robotModel = InteractionFactory.GetInteractionModels(robotBase).FirstOrDefault(candidate => candidate.InteractionRoot == "RobotBasic");

            robot = new Robot();
            // Uses the viewport stored by Initialize, so Initialize should run before Connect for
            // the robot to be built into that viewport.
            robot.Initialize(viewport, robotModel, robotArms, dataService);
            robot.ToolUpdateChangedParametersEvent += OnToolUpdateChangedParameters;
            // Head events are wired once per scene; Dispose detaches the same handlers.
            foreach (var head in robot.RobotHeads)
            {
                head.ToolChangedEvent += OnToolChanged;
            }

            // obstacles
            UpdateObstacles();

            ////track camera position
            UpdateCameraPosition();
        }

        /// <summary>
        /// Refreshes only tools that are already listed; unlisted tools are added through
        /// UpdateToolInSlotOrParkstation instead.
        /// </summary>
        private void OnToolUpdateChangedParameters(object sender, ToolUpdatedChangeParametersEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.Tool != null && allToolLocations.FirstOrDefault(x => x.Tool.ToolObjectGuid.Equals(e.Tool.ObjectId)) != null)
            {
                UpdateTool(e.Tool);
            }
        }

        /// <summary>
        /// Complements OnToolUpdateChangedParameters: it only acts when the object id is not yet
        /// listed, loading the object and passing it to UpdateTool.
        /// </summary>
        private void UpdateToolInSlotOrParkstation(Guid objectId)
        {
            if (allToolLocations.FirstOrDefault(x => x.Tool.ToolObjectGuid.Equals(objectId)) == null)
            {
                var toolObject = dataService.GetMachineObject(objectId, ParameterFragment.Basic);
                if (toolObject != null)
                {
                    UpdateTool(toolObject);
                }
            }
        }

        private void UpdateCameraPosition()
        {
            // Camera position depends only on the robot's X length, and the event is raised only
            // when someone is subscribed.
            var cameraPosition = new CameraPosition(robot.LengthX);
            CameraPositionChanged?.Invoke(this, new CameraPositionChangedEventArgs() { CameraPosition = cameraPosition });
        }

        /// <summary>
        /// Obstacles whose owner's root object matches no robot module are always shown; obstacles
        /// of known modules are shown only while ShowObstacles is true.
        /// </summary>
        private void UpdateObstacles()
        {
            var obstacles = dataService.GetObstacles().ToList();

            foreach (var obstacle in obstacles)
            {
                var iteratedObstacle = obstacle;
                // The owner's root id is looked up for each module compared; a lookup failure
                // yields Guid.Empty, which matches only a module whose reference id is Guid.Empty.
                if (!robot.Modules.Select(module => new { module, rootId = GetRootObjectId(iteratedObstacle.Owner) })
                    .Where(e => e.module.MachineObjectReference != null && e.module.MachineObjectReference.ObjectId == e.rootId)
                    .Select(e => e.module)
                    .Any())
                {
                    ShowObstaclesForUnknownModules(iteratedObstacle);
                }
                else if (ShowObstacles)
                {
                    ShowObstaclesForKnownModules(iteratedObstacle);
                }
            }
        }

        /// <summary>
        /// Adds the obstacle under a rotation that maps (x, y, z) to (x, -z, y) in WPF's row-vector
        /// convention, so the obstacle's Z axis points up in the scene.
        /// </summary>
        private void ShowObstaclesForUnknownModules(InaccessibleSpaceData obstacle)
        {
            // rotate obstacle 
            var rotationVisual = new ModelVisual3D
            {
                Transform = new MatrixTransform3D(new Matrix3D(1, 0, 0, 0,
                                                               0, 0, 1, 0,
                                                               0, -1, 0, 0,
                                                               0, 0, 0, 1))
            };
            robot.AttachVisual.Children.Add(rotationVisual);
            // Take the visual and move it so the origin is in the middle of the cuboid
            var model = new ObstacleElement(obstacle, true);
            rotationVisual.Children.Add(model);

            // Figure out where the center is, then move the visual
            Vector cuboidCenter = obstacle.Cuboid.Center;
            var center = new Vector3D(cuboidCenter.X, cuboidCenter.Y, cuboidCenter.Z);
            // The offset is applied before the parent rotation: a center of (1, 2, 3) becomes (1,
            // 2.05, 2.75) and is shown at (1, -2.75, 2.05).
            center += new Vector3D(0, 0.05, -0.25);
            model.Transform = new TranslateTransform3D(center);
        }

        /// <summary>
        /// Same placement as for unknown modules; only the second ObstacleElement argument differs.
        /// </summary>
        private void ShowObstaclesForKnownModules(InaccessibleSpaceData obstacle)
        {
            // rotate obstacle 
            var rotationVisual = new ModelVisual3D
            {
                Transform = new MatrixTransform3D(new Matrix3D(1, 0, 0, 0,
                                                               0, 0, 1, 0,
                                                               0, -1, 0, 0,
                                                               0, 0, 0, 1))
            };
            robot.AttachVisual.Children.Add(rotationVisual);
            // Take the visual and move it so the origin is in the middle of the cuboid
            var model = new ObstacleElement(obstacle, false);
            rotationVisual.Children.Add(model);

            // Figure out where the center is, then move the visual
            Vector cuboidCenter = obstacle.Cuboid.Center;
            var center = new Vector3D(cuboidCenter.X, cuboidCenter.Y, cuboidCenter.Z);
            center += new Vector3D(0, 0.05, -0.25);
            model.Transform = new TranslateTransform3D(center);
        }

        /// <summary>
        /// Returns the id of the tree node for the reference, or Guid.Empty after logging at debug
        /// level when the data service throws a PalException.
        /// </summary>
        private Guid GetRootObjectId(MachineObjectReference moRef)
        {
            try
            {
                return dataService.GetMachineObjectTree(moRef).Node.ObjectId;
            }
            catch (PalException e)
            {
                logger.Debug("Error while getting MachineObjectTree for machineObjectReference: {0} - {1}", moRef.ObjectName, moRef.ObjectName);
                logger.Debug("Error while getting MachineObjectTree. Message: {0}", e.Message);
                return Guid.Empty;
            }
        }

        private void HandleStatusMessageChanged(object sender, StatusEventArgs e)
        {
            // Accepts a message when all clients are shown, when no CdsId is set, or when its
            // context is CdsId or empty; messages for other contexts are ignored.
            if (e.StatusMessage != null && (ShowAllClients || Guid.Empty.Equals(this.CdsId) || e.StatusMessage.Context.Equals(this.CdsId) || e.StatusMessage.Context.Equals(Guid.Empty)))
            {
                try
                {
                    StatusMessage = e.StatusMessage.GetLocalizedMessage();
                }
                catch (FormatException)
                {
                    // Ignore.
                }
            }
        }

        /// <summary>
        /// Offers each status packet first to the robot and then to its modules until one consumes
        /// it, all on the UI thread. Packets for "ToolPresent" also trigger a tool lookup.
        /// </summary>
        private void HandleStatusUpdate(object data)
        {
            if (data == null || !(data is DataLoggingPacket))
            {
                logger.Trace("HandleStatusUpdate : Invalid Data package data=" + data);
            }

            // Captured into a local so the lambda uses the dispatcher in place when the handler
            // runs.
            var dispatcher = Dispatcher;

            Action<Action> invokeMethod = action =>
            {
                dispatcher.Invoke(action);
            };

            try
            {
                if (data != null)
                {
                    DataLoggingPacket packet = (DataLoggingPacket)data;

                    // try to consume on robot level
                    bool consumed = false;
                    Action updateRobot = () =>
                    {
                        // The robot gets the packet first; the modules are tried only when the
                        // robot does not consume it, and the loop stops at the first module that
                        // does.
                        if (robot != null && !((IStateObserver)robot).ConsumeUpdatePacket(packet))
                        {
                            // we did not consume it so give it to all modules
                            foreach (Module module in robot.Modules)
                            {
                                var stateObserver = module as IStateObserver;
                                if (stateObserver != null && stateObserver.ConsumeUpdatePacket(packet))
                                {
                                    consumed = true;
                                    break;
                                }
                            }
                        }
                    };

                    invokeMethod(updateRobot);

                    // update tool configuration
                    if (packet.ParameterName.Equals("ToolPresent") && packet.ObjectId != Guid.Empty)
                    {
                        UpdateToolInSlotOrParkstation(packet.ObjectId);
                    }
                }
            }
            catch (PalException palException)
            {
                logger.ErrorException("Error while processing status update.", palException);
            }
            catch (TimeoutException timeoutException)
            {
                logger.ErrorException("Communication error while processing status update.", timeoutException);
            }
            catch (CommunicationException communicationException)
            {
                logger.ErrorException("Communication error while processing status update.", communicationException);
            }
        }

        /// <summary>
        /// Each packet carries one axis value for one drive. It is matched against the X, Y and Z
        /// drive of every arm. A drive the arm does not have is skipped.
        /// </summary>
        private void HandleAxisPositionUpdate(object data)
        {
            // Packets that are not DataLoggingPacket instances, or that carry a non-double value,
            // are logged and dropped.
            if (!(data is DataLoggingPacket))
            {
                logger.Error("HandleAxisPositionUpdate invalid Data package: {0}", data);
                return;
            }

            var dispatcher = this.Dispatcher;

            Action<Action> invokeMethod = action =>
            {
                dispatcher.Invoke(action);
            };

            var dataPacket = (DataLoggingPacket)data;
            Guid driveId = dataPacket.ObjectId;
            if (!(dataPacket.Data is double))
            {
                logger.Error("HandleAxisPositionUpdate invalid Data package data: found={0} excepted double", dataPacket.Data);
                return;
            }

            var positionValueSi = (double)dataPacket.Data;

            // Nothing is moved before the scene exists, since the robot is created only by
            // CreateScene.
            if (robotArms.Any() && robot != null)
            {
                foreach (var robotArm in robotArms)
                {
                    if (robotArm.DriveX != null && robotArm.DriveX.ObjectId.Equals(driveId))
                    {
                        // The head is looked up on the UI thread by arm reference; if no head
                        // belongs to the arm, the value is discarded.
                        invokeMethod(() =>
                        {
                            var robotHead = robot.RobotHeads.FirstOrDefault(p => p.RobotArm == robotArm);
                            if (robotHead != null)
                            { 
                                robotHead.XPosition = positionValueSi;
                            }
                        });
                    }
                    else if (robotArm.DriveY != null && robotArm.DriveY.ObjectId.Equals(driveId))
                    {
                        invokeMethod(() =>
                        {
                            var robotHead = robot.RobotHeads.FirstOrDefault(p => p.RobotArm == robotArm);
                            if (robotHead != null)
                            {
                                robotHead.YPosition = positionValueSi;
                            }
                        });
                    }
                    else if (robotArm.DriveZ != null && robotArm.DriveZ.ObjectId.Equals(driveId))
                    {
                        invokeMethod(() =>
                        {
                            var robotHead = robot.RobotHeads.FirstOrDefault(p => p.RobotArm == robotArm);
                            if (robotHead != null)
                            {
                                robotHead.ZPosition = positionValueSi;
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Accepts double values from known data publishers. An existing parameter for the device
        /// is updated in place; otherwise a new one is created, attached to the parent tool or,
        /// failing that, the parent module.
        /// </summary>
        private void HandleTemperatureUpdate(object data)
        {
            if (!(data is DataLoggingPacket))
            {
                logger.Error("HandleTemperatureUpdate invalid Data package: {0}", data);
                return;
            }

            var dispatcher = this.Dispatcher;

            Action<Action> invokeMethod = action =>
            {
                dispatcher.Invoke(action);
            };

            var dataPacket = (DataLoggingPacket)data;
            Guid devcieGuid = dataPacket.ObjectId;
            if (!(dataPacket.Data is double))
            {
                logger.Error("HandleTemperatureUpdate invalid Data package data: found={0} excepted double", dataPacket.Data);
                return;
            }

            var temperatureValueSi = (double)dataPacket.Data;

            invokeMethod(() =>
            {
                lock (dataLoggersLock)
                {
                    // Runs under the lock as well as on the dispatcher, matching OnToolChanged,
                    // which edits the same collections.
                    var dataParameter = parameters.FirstOrDefault(
                        candidate => candidate.DataLogger.ObjectId.Equals(devcieGuid));
                    if (dataParameter != null)
                    {
                        dataParameter.ValueSI = temperatureValueSi;
                        return;
                    }

                    IMachineObjectData temperatureHardwareObject;
                    // Unknown publishers, or any packet before the scene exists, create nothing,
                    // so the first value from such a device is lost.
                    if (robot != null && dataLoggers.TryGetValue(devcieGuid, out temperatureHardwareObject))
                    {
                        var tool = this.robot.GetParentTool(devcieGuid);
                        if (tool == null)
                        {
                            tool = this.robot.GetParentModule(temperatureHardwareObject);
                        }
                        var parentLocation = tool;

                        dataParameter = new DataParameter(temperatureHardwareObject, dataPacket.ParameterName, parentLocation)
                        {
                            ValueSI = temperatureValueSi
                        };
                        parameters.Add(dataParameter);
                    }
                }
            });
        }

        /// <summary>
        /// Accepts only int values from known data publishers and forwards them to the tool whose
        /// smart object id matches the device; if no tool matches, the value is dropped.
        /// </summary>
        private void HandleCountersUpdate(object data)
        {
            if (!(data is DataLoggingPacket))
            {
                logger.Error("HandleCountersUpdate invalid Data package: {0}", data);
                return;
            }

            var dispatcher = this.Dispatcher;

            Action<Action> invokeMethod = action =>
            {
                dispatcher.Invoke(action);
            };

            var dataPacket = (DataLoggingPacket)data;
            Guid deviceGuid = dataPacket.ObjectId;
            if (!(dataPacket.Data is int))
            {
                logger.Error("HandleCountersUpdate invalid Data package data: found={0} excepted double", dataPacket.Data);
                return;
            }

            var valueSi = (int)dataPacket.Data;

            invokeMethod(() =>
            {
                lock (dataLoggersLock)
                { 
                    IMachineObjectData counterHardwareObject;
                    if (robot != null && dataLoggers.TryGetValue(deviceGuid, out counterHardwareObject))
                    {
                        var smartToolViewModel = this.allToolLocations.FirstOrDefault(x => x.Tool.ToolSmartObjectGuid.Equals(deviceGuid));
                        if (smartToolViewModel != null)
                        {
                            smartToolViewModel.Tool.UpdateCounters(dataPacket.ParameterName, valueSi);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// The Empty argument means a tool was added, so new data publishers are merged into the
        /// map. Any other argument names a removed tool, whose child publishers and their
        /// temperature parameters are dropped.
        /// </summary>
        private void OnToolChanged(object sender, ToolChangeEventArgs e)
        {
            if (ReferenceEquals(e, ToolChangeEventArgs.Empty))
            {
                // update the data loggers
                lock (dataLoggersLock)
                {
                    // Only adds ids not yet present; existing entries are kept, so reloaded
                    // objects do not replace them.
                    foreach (IMachineObjectData robotDataLogger in dataService.GetMachineObjects(
                            MachineObjectReference.FromCapability("IDataPublisher"), ParameterFragment.Basic, true))
                    {
                        if (!dataLoggers.ContainsKey(robotDataLogger.ObjectId))
                        {
                            dataLoggers.Add(robotDataLogger.ObjectId, robotDataLogger);
                        }
                    }
                }
            }
            else
            {
                // the tool (change) was removed
                IMachineObjectData tool = dataService.GetMachineObject(e.MachineObjectReference);
                if (tool != null && tool.Children != null)
                {
                    lock (dataLoggersLock)
                    {
                        // Iterates over a copy of the children, and a child missing from the map
                        // is skipped.
                        foreach (MachineObjectReference child in tool.Children.ToArray())
                        {
                            if (dataLoggers.ContainsKey(child.ObjectId))
                            {
                                var par = parameters.FirstOrDefault(candidate => candidate.DataLogger.ObjectId.Equals(child.ObjectId));
                                parameters.Remove(par);
                                dataLoggers.Remove(child.ObjectId);
                            }
                        }
                    }
                    // Raised by name because DataParameters returns the same collection instance
                    // each time.
                    OnPropertyChanged("DataParameters");
                }
            }
        }

        public IEnumerable<DataParameter> DataParameters
        {
            get
            {
                return parameters;
            }
        }

        #region Syching progress
        /// <summary>
        /// Shows the connection progress text from the remote service as the current status.
        /// </summary>
        private void HandleConnectionProgressUpdate(object sender, ConnectionProgressEventArgs e)
        {
            StatusMessage = e.StatusText;
        }
        #endregion

        #region Public Prorperties and Methods
        /// <summary>
        /// False without a factory or remote service; any state other than Disconnected, such as a
        /// connection still in progress, counts as connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (serviceFactory == null)
                {
                    return false;
                }

                var instrument = serviceFactory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;
                return instrument != null && instrument.ConnectionState != ConnectionState.Disconnected;
            }
        }

        public string StatusMessage
        {
            get { return statusMessage; }
            // Raises a change only when the text actually differs, so repeated messages do not
            // cause extra refreshes.
            internal set
            {
                if (statusMessage != value)
                {
                    statusMessage = value;
                    OnPropertyChanged(() => StatusMessage);
                }
            }
        }

        internal bool ShowAllClients
        {
            get;
            set;
        }

        /// <summary>
        /// Stores the viewport for later scene creation and adds the "LightRoot" visual to it when
        /// that visual can be created. A null viewport throws.
        /// </summary>
        public void Initialize(Viewport3D viewport)
        {
            if (viewport == null)
            {
                throw new ArgumentNullException("viewport");
            }
            this.viewport = viewport;

            // camera and lighting
            ModelVisual3D lightRoot = VisualFactory.CreateVisual("LightRoot");
            if (lightRoot != null)
            {
                viewport.Children.Add(lightRoot);
            }
        }

        /// <summary>
        /// Read during CreateScene only, so changing it after connecting does not add or remove
        /// obstacles already placed.
        /// </summary>
        public bool ShowObstacles
        {
            get;
            set;
        }

        public bool HideSampleLeft
        {
            get;
            set;
        }

        /// <summary>
        /// Reloads the robot while a data service is set; it also relies on robot having been
        /// created.
        /// </summary>
        private void UpdateModel()
        {
            if (dataService != null)
            {
                robot.Reload();
            }
        }
        #endregion

        /// <summary>
        /// Detaches from the remote, status and robot events wired during Initilaize and
        /// CreateScene, and detaches the robot from the scene. Subscriptions themselves are only
        /// released by Disconnect.
        /// </summary>
        public void Dispose()
        {
            var service = serviceFactory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;
            if (service != null)
            {
                service.ConnectionProgressUpdated -= HandleConnectionProgressUpdate;
            }

            if (statusService != null)
            {
                statusService.StatusMessageChanged -= HandleStatusMessageChanged;
            }

            if (robot != null)
            {
                robot.Detach();
                foreach (var head in robot.RobotHeads)
                {
                    if (head != null)
                    {
                        head.ToolChangedEvent -= OnToolChanged;
                    }
                }

                robot.ToolUpdateChangedParametersEvent -= OnToolUpdateChangedParameters;
            }
        }

        /// <summary>
        /// Raised by UpdateCameraPosition when the scene is built, carrying the camera position
        /// derived from the robot's X length.
        /// </summary>
        internal event EventHandler<CameraPositionChangedEventArgs> CameraPositionChanged;
    }
}
