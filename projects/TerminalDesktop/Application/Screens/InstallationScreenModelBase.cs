/*
 * Base model for installation task-list screens that keeps machine data current and offers helpers
 * to subclasses. Creation builds the module list and park station model from the controller, so
 * HandleScreenCreated must run before activation or any module or tool helper. Each activation
 * reloads modules, park station and the first robot arm, recomputes tool, calibration, homing and
 * access flags, lets the base class react, and then raises ScreenActivatedHook. The default Ok
 * action returns to the previous screen once no open task remains. The helpers collect teachable
 * modules by a recursive capability search and collect tools to calibrate from arm mounts and the
 * park station.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using NLog;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public abstract class InstallationScreenModelBase : TaskListScreenModel
    {
        /// <summary>
        /// Used by the catch blocks below, which log a PalException and still return whatever was
        /// collected before it.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(InstallationScreenModelBase).FullName);

        /// <summary>
        /// Built once in the constructor and handed out unchanged by DefaultUserAction.
        /// </summary>
        private readonly GenericUserAction defaultUserAction;

        /// <summary>
        /// Task item names; SetupPassiveModules is the one passed to a TaskItem in the shown code.
        /// </summary>
        protected const string SetRegionalSettings = "Set Regional Settings";
        protected const string SetDateTime = "Set Date Time";
        protected const string SetMachineName = "Set Machine Name";

        protected const string SetupPassiveModules = "Setup Passive Modules";
        protected const string Setup_Network = "Setup Network";
        protected const string SetHomingStrategy = "Set Homing Strategy";
        protected const string CalibrateDrives = "Calibrate Drives";
        protected const string TeachExchangePosition = "Teach Exchange Position";
        protected const string SetupModules = "Setup Modules";
        protected const string TeachModules = "Teach Modules";
        protected const string CheckTeaching = "Check Teaching";
        protected const string CalibrateDecappers = "Calibrate DeCapper(s)";
        protected const string ChangeSyringe = "Change Syringe";
        protected const string CreateBackupFile = "Create Backup File";
        protected const string SetReferencePosition = "Set Reference Position";
        protected const string CalibrateTools = "Calibrate Tools";
        protected const string TeachParkstation = "Teach Parkstation";
        protected const string SetSyringeAdapter = "Set Syringe Adapter";
        protected const string ChangeToolManually = "Change Tool Manually";
        
        /// <summary>
        /// The first lambda opens the passive module setup screen with the machine data service;
        /// the last combines CanBeEdited with IsAcceessLevelAboveUser, which is only refreshed on
        /// activation.
        /// </summary>
        protected internal TaskItem CreateSetupPassiveModuleTaskItem()
        {
            return new TaskItem(SetupPassiveModules, TerminalResources.Task_SetupPassiveModules,
                                () => Controller.ActivateNextScreen(new SetupPassiveModuleScreenView(),
                                    new SetupPassiveModuleScreenModel(Controller.MachineServices.DataService)),
                                    null,
                                    () => true,
                                    () => CanBeEdited && IsAcceessLevelAboveUser);
        }

        /// <summary>
        /// Both stay null until HandleScreenCreated runs with a controller; activation and
        /// GetModules use them without a null check.
        /// </summary>
        private ModuleList modules;
        private ParkStationModel parkStationModel;

        /// <summary>
        /// Raised after the base activation handling, and only when a controller is present.
        /// </summary>
        internal event EventHandler ScreenActivatedHook;

        public InstallationScreenModelBase()
        {
            defaultUserAction = new GenericUserAction
                {
                    Name = "Ok",
                    Text = TerminalResources.MenuItem_Ok,
                    ActionMethod = () => FinishInstallation(),
                    IsAvailableMethod = () => true,
                    IsExecutableMethod = () => TaskList.All(x => !x.IsAvailable || !x.IsExecutable || x.IsClosed)
                };
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var currentController = Controller;
            if(currentController != null)
            {
                modules = new ModuleList(currentController.MachineServices.DataService);
                parkStationModel = currentController.ParkStationModel;
                // Computed once per creation: true if any arm model is an RtcModel; with the
                // default RobotArmModels only the controller's default arm is checked.
                HasCoupling = RobotArmModels.Any(item => item is RobotArmRtcModel);
                base.HandleScreenCreated(sender, e);
            }
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            if(Controller != null)
            {
                // The refresh runs first so that the base handler and hook subscribers see the
                // updated flags.
                HandleScreenActivatedInternal();
                base.HandleScreenActivated(sender, e);
                ScreenActivatedHook?.Invoke(sender, e);
            }
        }

        protected virtual void HandleScreenActivatedInternal()
        {
            var currentController = Controller;
            modules.Reload();
            parkStationModel.Reload();
            // With the default RobotArmModels the controller check in HandleScreenActivated
            // guarantees one element; an override that returns none would make First throw.
            RobotArmModels.First().Reload();
            RobotArmModels.First().RetrieveCalibrationAndHomingFlags();
            // A tool counts if the first arm has one mounted or the park station holds any tool at
            // all.
            HasTool = RobotArmModels.First().IsToolMounted || ParkStationModel.GetTools().Any();
            IsRobotArmCalibrated = RobotArmModels.First().IsRobotArmCalibrated;
            IsRobotArmHomed = RobotArmModels.First().IsRobotArmHomed;
            // Bitwise tests: any overlap between the role flags and Operator or Service sets the
            // flag.
            IsAcceessLevelAboveUser = ((currentController.UserRole & AccessLevels.Operator) > 0);
            IsAcceessLevelServiceTechnician = ((currentController.UserRole & AccessLevels.Service) > 0);
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            var currentController = Controller;
            if(currentController != null)
            {
                // Leaving the screen only asks the shell to optimize; cached models are kept for
                // the next activation.
                currentController.TerminalShell.Optimize();
            }
        }

        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_InstallationTasks;
            }
        }

        public override IUserAction DefaultUserAction
        {
            get
            {
                return defaultUserAction;
            }
        }

        public override string InstructionText
        {
            get
            {
                return TerminalResources.InfoText_InstallationTasks;
            }
        }

        /// <summary>
        /// Returns to the previous screen; without a controller nothing happens.
        /// </summary>
        public void FinishInstallation()
        {
            var currentController = Controller;
            if(currentController != null)
            {
                currentController.ActivatePreviousScreen();
            }
        }

        /// <summary>
        /// Default is a one-element array with the controller's default arm, or an empty array
        /// without a controller; the tool helpers loop over every arm returned.
        /// </summary>
        protected virtual IEnumerable<IRobotArmModel> RobotArmModels
        { 
            get
            {
                var currentController = Controller;
                if(currentController != null)
                {
                    return new[] { currentController.DefaultRobotArmModel };
                }
                return new IRobotArmModel[] { };
            }
        }

        protected ParkStationModel ParkStationModel
        { 
            get
            {
                return parkStationModel;
            }
        }

        /// <summary>
        /// Set from the first arm only in HandleScreenActivatedInternal, so the value reflects the
        /// last activation.
        /// </summary>
        protected bool IsRobotArmCalibrated
        { 
            get;
            private set;
        }

        protected bool IsRobotArmHomed
        { 
            get;
            private set;
        }

        protected internal bool IsAcceessLevelAboveUser
        {
            get;
            set;
        }

        protected internal bool IsAcceessLevelServiceTechnician
        {
            get;
            set;
        }

        protected bool HasTool
        {
            get;
            set;
        }

        protected bool HasCoupling
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns an empty list when there is no controller, otherwise every ITeachTarget module
        /// found in the machine object trees that passes the teach point and access checks.
        /// </summary>
        protected internal IEnumerable<IMachineObjectData> GetTeachablePalModules()
        {            
            var modules = new List<IMachineObjectData>();
            var controller = Controller;
            if (controller == null) { return modules; }

            try
            {                
                // Each top-level tree is searched separately and its matches are filtered below.
                foreach(var machineObjectTree in controller.MachineServices.DataService.GetMachineObjectTrees())
                {
                    var palModules = FindITeachTargetCapability(machineObjectTree);
                    if(palModules != null)
                    {                    
                        foreach(var palModule in palModules)
                        {
                                // A module qualifies if it has at least one teach point for either
                                // the left or the right arm.
                                if((palModule.GetTeachPoints(RobotResources.LaRobotArm).Any())
                                    || (palModule.GetTeachPoints(RobotResources.RaRobotArm).Any()))
                                {                                   
                                    // The module's access level must share a flag with the user's
                                    // role, the same bitwise test used for the access properties.
                                    if((palModule.MachineObjectDescription.AccessLevel & controller.UserRole) > 0)
                                    {
                                        modules.Add(palModule);
                                    }                                    
                                }                                
                        }
                    }
                }
            }
            catch (PalException exc)
            {
                // The scan stops at the first PalException that escapes the tree search; modules
                // already added are still returned.
                logger.ErrorException("Unable to retrieve tachable PALmodules: ", exc);
            }

            return modules;
        }
        
        /// <summary>
        /// Depth-first search: a node whose description has ITeachTarget is added and its children
        /// are not visited; otherwise each child is searched and its results appended, so a leaf
        /// without the capability yields an empty list.
        /// </summary>
        private IEnumerable<IMachineObjectData> FindITeachTargetCapability(ITree<MachineObjectReference> machineObjectTree)
        {
            var controller = Controller;
            var machineObjects = new List<IMachineObjectData>();
            if(controller == null) { return machineObjects; }

            try
            {
                if(controller.MachineServices.DataService.GetMachineObjectDescription(machineObjectTree.Node.DescriptionName).HasCapability("ITeachTarget"))
                {
                    machineObjects.Add(controller.MachineServices.DataService.GetMachineObject(machineObjectTree.Node));
                }
                else
                {
                    foreach(var childNode in machineObjectTree.Children)
                    {
                        machineObjects.AddRange(FindITeachTargetCapability(childNode));
                    }
                }
            }
            catch (PalException exc)
            {
                // An error here affects only this subtree; the caller keeps results from sibling
                // branches.
                logger.ErrorException("Couldn't get machine object", exc);
            }

            return machineObjects;
        }

        protected internal IEnumerable<IMachineObjectData> GetModules(Predicate<IMachineObjectData> predicate)
        {
            // Reloads before filtering; Where is lazy, so the predicate runs only when the caller
            // enumerates the result.
            modules.Reload();
            return modules.Where((mo) => predicate(mo));
        }

        /// <summary>
        /// Collects the mounted tool of every arm plus every tool in the park station, with no
        /// removal of duplicates.
        /// </summary>
        protected internal IEnumerable<IMachineObjectData> GetToolsToBeCalibrated()
        {            
            var tools = new List<IMachineObjectData>();

            try
            {
                foreach(var robotArmModel in RobotArmModels)
                {
                    robotArmModel.Reload();

                    if (robotArmModel.IsToolMounted)
                    {
                        tools.Add(robotArmModel.MountedTool);
                    }
                }

                // The park station is reloaded before its tools are read so the list reflects
                // current machine data.
                parkStationModel.Reload();

                if (parkStationModel.GetTools().Any())
                {
                    tools.AddRange(parkStationModel.GetTools());
                }                
            }
            catch (PalException exc)
            {
                logger.ErrorException("Unable to determine tools to be calibrated: ", exc);
            }

            return tools;
        }

        /// <summary>
        /// Same as the overload above but limited to one arm: a tool mounted on the left arm is
        /// added only for LaRobotArm, so with RaRobotArm it is skipped.
        /// </summary>
        protected internal IEnumerable<IMachineObjectData> GetToolsToBeCalibrated(RobotResources robotResource)
        {
            var tools = new List<IMachineObjectData>();

            try
            {
                foreach (var robotArmModel in RobotArmModels)
                {
                    robotArmModel.Reload();

                    if (robotArmModel.IsToolMounted)
                    {
                        if (robotArmModel.IsLeftArm && robotResource == RobotResources.LaRobotArm)
                        {
                            tools.Add(robotArmModel.MountedTool);
                        }
                        else if (robotArmModel.IsRightArm && robotResource == RobotResources.RaRobotArm)
                        {
                            tools.Add(robotArmModel.MountedTool);
                        }
                    }
                }

                parkStationModel.Reload();

                // The park station filters its own tools by arm through GetToolsToBeCalibrated.
                if (parkStationModel.GetToolsToBeCalibrated(robotResource).Any())
                {
                    tools.AddRange(parkStationModel.GetToolsToBeCalibrated(robotResource));
                }
            }
            catch (PalException exc)
            {
                logger.ErrorException("Unable to determine tools to be calibrated: ", exc);
            }

            return tools;
        }

        /// <summary>
        /// True when the module's description has any one of the six listed capabilities; meant to
        /// be passed to GetModules.
        /// </summary>
        protected internal static Predicate<IMachineObjectData> ModulesToBeConfiguredPredicate = module =>
            module.MachineObjectDescription.HasCapability("IIncubator")
            || module.MachineObjectDescription.HasCapability("IValveDrive")
            || module.MachineObjectDescription.HasCapability("IMinPenetrationDepthTarget")
            || module.MachineObjectDescription.HasCapability("IDilutor")
            || module.MachineObjectDescription.HasCapability("IToolLc")
            || module.MachineObjectDescription.HasCapability("IPreTaughtObstacle");

        /// <summary>
        /// A module counts as a decapper only if it has the capability and also converts to a
        /// non-null DeCapper model.
        /// </summary>
        protected internal static Predicate<IMachineObjectData> DeCapperModulesPredicate = module =>
                        module.MachineObjectDescription.HasCapability("IDecapper")
                        && module.ToModelObject<DeCapper>() != null;
    }
}
