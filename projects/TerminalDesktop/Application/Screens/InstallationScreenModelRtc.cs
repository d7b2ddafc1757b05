/*
 * Builds the installation task list for a robot arm setup and decides, for each task, whether it
 * may run. CreateTasks makes one task item per installation step. Each item carries a launch
 * action that either opens a settings screen or starts a workflow on the controller, plus the
 * delegates the task list evaluates. The CanExecute helpers and IsOperational look their task up
 * in TaskList by name. They return false on the first unmet condition and attach the matching
 * message to that task's GatherNotExecutableInfo. Park station presence is cached in
 * hasParkStation when the screen is activated, so the checks that read it depend on activation
 * having happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Resources;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// View model of the InstallationScreen.
    /// </summary>
    public class InstallationScreenModelRtc : InstallationScreenModelBase
    {
        /// <summary>
        /// Whether any park station exists, as cached by HandleScreenActivated. It keeps its
        /// default of false until the screen has been activated, so the drive calibration and park
        /// station teaching checks fail before then.
        /// </summary>
        private bool hasParkStation;


        /// <summary>
        /// Does no setup of its own; state comes from the base model and from screen activation.
        /// </summary>
        public InstallationScreenModelRtc()
        {
        }


        /// <summary>
        /// Returns an empty list when there is no controller. Otherwise items are added in a fixed
        /// order, and that insertion order is the order of the returned sequence. The park station
        /// teaching and decapper calibration items are included only when their conditions hold at
        /// the moment this method runs.
        /// </summary>
        protected override IEnumerable<TaskListScreenModel.TaskItem> CreateTasks()
        {
            // The controller is read once into a local that every launch lambda below captures, so
            // each action uses the controller present when the list was built.
            TerminalController controller = Controller;
            // Used only by the homing strategy item's availability callback.
            TerminalSettings settings = TerminalSettings.Instance;
            var taskList = new List<TaskListScreenModel.TaskItem>();
            // Without a controller there is nothing to open screens or start workflows on, so no
            // tasks are offered.
            if (controller == null)
            {
                return taskList;
            }

            // Each item gets its name constant, a display text, a launch action, null, a delegate
            // that returns true, and a final check delegate. For the plain settings items, the
            // final check only requires an editable model and an access level above user.
            var task_SetRegionalSettings = new TaskListScreenModel.TaskItem(SetRegionalSettings, TerminalResources.Task_SetRegionalSettings, () =>
                                                                            {
                                                                                controller.ActivateNextScreen(new SetRegionalSettingsScreenView(), new SetRegionalSettingsScreenModel());
                                                                            }, null, () => true, () => (CanBeEdited && IsAcceessLevelAboveUser));
            taskList.Add(task_SetRegionalSettings);

            var task_setDateTime = new TaskListScreenModel.TaskItem(SetDateTime, TerminalResources.Task_SetDateTime, () =>
                                                                    {
                                                                        controller.ActivateNextScreen(new SetDateTimeScreenView(), new SetDateTimeScreenModel());
                                                                    }, null, () => true, () => (CanBeEdited && IsAcceessLevelAboveUser));
            taskList.Add(task_setDateTime);

            var task_setMachinename = new TaskListScreenModel.TaskItem(SetMachineName, TerminalResources.Task_SetMachineName, () =>
                                                                       {
                                                                           controller.ActivateNextScreen(new SetMachineNameScreenView(), new SetMachineNameScreenModel());
                                                                       }, null, () => true, () => (CanBeEdited && IsAcceessLevelAboveUser));
            taskList.Add(task_setMachinename);

            // Network setup also requires AppEnvironment.IsWindowsCE, so on any other platform
            // this item's final check is false.
            var task_setupNetwork = new TaskListScreenModel.TaskItem(Setup_Network, TerminalResources.Task_SetupNetwork, () =>
                                                                     {
                                                                         controller.ActivateNextScreen(new SetupNetworkScreenView(), new SetupNetworkScreenModel());
                                                                     }, null, () => true, () => (CanBeEdited && AppEnvironment.IsWindowsCE && IsAcceessLevelAboveUser));
            taskList.Add(task_setupNetwork);

            // Conditional item: besides the usual check it needs at least one robot arm model. It
            // also receives a callback that passes the task name to
            // TerminalSettings.IsTaskAvailable, so its availability also depends on the terminal
            // settings.
            var task_setHomingStrategyDefinition = new TaskListScreenModel.ConditionalTaskItem(SetHomingStrategy, TerminalResources.Task_SetHomingStrategy,
                                                            () =>
                                                            {
                                                                controller.ActivateNextScreen(new SetHomingStrategyScreenView(), new SetHomingStrategyScreenModel());
                                                            }, null, () => true, () => (CanBeEdited && IsAcceessLevelAboveUser && RobotArmModels.Any()), (taskName) => settings.IsTaskAvailable(taskName));
            taskList.Add(task_setHomingStrategyDefinition);


            var task_SetupBasicLiquidModule = CreateSetupPassiveModuleTaskItem();
            taskList.Add(task_SetupBasicLiquidModule);


            // Starts drive calibration for the first robot arm model together with the park
            // station model. RobotArmModels.First() needs at least one model when the action runs.
            // Whether the action may run is decided by CanExecuteCalibrateDrives.
            var task_CalibrateDrives = new TaskListScreenModel.TaskItem(CalibrateDrives, TerminalResources.Task_CalibrateDrives, () =>
                                                                                                                                   {
                                                                                                                                       var controller1 = controller;
                                                                                                                                       var workflow = new CalibrateDrivesWorkflow(controller1,
                                                                                                                                                                                  RobotArmModels.First(),
                                                                                                                                                                                  ParkStationModel);
                                                                                                                                       // Each run of the action builds a new workflow
                                                                                                                                       // instance and hands it to StartWorkflow.
                                                                                                                                       controller1.StartWorkflow(workflow);
                                                                                                                                   }, null, () => true, () => CanExecuteCalibrateDrives());
            taskList.Add(task_CalibrateDrives);


            // Park station teaching is offered only when HasCoupling is true while the list is
            // built. When it is false, the item is absent, and CanExecuteTeachParkstation would
            // find no task and return false.
            if (HasCoupling)
            {
                var task_TeachParkstation = new TaskListScreenModel.TaskItem(TeachParkstation, TerminalResources.Task_TeachParkstation, () =>
                                                                                                                                            {
                                                                                                                                                var controller1 = controller;
                                                                                                                                                var workflow = new TeachParkstationWorkflow(controller1, ParkStationModel)
                                                                                                                                                               {
                                                                                                                                                                   RobotArmModel = RobotArmModels.First()
                                                                                                                                                               };
                                                                                                                                                controller1.StartWorkflow(workflow);
                                                                                                                                            }, null, () => true,
                                                                                 () => CanExecuteTeachParkstation());
                taskList.Add(task_TeachParkstation);
            }


            // The reference tool workflow gets the first tool from GetToolsToBeCalibrated, or null
            // when there is none. CanExecuteSetReferencePoint requires HasTool before this action
            // can run.
            var task_SetReferencePoint = new TaskListScreenModel.TaskItem(SetReferencePosition, TerminalResources.Task_ReferenceTool, () =>
                                                                                                                                       {
                                                                                                                                           var controller1 = controller;
                                                                                                                                           var workflow = new ReferenceToolWorkflow(controller1,
                                                                                                                                                                                    RobotArmModels.First(),
                                                                                                                                                                                    ParkStationModel,
                                                                                                                                                                                    GetToolsToBeCalibrated().FirstOrDefault());
                                                                                                                                           controller1.StartWorkflow(workflow);
                                                                                                                                       }, null, () => true, () => CanExecuteSetReferencePoint());
            taskList.Add(task_SetReferencePoint);

            // Unlike the reference step, this workflow receives every tool from
            // GetToolsToBeCalibrated. The first robot arm model is assigned afterwards through the
            // object initializer.
            var task_SetupTools = new TaskListScreenModel.TaskItem(CalibrateTools, TerminalResources.Task_CalibrateTools, () =>
                                                                                                                           {
                                                                                                                               var controller1 = controller;
                                                                                                                               var workflow = new CalibrateToolsWorkflow(controller1, GetToolsToBeCalibrated())
                                                                                                                                              {
                                                                                                                                                  RobotArmModel = RobotArmModels.First()
                                                                                                                                              };
                                                                                                                               controller1.StartWorkflow(workflow);
                                                                                                                           }, null, () => true, () => CanExecuteCalibratePalTools());
            taskList.Add(task_SetupTools);


            // Module setup is the only item whose fifth argument depends on data: it is true only
            // when GetModules with ModulesToBeConfiguredPredicate returns something. The action
            // calls GetModules again, so the workflow gets the modules present at launch time.
            var task_SetupModules = new TaskListScreenModel.TaskItem(SetupModules, TerminalResources.Task_SetupModules,
                                                                     () =>
                                                                     {
                                                                         var controller1 = controller;
                                                                         var workflow = new SetupModulesWorkflow(controller1, GetModules(ModulesToBeConfiguredPredicate));
                                                                         controller1.StartWorkflow(workflow);
                                                                     },
                                                                     null,
                                                                     () => GetModules(ModulesToBeConfiguredPredicate).Any(),
                                                                     () => CanExecuteSetupPalModules());
            taskList.Add(task_SetupModules);


            // Teaching and checking modules share the same readiness gate, IsOperational. Each is
            // keyed by its own task name, so a not-executable message lands on the right item.
            var task_TeachModules = new TaskListScreenModel.TaskItem(TeachModules, TerminalResources.Task_TeachModules, () =>
                                                                                                                       {
                                                                                                                           var controller1 = controller;
                                                                                                                           var workflow = new TeachModulesWorkflow(controller1, GetTeachablePalModules())
                                                                                                                                          {
                                                                                                                                              RobotArmModel = RobotArmModels.First()
                                                                                                                                          };
                                                                                                                           controller1.StartWorkflow(workflow);
                                                                                                                       }, null, () => true, () => IsOperational(TeachModules));
            taskList.Add(task_TeachModules);


            var task_CheckTeaching = new TaskListScreenModel.TaskItem(CheckTeaching, TerminalResources.Task_CheckTeachingModules, () =>
                                                                                                                                   {
                                                                                                                                       var controller1 = controller;
                                                                                                                                       var workflow = new CheckModulesWorkflow(controller1, GetTeachablePalModules())
                                                                                                                                                      {
                                                                                                                                                          RobotArmModel = RobotArmModels.First()
                                                                                                                                                      };
                                                                                                                                       controller1.StartWorkflow(workflow);
                                                                                                                                   }, null, () => true, () => IsOperational(CheckTeaching));
            taskList.Add(task_CheckTeaching);

            // Decapper calibration is added only when at least one module matches
            // DeCapperModulesPredicate at this point.
            if (GetModules(DeCapperModulesPredicate).Any())
            {
                var task_CalibrateDeCappers = new TaskListScreenModel.TaskItem(CalibrateDecappers, TerminalResources.Task_CalibrateDeCappers, () =>
                                                                                                                                          {
                                                                                                                                              var controller1 = controller;
                                                                                                                                              // The workflow receives the decapper modules found
                                                                                                                                              // again at launch time, along with the first robot
                                                                                                                                              // arm model.
                                                                                                                                              var workflow = new CalibrateDeCapperWorkflow(controller1, GetModules(DeCapperModulesPredicate))
                                                                                                                                                             {
                                                                                                                                                                 RobotArmModel = RobotArmModels.First()
                                                                                                                                                             };
                                                                                                                                              controller1.StartWorkflow(workflow);
                                                                                                                                          }, null, () => true, () => IsOperational(CalibrateDecappers));
                taskList.Add(task_CalibrateDeCappers);
            }


            // Opens the backup screen with a preset comment for backups made after installation.
            // Like the plain settings items, it only needs an editable model and an access level
            // above user.
            var task_CreateBackupFile = new TaskListScreenModel.TaskItem(CreateBackupFile, TerminalResources.Task_CreateConfigBackup, () => { controller.ActivateNextScreen(new MakeUserBackupScreenView(), new MakeUserBackupScreenModel(TerminalResources.MakeUserBackupCommentAfterInstallation)); }, null, () => true, () => (CanBeEdited && IsAcceessLevelAboveUser));
            taskList.Add(task_CreateBackupFile);

            return taskList;
        }


        /// <summary>
        /// The base handler runs first, then park station presence is recomputed, so each
        /// activation refreshes hasParkStation for the checks that read it.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            base.HandleScreenActivated(sender, e);

            // Any() stops at the first park station found, so only presence matters, not the
            // count.
            hasParkStation = ParkStationModel.GetAllParkStations().Any();
        }



        /// <summary>
        /// Checks run in a fixed order, and the first failure decides the message: editing rights,
        /// then a left robot arm, then a park station. Example: a user-level operator on a terminal
        /// without a park station gets MessageNotImplemented, not the park station message, because
        /// the access check fails first.
        /// </summary>
        private bool CanExecuteCalibrateDrives()
        {
            TerminalController controller = Controller;
            // The task is found by name in a new list built by ToList. FirstOrDefault yields null
            // when no item has this name.
            var task = TaskList.ToList().FirstOrDefault(p => p.Name == CalibrateDrives);

            if (controller == null || task == null) //Are we in design mode or are we in a wrong layout for the task?
            {
                return false;
            }


            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                // Only a delegate is stored on the task, so the message text is formatted when it
                // is asked for, not here.
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            if (!controller.RobotResources.HasLeftRobotArm)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }


            // Reads the cached flag rather than querying park stations, so it reflects the state
            // at the last screen activation.
            if (!hasParkStation)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageParkstationNeededForCalibration);
                return false;
            }


            return true;
        }


        /// <summary>
        /// Uses the same lookup pattern, but a missing park station is folded into the editing
        /// check and reported with MessageNotImplemented rather than a park station message. After
        /// that, the arm must exist, then be calibrated, then be homed.
        /// </summary>
        private bool CanExecuteTeachParkstation()
        {
            TerminalController controller = Controller;
            var task = TaskList.ToList().FirstOrDefault(p => p.Name == TeachParkstation);

            if (controller == null || task == null) //Are we in design mode or are we in a wrong layout for the task?
            {
                return false;
            }

            if (!CanBeEdited || !IsAcceessLevelAboveUser || !hasParkStation)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            if (!controller.RobotResources.HasLeftRobotArm)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }

            // Can be executed if drives are (pre)calibrated
            if (!IsRobotArmCalibrated)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }

            // Can be executed if drives are homed
            if (!IsRobotArmHomed)
            {
                // Homing is checked only after calibration, so an arm that is neither calibrated
                // nor homed reports the calibration message.
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Requires, in order, editing rights, a left robot arm, a calibrated arm, a homed arm and
        /// a defined tool. Unlike the drive calibration check, it does not look at park stations.
        /// </summary>
        private bool CanExecuteSetReferencePoint()
        {
            var task = TaskList.ToList().FirstOrDefault(p => p.Name == SetReferencePosition);
            TerminalController controller = Controller;
            if (controller == null || task == null) // design mode or wrong layout
            {
                return false;
            }

            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            if (!controller.RobotResources.HasLeftRobotArm)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }

            // Can be executed if robot arm is calibrated
            if (!IsRobotArmCalibrated)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }

            // Can be executed if robot arm is homed
            if (!IsRobotArmHomed)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                return false;
            }

            // Can be executed if a tool is defined
            if (!HasTool)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tool calibration applies the reference point conditions and two more. It needs a taught
        /// park station, checked right after editing rights. It also needs a nonzero reference
        /// point id on the first robot arm model, checked last.
        /// </summary>
        private bool CanExecuteCalibratePalTools()
        {
            var task = TaskList.ToList().FirstOrDefault(p => p.Name == CalibrateTools);
            TerminalController controller = Controller;
            if (controller == null || task == null) // design mode or wrong layout
            {
                return false;
            }

            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            // Can be executed only if parkstation is taught
            if (!ParkStationModel.IsTaught)
            {
                // An untaught park station reports MessageNotImplemented, the same text as missing
                // editing rights, so the two cases show the same message.
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            if (!controller.RobotResources.HasLeftRobotArm)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }

            // Can be executed if robot arm is calibrated
            if (!IsRobotArmCalibrated)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }

            // Can be executed if robot arm is homed
            if (!IsRobotArmHomed)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                return false;
            }

            // Can be executed if a tool is defined
            if (!HasTool)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation);
                return false;
            }

            // Can be executed only if the reference point of the robot arm is defined
            if (RobotArmModels.First().ReferencePointId == 0)
            {
                // A ReferencePointId of 0 counts as no reference point. Only the first robot arm
                // model is read, and First() needs at least one model to exist.
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Module setup only needs a controller, its task and editing rights. This check does not
        /// look at the robot arm, calibration or homing.
        /// </summary>
        private bool CanExecuteSetupPalModules()
        {
            var task = TaskList.ToList().FirstOrDefault(p => p.Name == SetupModules);
            if (Controller == null || task == null) // design mode or wrong layout
            {
                return false;
            }

            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Shared gate for module teaching, teaching checks and decapper calibration. It applies
        /// the tool calibration sequence without the park station check: editing rights, left arm,
        /// calibrated, homed, tool, nonzero reference point. A null name throws, while a name not
        /// present in TaskList returns false.
        /// </summary>
        private bool IsOperational(string taskName)
        {
            if (taskName == null) throw new ArgumentNullException("taskName");

            TerminalController controller = Controller;
            var task = TaskList.ToList().FirstOrDefault(p => p.Name == taskName);
            if (controller == null || task == null) // design mode or wrong layout
            {
                return false;
            }

            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            if (!controller.RobotResources.HasLeftRobotArm)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }

            // Can be executed if robot arm is calibrated
            if (!IsRobotArmCalibrated)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }

            // Can be executed if robot arm is homed
            if (!IsRobotArmHomed)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                return false;
            }

            // Can be executed if a tool is defined
            if (!HasTool)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation);
                return false;
            }

            // Can be executed only if the reference point of the robot arm is defined
            if (RobotArmModels.First().ReferencePointId == 0)
            {
                task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined);
                return false;
            }

            return true;
        }
    }


}
