/*
 * Keeps one driver Module per machine object id and builds each from machine object data fetched
 * through the machine data service, filling its name, address, description and parameters.
 * Queries, parent and child lookups, name lookups and reference lookups fetch data from the
 * service and pass it through UpdateModule or ToModule, which reuse the cached module or activate
 * a new one from its definition's class name. The robot arms with their controllers and mounted
 * tools, the park stations, the tray system configuration and the collision avoidance system are
 * loaded here. The modules reach them through their ModuleManager reference. Parameter values are
 * derived per capability (tool, injector, wash station, tray, park slot), and then the
 * definition's full parameter set is copied from the machine object. Robot.LoadRobotArms is called
 * only from LoadRobotArmsAndControllers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Modules.Updateable;
using NLog;
using Telbezo.Palplus.Base.ParameterFramework;
using RobotArm = Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem.RobotArm;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Configuration
{

#pragma warning disable 0219
    /// <summary>
    /// Implements the module manager the modules point back to. It is also the service that owns
    /// the module cache and the robot, tray and park station state.
    /// </summary>
    internal class ModuleDataManager : ServiceBase, IDisposable, IModuleDataManager
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private readonly IMachineDataService machineDataService;
        /// <summary>
        /// Created in the constructor with a back-reference to this manager and set to null by
        /// Dispose. It also serves as the lock object, so a tray reload never overlaps the tray
        /// lookups made while module data is applied.
        /// </summary>
        private TraySystemConfiguration traySystemConfiguration;
        /// <summary>
        /// Loaded once by InitDualHead and never cleared. It stays null unless InitDualHead has
        /// run, which keeps UseSharedSpace false.
        /// </summary>
        private Telbezo.Palplus.PalPlusObjects.MachineObjects.CollisionAvoidanceSystem _collisionAvoidanceSystem;

        internal TraySystemConfiguration TrayConfiguration
        {
            get { return traySystemConfiguration; }
        }

        /// <summary>
        /// Raised by ReloadModule on a separately started task, so handlers run after the reload
        /// and outside its lock.
        /// </summary>
        internal event EventHandler<MachineObjectEventArgs> NotifyMachineObjectReloaded;

        /// <summary>
        /// Holds one Module per machine object id. ToModule, ReloadModule and the arm and
        /// controller loaders write entries. DeleteModule and Dispose remove them.
        /// </summary>
        private readonly Dictionary<Guid, Module> moduleCache = new Dictionary<Guid, Module>();
        /// <summary>
        /// Maps a park station name to its slots. LoadParkStations fills it, and a later station
        /// with the same name replaces the earlier entry.
        /// </summary>
        internal readonly Dictionary<string, List<IParkSlot>> ParkStations = new Dictionary<string, List<IParkSlot>>();

        internal DefinitionsManager DefinitionsManager { get; set; }

        /// <summary>
        /// The base constructor runs before the argument checks. The tray configuration switches to
        /// automatic updates only when the driver's Refactoring protocol feature is active, and the
        /// Robot reads from the same machine data service as this manager.
        /// </summary>
        internal ModuleDataManager(PalPlusDriver driver, DefinitionsManager definitionsManager, IMachineRemoteService machineRemoteService, IMachineDataService machineDataService) : base(driver, machineRemoteService)
        {
            if(definitionsManager == null)
            {
                throw new ArgumentNullException("definitionsManager");
            }

            if(machineDataService == null)
            {
                throw new ArgumentNullException("machineDataService");
            }

            if(definitionsManager == null)
            {
                throw new ArgumentNullException("definitionsManager");
            }
            this.machineDataService = machineDataService;

            traySystemConfiguration = new TraySystemConfiguration(machineDataService)
                                          {
                                              ModuleManager = this
                                          };
            if(driver.Features.IsActive(ProtocolFeatures.Refactoring))
            {
                traySystemConfiguration.UpdateMode = TraySystemUpdateMode.Automatic;
            }

            DefinitionsManager = definitionsManager;
            Robot = new Robot(machineDataService);
        }

        /// <summary>
        /// Clears the module cache and park stations and drops the tray configuration, but keeps
        /// Robot and the collision avoidance system. With the tray configuration gone, later tray
        /// descriptions and tray parameters are skipped because those code paths test it for null.
        /// </summary>
        public void Dispose()
        {
            moduleCache.Clear();
            traySystemConfiguration = null;
            ParkStations.Clear();
        }


        /// <summary>
        /// Reports the left arm's tool handling from the Robot, with Unkown as the fallback when
        /// there is no Robot.
        /// </summary>
        internal ToolHandlingBehavior ToolHandlingLeft
        {
            get
            {
                if (Robot != null)
                {
                    return Robot.ToolHandlingLeft;
                }
                else
                {
                    return ToolHandlingBehavior.Unkown;
                }
            }
        }

        /// <summary>
        /// Reports None when the Robot has no left arm, so callers never have to check the arm
        /// themselves.
        /// </summary>
        internal HeadSpecialFetures HeadLeftFeatures
        {
            get
            {
                if (Robot != null && Robot.LeftArm != null)
                {
                    return Robot.LeftArm.HeadFeatures;
                }
                else
                {
                    return HeadSpecialFetures.None;
                }
            }
        }
        internal HeadSpecialFetures HeadRightFeatures
        {
            get
            {
                if (Robot != null && Robot.RightArm != null)
                {
                    return Robot.RightArm.HeadFeatures;
                }
                else
                {
                    return HeadSpecialFetures.None;
                }
            }
        }
        internal ToolHandlingBehavior ToolHandlingRight
        {
            get
            {
                if (Robot != null)
                {
                    return Robot.ToolHandlingRight;
                }
                else
                {
                    return ToolHandlingBehavior.Unkown;
                }
            }
        }

        /// <summary>
        /// Alle Maschienen und Controller/ToolObjekte, werden mit einem Parameter geholt!
        /// Der Rest ohne Parameterwerte! da nicht vorhanden von Integrationsstandpunkt.
        /// </summary>
        /// <returns>IEnumerbale MachineObjectData</returns>
        internal IEnumerable<IMachineObjectData> GetActiveMachineDataObjects()
        {
            var processedList = new List<Guid>(2);
            foreach (var robotArm in Robot.GetValidArms())
            {
                if (robotArm.ToolData == null)
                {
                    robotArm.UpdateControllerDataAndSetToolReference();
                }

                yield return robotArm.Arm;

                yield return robotArm.ControllerData;
                if (robotArm.ToolData != null)
                {
                    processedList.Add(robotArm.ToolData.ObjectId);
                    yield return robotArm.ToolData;
                }
            }

            // Cached tools that are not mounted are yielded with their cached data and are not
            // refreshed here.
            foreach (var tool in moduleCache.Values)
            {
                if (tool.DataObject.MachineObjectDescription.HasCapability("ITool") && !processedList.Contains(tool.DataObject.ObjectId))
                {
                    yield return tool.DataObject;
                }
            }
        }

        /// <summary>
        /// DriverToolModule is null when UpdateArm found no tool data, so this returns null for an
        /// empty head as well as a missing arm.
        /// </summary>
        internal ITool LeftHeadTool
        {
            get
            {
                if (Robot == null)
                {
                    return null;
                }
                if (Robot.LeftArm == null)
                {
                    return null;
                }
                return (ITool)Robot.LeftArm.DriverToolModule;
            }
        }

        internal ITool RightHeadTool
        {
            get
            {
                if (Robot == null)
                {
                    return null;
                }
                if (Robot.RightArm == null)
                {
                    return null;
                }
                return (ITool)Robot.RightArm.DriverToolModule;
            }
        }

        /// <summary>
        /// Assigned once in the constructor and never replaced.
        /// </summary>
        internal Robot Robot { get; private set; }

        /// <summary>
        /// Passes avoidCache true to force tool references to be re-read. It then replaces each
        /// controller's cache entry with a freshly updated module, so a stale controller module is
        /// not reused.
        /// </summary>
        internal void RefreshAndUpdateControllersToolReferences()
        {
            foreach (var robotArm in Robot.GetValidArms())
            {
                UpdateArm(robotArm, true);
                var controller = robotArm.ControllerData;
                // UpdateModule re-applies parameters even on a cache hit, because it calls
                // ToModule with alwaysApplyParameters set.
                moduleCache[controller.ObjectId] = UpdateModule(controller); // cache invalidate controllers
            }
        }

        /// <summary>
        /// ArmControllers sind nochmal gesondert zu berechnen, da es sich wahrscheinlich hier um neue Controller HardwareTypen handelt, die noch nicht im ToolType erschienen sind  
        ///  und auch
        ///  Controller sind nicht gesondert bekannt, die kommen PREFETCHED im  Menschinendata.
        /// </summary>
        internal void LoadRobotArmsAndControllers()
        {
            // Arms that already hold tool data keep their DriverToolModule. Only arms without tool
            // data get UpdateArm, without forcing a cache bypass.
            Robot.LoadRobotArms();
            foreach (var robotArm in Robot.GetValidArms())
            {
                if (robotArm.ToolData == null)
                {
                    UpdateArm(robotArm, false);
                }
                var controller = robotArm.ControllerData;
                // Controllers always pass through UpdateModule, so their modules exist in the
                // cache after loading.
                moduleCache[controller.ObjectId] = UpdateModule(controller);
            }

            // On a dual-head robot this also loads the collision avoidance system that
            // UseSharedSpace and IsModuleInsideSharedSpace depend on.
            if (Robot.IsDualHead)
            {
                InitDualHead();
            }
        }

        /// <summary>
        /// Refreshes the arm's controller data and tool reference first, because the tool module is
        /// then built from the ToolData that call sets. When no tool is mounted, DriverToolModule
        /// becomes null.
        /// </summary>
        private void UpdateArm(RobotArm robotArm, bool avoidCache)
        {
            robotArm.UpdateControllerDataAndSetToolReference(avoidCache);
            // UpdateModule also passes tool-type data to Robot.UpdateToolData, so the Robot's tool
            // state follows this update.
            robotArm.DriverToolModule = (robotArm.ToolData != null) ? UpdateModule(robotArm.ToolData) : null;
        }

        /// <summary>
        /// Finds the arm by the id of either its controller or its mounted tool. Modules that
        /// belong to no arm are ignored silently.
        /// </summary>
        internal void UpdateToolOrController(Module toolOrController)
        {
            var armFromControllerOrMountedTool = GetArmFromControllerOrMountedTool(toolOrController);
            if (armFromControllerOrMountedTool == null)
            {
                return;
            }

            UpdateArm(armFromControllerOrMountedTool, false);

            logger.Trace("UpdateToolOrController : New Tool {0}", armFromControllerOrMountedTool.DriverToolModule);
        }

        internal RobotArm GetArmFromControllerOrMountedTool(IModule controller)
        {
            return Robot.GetArmFromControllerOrMountedTool(controller.ObjectId);
        }

        /// <summary>
        /// Holds the tray configuration lock during the reload, so module data application cannot
        /// read a half-reloaded TraySystem.
        /// </summary>
        internal void LoadTraySystem()
        {
            lock(traySystemConfiguration)
            {
                traySystemConfiguration.ReloadTraySystem();
            }
        }

        /// <summary>
        /// Park stations are loaded only when at least one arm has Fix tool handling. Otherwise the
        /// method returns before clearing, and ParkStations keeps whatever it held. Example:
        /// station S1 has children P1 and P2 and station S2 has none. The result is S1 mapped to
        /// [P1, P2] and S2 mapped to an empty list.
        /// </summary>
        internal void LoadParkStations()
        {
            if(ToolHandlingLeft != ToolHandlingBehavior.Fix && ToolHandlingRight != ToolHandlingBehavior.Fix)
            {
                return;
            }

            ParkStations.Clear();
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            foreach(var parkStationData in machineDataService.GetMachineObjects(MachineObjectReference.FromCapability("IParkStation"), ParameterFragment.All, true))
            {
                var parkSlots = new List<IParkSlot>();
                ParkStations[parkStationData.Name] = parkSlots;   // Also in case of no children found!

                UpdateModule(parkStationData);

                // Every IParkSlot object is fetched again for each station. A slot is kept only if
                // it is a direct child of the current station.
                foreach(var parkSlot in machineDataService.GetMachineObjects(MachineObjectReference.FromCapability("IParkSlot"), ParameterFragment.All, true))
                {
                    var parkSlotInStation = parkStationData.Children.FirstOrDefault(f => f.ObjectId == parkSlot.ObjectId);
                    if(parkSlotInStation == null)
                    {
                        continue;
                    }

                    // For park slots, UpdateModule clears any cached slot parameters before
                    // ToModule applies them again, so the Tool parameter is rebuilt from current
                    // children.
                    var module = UpdateModule(parkSlot);    // ParkSlots have only one derived type (ParkSlot)
                    parkSlots.Add((IParkSlot)module);

                    // This is written after UpdateModule has applied the machine data, so it is
                    // the last value set on the slot in this pass.
                    module["ParkStationName"] = parkStationData.Name;
                }
            }

            // The elapsed milliseconds are divided by 1000.0 so the log shows seconds, for example
            // 1530 ms is logged as 1.53.
            logger.Debug("Loaded ParkStations in {0} s", stopWatch.ElapsedMilliseconds / 1000.0);
        }

        /// <summary>
        /// Throws for a robot that is not dual-head. The collision avoidance system is fetched only
        /// on the first call, with all parameter values, and the first object of that description
        /// is used.
        /// </summary>
        internal void InitDualHead()
        {
            if(!Robot.IsDualHead)
            {
                throw new DriverException("This is not a DualHead Robot!");
            }

            if(_collisionAvoidanceSystem == null)
            {
                _collisionAvoidanceSystem = machineDataService.GetMachineObjects(MachineObjectReference.FromDescription(Telbezo.Palplus.Integration.Driver.Modules.CollisionAvoidanceSystem.TypeName), ParameterFragment.AllWithValue).FirstOrDefault().ToModelObject<Telbezo.Palplus.PalPlusObjects.MachineObjects.CollisionAvoidanceSystem>();
            }
        }

        /// <summary>
        /// Returns false until InitDualHead has loaded the collision avoidance system. After that
        /// it reports the system's stored flag.
        /// </summary>
        internal bool UseSharedSpace
        {
            get
            {
                if(_collisionAvoidanceSystem == null)
                {
                    return false;
                }
                return _collisionAvoidanceSystem.UseSharedSpace.Value;
            }
        }

        /// <summary>
        /// Only the X coordinate of the module's first left-arm teach point is compared, and both
        /// boundaries are exclusive. Example: with boundaries 100 and 300, X = 200 is inside, while
        /// X = 100 and X = 300 are outside.
        /// </summary>
        internal bool IsModuleInsideSharedSpace(Module module)
        {
            if(!UseSharedSpace)
            {
                return false;
            }

            var teachPoint = module.DataObject.GetTeachPoints(RobotResources.Left).FirstOrDefault();
            var leftBoundary = _collisionAvoidanceSystem.LeftBoundary.Value;
            var rightBoundary = _collisionAvoidanceSystem.RightBoundary.Value;
            return teachPoint.X > leftBoundary && teachPoint.X < rightBoundary;
        }

        /// <summary>
        /// Reads only the cache and makes no service call. It returns null for an id that has not
        /// been cached.
        /// </summary>
        internal Module GetCachedModule(Guid key)
        {
            Module module = null;
            moduleCache.TryGetValue(key, out module);
            return module;
        }

        /// <summary>
        /// Passes alwaysApplyParameters as false. A cached DynamicModule whose parameters are
        /// already loaded is therefore returned without reapplying them.
        /// </summary>
        internal Module ToModule(IMachineObjectData machineObject, bool machineObjectHasParameterLoaded, ModuleFilter applyClientFilter)
        {
            return ToModule(machineObject, machineObjectHasParameterLoaded, applyClientFilter, false);
        }

        internal bool DeleteModule(MachineObjectReference machineObjectReference, out Module module)
        {
            return DeleteModule(machineObjectReference.ObjectId, out module);
        }

        /// <summary>
        /// Clears the module's parameters before removing it from the cache. When the id is not
        /// cached it returns false, and module is null.
        /// </summary>
        internal bool DeleteModule(Guid objectId, out Module module)
        {
            if(moduleCache.TryGetValue(objectId, out module))
            {
                module.ClearParameters();
                moduleCache.Remove(objectId);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null for null input, for objects with Private visibility (logged as an error),
        /// and, when the client filter is requested, for objects that have no client definition. On
        /// a cache miss it activates the class named by the definition and falls back to a
        /// MasterCapabilityModule when that fails. On a cache hit the cached instance is kept. Its
        /// data is re-applied only when the incoming object carries parameters.
        /// </summary>
        internal Module ToModule(IMachineObjectData machineObject, bool machineObjectHasParameterLoaded, ModuleFilter applyClientFilter, bool alwaysApplyParameters)
        {
            if(machineObject == null)
            {
                return null;
            }

            if(machineObject.MachineObjectDescription.Visibility == VisibilityLevels.Private)
            {
                logger.Error("Filtered out Private Machine Object {0} [{1}] obj={2}", machineObject.Name, machineObject.MachineObjectDescription.Visibility, machineObject);
                return null;
            }

            if(applyClientFilter == ModuleFilter.ApplyClientFilter && DefinitionsManager.Modules.GetClientDefinition(machineObject.DescriptionName) == null)
            { // Nicht sichtbare Module löschen
                return null;
            }

            Module module = null;
            // Holds a lock on the incoming data object while the module is looked up, created and
            // filled.
            lock(machineObject)
            {
                if(!moduleCache.TryGetValue(machineObject.ObjectId, out module))
                {
                    var moduleClassName = DefinitionsManager.ToModuleClassName(machineObject, true);
                    // Custom tray slots always use the MasterCapabilityModule so they can be
                    // treated as ITray, whatever class name the definition gives.
                    if(machineObject.DescriptionName == TraySlotCustom.TypeName)
                    {
                        logger.Debug("Using MasterCapabilityModule for [{0}] to make it ITray compatible.", moduleClassName);
                        module = ObjectActivator.NewMasterCapabilityModule();
                    }
                    else
                    {
                        var type = TypeHelper.GetType(moduleClassName);
                        if(type != null)
                        {
                            try
                            {
                                // Activation errors are logged and not rethrown. Module stays null
                                // and the fallback below takes over.
                                module = (Module)ObjectActivator.NewObject(type);
                            }
                            catch(Exception x)
                            {
                                logger.Error("ToModule: " + x.Message);
                            }
                        }

                        if(module == null)
                        {
                            logger.Warn("Cannot find implementation of Module [{0}]. Using MasterCapabilityModule for backwards compability.", moduleClassName);
                            module = ObjectActivator.NewMasterCapabilityModule();
                        }
                    }

                    module.Driver = Driver;
                    module.DefinitionsManager = DefinitionsManager;
                    module.ModuleManager = this;
                    module.DataObject = machineObject;
                    // The module is cached before its data is applied. Any lookup of this id made
                    // while applying data therefore finds this instance instead of creating a
                    // second one.
                    moduleCache[machineObject.ObjectId] = module;

                    // Let's copy the machine gui properties to the client...
                    ApplyMachineDataToModule(module, machineObject, machineObjectHasParameterLoaded);
                }
                else if(machineObjectHasParameterLoaded)
                {
                    // Modules that are not dynamic always get parameters re-applied. A
                    // DynamicModule gets them only while its parameters are not yet loaded, unless
                    // alwaysApplyParameters is set. Example: a DynamicModule with
                    // AreParametersLoaded true is refreshed only when alwaysApplyParameters is
                    // true.
                    bool force = true;
                    var dynamicModule = module as DynamicModule;
                    if(dynamicModule != null)
                    {
                        force = !dynamicModule.AreParametersLoaded;
                    }
                    if(force || alwaysApplyParameters)
                    {
                        ApplyMachineDataToModule(module, machineObject, true);
                    }
                }
            }
            return module;
        }

        /// <summary>
        /// A null reference queries every machine object. Prefetching selects the fragment with
        /// values, and otherwise the empty fragment. Null objects and modules that ToModule filters
        /// out are skipped. As a lazy iterator, the service call happens only when enumeration
        /// starts.
        /// </summary>
        internal IEnumerable<IModule> QueryModulesInternal(MachineObjectReference reference, bool prefetchModuleParameters, ModuleFilter applyClientFilter, bool recursive)
        {
            var fragment = prefetchModuleParameters ? ParameterFragment.AllWithValue : ParameterFragment.Empty;
            var machineObjects = reference != null
                                     ? machineDataService.GetMachineObjects(reference, fragment, recursive)
                                     : machineDataService.GetMachineObjects(fragment, recursive);
            foreach(var machineObject in machineObjects)
            {
                if(machineObject == null)
                {
                    continue;
                }

                var module = ToModule(machineObject, prefetchModuleParameters, applyClientFilter);
                if(module == null)
                {
                    continue;
                }

                yield return module;
            }
        }

        /// <summary>
        /// Returns false for a null reference or for a type name with no module definition.
        /// Otherwise the definition decides whether it matches T.
        /// </summary>
        internal bool IsReferenceOfType<T>(IModuleReference reference) where T : IModule
        {
            if(reference == null)
            {
                return false;
            }

            DriverModuleDefinition moduleDefinition = DefinitionsManager.Modules.GetDefinition(reference.ModuleTypeName);
            if(moduleDefinition == null)
            {
                return false;
            }
            return moduleDefinition.IsType<T>();
        }

        /// <summary>
        /// As a lazy iterator, its checks run only when enumeration begins. When T is IModule,
        /// compared by simple type name, no reference is built and every machine object is queried.
        /// Otherwise T's DriverModelObjectAttribute decides the query. A Module attribute is
        /// resolved through the machine object description of that name, a Capability attribute
        /// becomes a capability reference, and any other case goes to the throwing helper.
        /// </summary>
        internal IEnumerable<T> QueryModulesInternal<T>(bool prefetchParameters, ModuleFilter applyClientFilter, bool recursive) where T : IModule
        {
            if(machineDataService == null)
            {
                throw new ArgumentNullException("machineDataService");
            }

            MachineObjectReference reference = null;
            if(typeof(T).Name != typeof(IModule).Name)
            {
                object[] attrs = typeof(T).GetCustomAttributes(typeof(DriverModelObjectAttribute), true);
                if(attrs.Length < 1)
                {
                    DriverException.ThrowArgumentTypeNotModuleNorCapability<T>();
                }

                DriverModelObjectAttribute objectAttr = attrs[0] as DriverModelObjectAttribute;
                if(objectAttr == null)
                {
                    DriverException.ThrowArgumentTypeNotModuleNorCapability<T>();
                }

                switch(objectAttr.ObjectType)
                {
                    case DriverModelObjectType.Module:
                        IMachineObjectDescriptionData machineObjectDescription = machineDataService.GetMachineObjectDescription(objectAttr.Name);
                        if(machineObjectDescription == null)
                        {
                            DriverException.ThrowArgumentTypeNotModuleNorCapability<T>();
                        }
                        reference = machineObjectDescription.GetReference();
                        break;
                    case DriverModelObjectType.Capability:
                        reference = MachineObjectReference.FromCapability(objectAttr.Name);
                        break;
                    default:
                        DriverException.ThrowArgumentTypeNotModuleNorCapability<T>();
                        break;
                }
            }

            // Results that are not of type T are skipped and only logged, so the sequence can be
            // shorter than the underlying query.
            foreach(var module in QueryModulesInternal(reference, prefetchParameters, applyClientFilter, recursive))
            {
                if(module is T)
                {
                    yield return (T)module;
                }
                else
                {
                    if(logger.IsDebugEnabled)
                    {
                        logger.Trace("QueryModulesInternal: The {0} cannot be converted to T[{1}]", module.ModuleTypeName, typeof(T).Name);
                    }
                }
            }
        }

        /// <summary>
        /// Reads only the children already on the module's DataObject, without a service call. The
        /// client filter is checked before the predicate, so the predicate never sees hidden
        /// children. The cast throws for anything other than a Module.
        /// </summary>
        public IEnumerable<IModuleReference> GetChildReferencesInternal(IModule module, ModuleFilter applyClientFilter, Predicate<IModuleReference> predicateFilter)
        {
            var aModule = (Module)module;

            foreach(var childRef in aModule.DataObject.Children)
            {
                if(applyClientFilter == ModuleFilter.ApplyClientFilter && DefinitionsManager.Modules.GetClientDefinition(childRef.DescriptionName) == null)
                {     // Wenn der Filter aktiv ist, liefert ein Modul ohne ClientDefinition null und wird somit gefiltert
                    continue;
                }
                var reference = new ModuleReference(childRef);
                if(predicateFilter != null && !predicateFilter.Invoke(reference))
                {
                    continue;
                }

                yield return reference;
            }
        }

        /// <summary>
        /// Returns null when the service reports no parent. The parent goes through ToModule
        /// without alwaysApplyParameters, so an already loaded dynamic parent is not refreshed.
        /// </summary>
        public IModule GetParentInternal(IModule childModule, bool prefetchChildernParameter, ModuleFilter applyClientFilter)
        {
            var aModule = (Module)childModule;

            var parameterFrag = prefetchChildernParameter ? ParameterFragment.AllWithValue : ParameterFragment.Empty;
            var parent = machineDataService.GetMachineObjectParent(aModule.DataObject, parameterFrag);
            if(parent == null)
            {
                return null;
            }
            return ToModule(parent, prefetchChildernParameter, applyClientFilter);
        }

        /// <summary>
        /// Applies the same filter and predicate order as GetChildReferencesInternal, then fetches
        /// each surviving child separately from the service. The alwaysApplyParameters flag means
        /// that with prefetching, cached children get fresh parameter values. Children that
        /// ToModule rejects are skipped.
        /// </summary>
        public IEnumerable<IModule> GetChildModulesInternal(IModule module, bool prefetchChildernParameter, ModuleFilter applyClientFilter, Predicate<IModuleReference> predicateFilter)
        {
            var aModule = (Module)module;

            foreach(var childRef in aModule.DataObject.Children)
            {
                if(applyClientFilter == ModuleFilter.ApplyClientFilter && DefinitionsManager.Modules.GetClientDefinition(childRef.DescriptionName) == null)
                { // Nicht sichtbare Module löschen
                    continue;
                }

                var reference = new ModuleReference(childRef);
                if(predicateFilter != null && !predicateFilter.Invoke(reference))
                {
                    continue;
                }

                var child = machineDataService.GetMachineObject(reference.ReferenceObject, prefetchChildernParameter ? ParameterFragment.AllWithValue : ParameterFragment.Empty);
                var childModule = ToModule(child, prefetchChildernParameter, applyClientFilter, true);
                if(childModule == null)
                {
                    continue;
                }

                yield return childModule;
            }
        }

        public void ReloadModule(Module module)
        {
            ReloadModule(module, ParameterFragment.AllWithValue);
        }

        /// <summary>
        /// Returns null for a null module or a module without data. The fresh object is fetched by
        /// the module's current reference. A missing object throws, and the module is then
        /// re-applied and put back under its id. Any fragment except Empty counts as carrying
        /// parameters, so a Refresh reload also re-applies parameter values.
        /// </summary>
        private Module ReloadModule(Module module, ParameterFragment fragment)
        {
            if(module == null)
            {
                return null;
            }
            if(module.DataObject == null)
            {
                return null;
            }

            lock(module.DataObject)
            {
                var updatedObject = machineDataService.GetMachineObject(module.DataObject.GetReference(), fragment);
                if(updatedObject == null)
                {
                    throw new DriverResourceNotAvaiableException(string.Format("The Module [{0}] is not available! {1}", module.Name, module));
                }

                var machineObjectHasParameterLoaded = fragment != ParameterFragment.Empty;
                ApplyMachineDataToModule(module, updatedObject, machineObjectHasParameterLoaded);
                moduleCache[module.ObjectId] = module; // Just to make sure
                if(NotifyMachineObjectReloaded != null)
                {
                    // Observers are notified on a separate task, so their handlers do not run
                    // inside the lock on the module's data object.
                    Task.Factory.StartNew(
                        () =>
                            {
                                logger.Trace("ReloadModule notify observers:");
                                NotifyMachineObjectReloaded(this, new MachineObjectEventArgs(updatedObject, updatedObject.Parent, MachineObjectChangedType.DataObjectParametersChanged));
                            });
                }
                logger.Debug("Reloaded Module {0}", module);
                return module;
            }
        }

        /// <summary>
        /// Reloads with the Refresh fragment. Only Module instances are accepted, and any other
        /// IModule implementation throws.
        /// </summary>
        internal IModule RefreshModule(IModule module)
        {
            var aModule = module as Module;
            if(aModule != null)
            {
                return ReloadModule(aModule, ParameterFragment.Refresh);
            }

            throw new DriverException("module must be an instance of Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.Module");
        }

        /// <summary>
        /// The reference must be a ModuleReference, because it is cast directly. Prefetching asks
        /// for ParameterFragment.All, and avoidCache is passed to the service. Going through
        /// UpdateModule means the tool and park slot hooks run and cached modules get their
        /// parameters re-applied.
        /// </summary>
        internal Module GetModule(IModuleReference moduleReference, bool prefetchModuleParameters, ModuleFilter applyClientFilter, bool avoidCache)
        {
            var reference = (ModuleReference)moduleReference;
            var machineObjectData = machineDataService.GetMachineObject(reference.ReferenceObject, prefetchModuleParameters ? ParameterFragment.All : ParameterFragment.Empty, avoidCache);
            return UpdateModule(machineObjectData, prefetchModuleParameters, applyClientFilter);
        }

        /// <summary>
        /// Always fetches all parameters and applies no client filter.
        /// </summary>
        internal Module GetModule(MachineObjectReference machineObjectReference, bool avoidCache)
        {
            var machineObjectData = machineDataService.GetMachineObject(machineObjectReference, ParameterFragment.All, avoidCache);
            return UpdateModule(machineObjectData);
        }

        /// <summary>
        /// Treats the data as carrying parameters and applies no client filter. The loaders in this
        /// class rely on this form.
        /// </summary>
        internal Module UpdateModule(IMachineObjectData machineObject)
        {
            return UpdateModule(machineObject, true, ModuleFilter.Null);
        }

        /// <summary>
        /// Runs the definition-based hooks before ToModule. Tool controls and ITool definitions
        /// update the Robot's tool data, and cached park slots lose their parameters so they are
        /// rebuilt. When no definition is found, the hooks are skipped and only ToModule runs. Null
        /// input returns null.
        /// </summary>
        internal Module UpdateModule(IMachineObjectData machineObject, bool machineObjectHasParameterLoaded, ModuleFilter applyClientFilter)
        {
            if(machineObject == null)
            {
                return null;
            }
            var mdef = DefinitionsManager.Modules.GetDefinition(machineObject.DescriptionName);
            if(mdef != null)
            {
                if(mdef.Name == ToolControl.TypeName || mdef.HasCapability<ITool>())
                {
                    Robot.UpdateToolData(machineObject);
                }

                if(mdef.Name == ParkSlot.TypeName)
                {
                    Module parkSlot;
                    if(moduleCache.TryGetValue(machineObject.ObjectId, out parkSlot))
                    {
                        parkSlot.ClearParameters();
                    }
                }
            }

            return ToModule(machineObject, machineObjectHasParameterLoaded, applyClientFilter, true);
        }

        /// <summary>
        /// The name is split on ':' into path parts. Example: "A:B" becomes ["A", "B"], which is
        /// passed to the service as a path. The first result that ToModule accepts is returned. Any
        /// exception from the lookup is logged at debug level and turned into a null result, while
        /// a null or empty name throws.
        /// </summary>
        internal IModule GetModuleByName(string nameOrPathName, bool prefetchModuleParameters, ModuleFilter applyClientFilter)
        {
            if(string.IsNullOrEmpty(nameOrPathName))
            {
                throw new ArgumentNullException("nameOrPathName");
            }

            string[] nameParts = nameOrPathName.Split(':');
            try
            {
                // ToList pulls the whole result set first, so enumeration errors are also raised
                // inside the try.
                foreach(var machineObject in machineDataService.GetMachineObjectByName(nameParts).ToList())
                {
                    if(machineObject == null)
                    {
                        continue;
                    }
                    var module = ToModule(machineObject, prefetchModuleParameters, applyClientFilter);
                    if(module != null)
                    {
                        return module;
                    }
                }
            }
            catch(Exception x)
            {
                logger.Debug("GetModuleByName({0}) Error!{1}", nameOrPathName, x.Message);
            }

            return null;
        }

        /// <summary>
        /// Yields nothing for a null module or missing data. Each point is wrapped in a new
        /// EuclideanVector rather than passed on as it is.
        /// </summary>
        internal IEnumerable<EuclideanVector> GetTeachPoints(Module module, RobotResources type)
        {
            if(module == null)
            {
                yield break;
            }
            if(module.DataObject == null)
            {
                yield break;
            }

            var points = module.DataObject.GetTeachPoints(type);
            foreach(var vector in points)
            {
                yield return new EuclideanVector(vector);
            }
        }

        /// <summary>
        /// Copies identity (data object, type name, name, id, address) first and resets the
        /// description. When the module has no Definition it stops there, so internal-only objects
        /// get identity but no parameters. A tray description reads "C / S" for container C and
        /// slot S. It is left empty when the tray system or the slot info is missing.
        /// </summary>
        internal void ApplyMachineDataToModule(Module module, IMachineObjectData machineObject, bool machineObjectHasParameterLoaded)
        {
            var driverObject = module;
            module.DataObject = machineObject;
            driverObject.TypeName = machineObject.DescriptionName;
            driverObject.Name = machineObject.Name;
            driverObject.ObjectId = machineObject.ObjectId;
            module.Address = machineObject.GetReference().Address;
            driverObject.Description = string.Empty;

            if(driverObject.Definition == null)
            {
                logger.Debug("Skipped <{0}>{1} ApplyMachineDataToModule because machineObject is Internal only!", driverObject.TypeName, driverObject.Name);
                return;
            }

            if(machineObject.MachineObjectDescription.HasCapability("ITray") && traySystemConfiguration != null)
            {
                // Reads TraySystem under the same lock that LoadTraySystem holds during a reload.
                lock(traySystemConfiguration)
                {
                    var traySystem = traySystemConfiguration.TraySystem;
                    if(traySystem != null)
                    {
                        var trayInfo = traySystemConfiguration.TraySystem.GetSlotOfTray(machineObject.GetReference());
                        if(trayInfo != null)
                        {
                            driverObject.Description = string.Format("{0} / {1}", trayInfo.TrayContainer.ContainerReference.ObjectName, trayInfo.SlotReference.ObjectName);
                        }
                    }
                }
            }

            if(machineObjectHasParameterLoaded)
            {
                var parameterCollection = new ParameterCollection();
                // Every return in the helper is true, so SetParameters runs whenever the helper
                // returns without throwing.
                if(ApplyModuleParameterValuesFromMachineObject(module, parameterCollection, machineObject))
                {
                    driverObject.SetParameters(parameterCollection);
                }
            }
        }

        /// <summary>
        /// The first matching capability decides the type-specific values, in the order ITool,
        /// IInjector, IWashStation, ITray (only with a tray configuration), IParkSlot. The finally
        /// block then copies the definition's full parameter container from the machine object. It
        /// does this after the branch, whether the branch returned or threw.
        /// </summary>
        internal bool ApplyModuleParameterValuesFromMachineObject(Module module, ParameterCollection parameters, IMachineObjectData machineObject)
        {
            try
            {
                if(machineObject.MachineObjectDescription.HasCapability("ITool"))
                {
                    // This stays as the tool type when neither the detectors nor the name fallback
                    // set one.
                    parameters.SetValue("Type", "other"); // Wenn der PALPlus Tool Typ unbekannt ist dann PaLPlus.Tool.Other
                    string location = module.CalculateLocation();  // Achtung: Telbezo.Palplus.Integration.Driver.Implementation.ArmController.Drivers[] ist an dieser Stelle nicht aufgelöst
                    parameters.SetValue("Location", location);
                    // Assigned here as well as by ApplyMachineDataToModule, so this method also
                    // works when called on its own.
                    module.DataObject = machineObject; // Required for calibration

                    var tool = machineObject;
                    // Matches only the exact ToolGeneric description. Length comes from the model
                    // object's instrument length passed through Round(6), and Volume is added only
                    // when it is set.
                    Func<bool> applyGenericTool = () =>
                                                      {
                                                          if (tool.MachineObjectDescription.DescriptionName != Telbezo.Palplus.Integration.Driver.Modules.ToolGeneric.TypeName)
                                                          {
                                                              return false;
                                                          }

                                                          parameters.SetValue("Type", "Generic");
                                                          var generic = tool.ToModelObject<Telbezo.Palplus.PalPlusObjects.MachineObjects.ToolGeneric>();
                                                          if (generic != null)
                                                          {
                                                              parameters.SetPalPlusValueObjectInternal("Length", generic.InstrumentLength.QuantityValue.Round(6));
                                                              if (tool.IsSet("Volume"))
                                                              {
                                                                  parameters.SetPalPlusValueObjectInternal("Volume", tool.GetQuantity("Volume").Round(11)); // us = Round(11)
                                                              }
                                                          }
                                                          return true;
                                                      };
                    // FiberLength and PhaseLength both write Length, so PhaseLength wins when both
                    // are set. The arrow description name or the IToolArrow capability turns the
                    // type into FiberArrow.
                    Func<bool> applyFiberTool = () =>
                                                    {
                                                        
                                                        if (!tool.MachineObjectDescription.HasCapability("IToolFiber"))
                                                        {
                                                            return false;
                                                        }
                                                        parameters.SetValue("Type", "Fiber");
                                                        if (tool.IsSet("FiberLength"))
                                                        {
                                                            parameters.SetPalPlusValueObjectInternal("Length", tool.GetQuantity("FiberLength").Round(6));
                                                        }
                                                        if (tool.IsSet("PhaseLength"))
                                                        {
                                                            parameters.SetPalPlusValueObjectInternal("Length", tool.GetQuantity("PhaseLength").Round(6));
                                                        }
                                                        if (tool.MachineObjectDescription.Name == "ToolSPMEArrowDescription" || tool.MachineObjectDescription.HasCapability("IToolArrow"))
                                                        {
                                                            parameters.SetValue("Type", "FiberArrow");
                                                        }
                                                        return true;
                                                    };
                    // Starts as Liquid and copies Volume and NeedleLength when they are set.
                    // IToolGas takes priority over IToolItex. A gas tool also gets a reference to
                    // its first SyringeHeater child when it has one.
                    Func<bool> applyFluidTool = () =>
                                                    {
                                                        if (!tool.MachineObjectDescription.HasCapability("IToolFluid"))
                                                        {
                                                            return false;
                                                        }
                                                        parameters.SetValue("Type", "Liquid");

                                                        if (tool.IsSet("Volume"))
                                                        {
                                                            parameters.SetPalPlusValueObjectInternal("Volume", tool.GetQuantity("Volume").Round(11)); // us = Round(11)
                                                        }
                                                        if (tool.IsSet("NeedleLength"))
                                                        {
                                                            parameters.SetPalPlusValueObjectInternal("Length", tool.GetQuantity("NeedleLength").Round(6));
                                                        }

                                                        if (tool.MachineObjectDescription.HasCapability("IToolGas"))
                                                        {
                                                            parameters.SetValue("Type", "Gas");
                                                            var syringeHeaterMoc = tool.Children.FirstOrDefault(f => f.DescriptionName == SyringeHeater.TypeName);
                                                            if (syringeHeaterMoc != null)
                                                            {
                                                                var syringeHeaterReference = new ModuleReference(syringeHeaterMoc);
                                                                parameters.SetValue("SyringeHeaterReference", syringeHeaterReference);
                                                            }
                                                        } 
                                                        else if (tool.MachineObjectDescription.HasCapability("IToolItex"))
                                                        {
                                                            parameters.SetValue("Type", "Itex");
                                                        }
                                                        return true;
                                                    };
                    // Checks dilutor, gripper and pipette in that order, and the first capability
                    // found sets the type.
                    Func<bool> applyOtherTool = () =>
                    {
                        if (tool.MachineObjectDescription.HasCapability("IToolDilutor"))
                        {
                            parameters.SetValue("Type", "Dilutor");
                            return true;
                        }
                        if (tool.MachineObjectDescription.HasCapability("IToolGripper"))
                        {
                            parameters.SetValue("Type", "Gripper");
                            return true;
                        }
                        if (tool.MachineObjectDescription.HasCapability("IToolPipette"))
                        {
                            parameters.SetValue("Type", "Pipette");
                            return true;
                        }
                        return false;
                    };

                    // The && chain stops at the first detector that returns true. The order is
                    // generic, fluid, fiber, other, so a tool with both fluid and fiber
                    // capabilities is typed as a fluid tool.
                    if (!applyGenericTool() && !applyFluidTool() && !applyFiberTool() && !applyOtherTool())
                    {
                        // Try some magic to detect the type of the tool from its Description Name
                        var descriptionName = tool.MachineObjectDescription.DescriptionName;
                        // Only names longer than "Tool" qualify. The letters after the first four
                        // characters are collected up to the first non-letter, so "ToolXyz2" gives
                        // the suffix "Xyz", which is passed to ToTypeName. Other names keep the
                        // type "other".
                        if (descriptionName.Length > 4 && descriptionName.StartsWith("Tool"))
                        {
                            var suffix = new StringBuilder();
                            for (int i = 4; i < descriptionName.Length; i++)
                            {
                                var c = descriptionName[i];
                                if (Char.IsLetter(c))
                                {
                                    suffix.Append(c);
                                    continue;
                                }
                                break;
                            }
                            var type = MachineObjectReference.ToTypeName(suffix.ToString());
                            parameters.SetValue("Type", type);
                        }
                    }
                    return true;
                }

                // Maps the known injector descriptions to OC, LC and ArrowInjector, and every
                // other injector description to other.
                if (machineObject.MachineObjectDescription.HasCapability("IInjector"))
                {
                    if(machineObject.DescriptionName == OcInjector.TypeName)
                    {
                        parameters.SetValue("Type", "OC");
                    }
                    else if(machineObject.DescriptionName == LcInjector.TypeName)
                    {
                        parameters.SetValue("Type", "LC");
                    }
                    else if(machineObject.DescriptionName == ArrowInjector.TypeName)
                    {
                        parameters.SetValue("Type", "ArrowInjector");
                    }
                    else
                    {
                        parameters.SetValue("Type", "other");
                    }
                    return true;
                }

                // Maps the three known wash station descriptions to their type names, and any
                // other wash station to other.
                if (machineObject.MachineObjectDescription.HasCapability("IWashStation"))
                {
                    if (machineObject.DescriptionName == LargeVolumeWashStation.TypeName)
                    {
                        parameters.SetValue("Type", "LargeVolumeWashStation");
                    } 
                    else if (machineObject.DescriptionName == StandardWashStation.TypeName)
                    {
                        parameters.SetValue("Type", "StandardWashStation");
                    } 
                    else if (machineObject.DescriptionName == FastWashStation.TypeName)
                    {
                        parameters.SetValue("Type", "FastWashStation");
                    }
                    else
                    {
                        parameters.SetValue("Type", "other");
                    }
                    return true;
                }

               
                // Fills the slot info under the tray configuration lock. Example: container C at
                // slot index 3 gives the Description "C / slot 3". TrayType is "Unknown" without a
                // tray type object, and the vial values and SlotName are added only when their
                // objects exist. When the tray is not found, only the finally copy applies.
                if (machineObject.MachineObjectDescription.HasCapability("ITray") && traySystemConfiguration != null)
                {
                    // Description, Typename, SlotIndex, Count
                    lock (traySystemConfiguration)
                    {
                        var traySystem = traySystemConfiguration.TraySystem;
                        var trayInfo = traySystem != null ? traySystem.GetSlotOfTray(machineObject.GetReference()) : null;
                        if(trayInfo != null)
                        {
                            parameters.SetValue("Description", string.Format("{0} / slot {1}", trayInfo.TrayContainer.ContainerReference.ObjectName, trayInfo.Index));
                            parameters.SetValue("TrayType", trayInfo.TrayTypeObject != null ? trayInfo.TrayTypeObject.Name : "Unknown");
                            if (trayInfo.VialTypeObject != null)
                            {
                                parameters.SetValue("TrayVialTypeName", trayInfo.VialTypeObject.Name);
                                var trayVialTypeReference = new ModuleReference(trayInfo.VialTypeObject.GetReference());
                                parameters.SetValue("TrayVialTypeReference", trayVialTypeReference);
                            }
                            parameters.SetValue("TrayContainerName", trayInfo.TrayContainer.ContainerReference.ObjectName);
                            parameters.SetValue("TrayContainerReference", new ModuleReference(trayInfo.TrayContainer.ContainerReference));
                            parameters.SetValue("Count", trayInfo.BinCount);
                            parameters.SetValue("SlotIndex", trayInfo.Index);
                            if (trayInfo.SlotReference != null)
                            {
                                parameters.SetValue("SlotName", trayInfo.SlotReference.ObjectName);
                            }
                        }
                    }
                    return true;
                }

                if (machineObject.MachineObjectDescription.HasCapability("IParkSlot"))
                {
                    // The slot's first child is taken as the parked tool. A cached module is
                    // preferred, and otherwise the tool is fetched and built through UpdateModule.
                    var toolRef = machineObject.Children.FirstOrDefault();
                    if (toolRef != null)
                    {
                        var tool = GetCachedModule(toolRef.ObjectId);
                        if(tool == null)      // (Tool could be also null from cache)
                        {
                            logger.Debug("Getting new Tool data in IParkSlot handler");
                            var retrievedObject = machineDataService.GetMachineObject(toolRef, ParameterFragment.All);
                            tool = UpdateModule(retrievedObject);
                        }

                        parameters.SetValue("Tool", (IModuleReference)tool);
                    }
                    else
                    {
                        // An empty slot has its Tool parameter removed, so it cannot keep pointing
                        // at a tool that has left.
                        parameters.RemoveParameter("Tool");
                    }
                    return true;
                }
            }
            finally
            {
                ApplyAllModuleParameterValuesFromMachineObject(module, parameters, machineObject);
            }

            return true;
        }

        /// <summary>
        /// Throws when the driver object has no definition. Because this runs in a finally block,
        /// that exception replaces any exception already thrown by the capability branch.
        /// </summary>
        private void ApplyAllModuleParameterValuesFromMachineObject(DriverObject driverObject, ParameterCollection parameters, IParameterContainer machineObject)
        {
            var definition = DefinitionsManager.Modules.GetDefinition(driverObject);
            if(definition == null)
            {
                throw new DriverResourceNotAvaiableException("No definition for " + driverObject);
            }

            parameters.SetPalPlusParameterContainer(definition, machineObject);
        }

        /// <summary>
        /// Lazy. The module's reference is passed to the Robot to find matching objects, and each
        /// match is converted with the client filter applied and parameters treated as loaded.
        /// </summary>
        internal IEnumerable<IModule> GetMatchingTypes(IModule aModule, string parameterName)
        {
            MachineObjectReference reference = Module.GetMachineObjectReference(aModule);
            foreach(var machineObject in Robot.GetMatchingTypes(reference, parameterName))
            {
                var module = ToModule(machineObject, true, ModuleFilter.ApplyClientFilter);  // Module is changeable by client!
                yield return module;
            }
        }

        /// <summary>
        /// PrepareToSaveData builds the data object and the service stores it. The module cache is
        /// not touched here.
        /// </summary>
        internal void Save(UpdateableModule updateableModule)
        {
            var machineObject = updateableModule.PrepareToSaveData();
            machineDataService.SaveMachineObject(machineObject);
        }

        /// <summary>
        /// Returns false at the first arm that is not calibrated, and true when there are no valid
        /// arms.
        /// </summary>
        internal bool AreDriversCalibrated()
        {
            var arms = Robot.GetValidArms();
            foreach(var arm in arms)
            {
                if (!arm.CheckIsCalibrated())
                {
                    return false;
                }
            }
            return true;
        }
    }
}
