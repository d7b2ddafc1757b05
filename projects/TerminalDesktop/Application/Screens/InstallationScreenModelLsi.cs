/*
 * Builds the installation screen's task list for a terminal with an LSI robot arm and decides when
 * each task may run. CreateTasks creates the setup steps in a fixed order. Each item's action
 * either opens a settings screen through the controller or starts a workflow, most of them on the
 * first robot arm model. Each item also carries two predicates as delegates. The CanExecute
 * methods find their own item in TaskList by name and, on the first failed precondition, attach a
 * GatherNotExecutableInfo message that explains the refusal. A nullable field caches whether the
 * syringe adapter task is shown; it is decided on the first read after an LSI arm is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// Members used here but not declared in this class, such as TaskList, Controller,
	/// RobotArmModels, the access-level flags and the robot state flags, come from the base class
	/// chain. This class supplies the LSI task set and its checks.
	/// </summary>
	public class InstallationScreenModelLsi : InstallationScreenModelBase
    {
        #region Private Members

        /// <summary>
        /// Tri-state cache: null means not decided yet, and true or false is the decision. Only the
        /// getter below assigns it, and only while it is null, so the first decision holds for the
        /// lifetime of this screen model.
        /// </summary>
        private bool? isSetupSyringeAdapterVisible = null;

        #endregion
        
        #region Constructors

        public InstallationScreenModelLsi()
        {}

        #endregion

        #region Private Properties

        /// <summary>
        /// True only when the cached value was set to true. Without a RobotArmLsiModel the cache is
        /// left as it is.
        /// </summary>
        private bool IsSetupSyringeAdapterVisible
        {
            get
            {
                // Picks the first robot arm model whose runtime type is RobotArmLsiModel. The as
                // cast yields null when there is no such arm, which skips the whole decision
                // below.
                var lsiRobotArmModel = Controller.RobotArmModels.FirstOrDefault(model => model is RobotArmLsiModel)
                                                   as RobotArmLsiModel;

                // This could be called at the moment the terminal is booted. At that moment the adapter control has two children (since the syringe is
                // directly attached). But here we want the menu items depending on the value determined by fetching the robot arm's state once the boot
                // process has finished (as unable to determine sth. during booting due to the two attached children).
                if (lsiRobotArmModel != null)
                {
                    // The adapter already has a child on the first check, so the decision is
                    // false. Example: a first read with one child sets false. A later read with
                    // zero children still returns false, because HasValue is now true.
                    if (lsiRobotArmModel.AdapterControl.Children.Any() && !isSetupSyringeAdapterVisible.HasValue)
                    {
                        isSetupSyringeAdapterVisible = false;
                    }
                    else if (!lsiRobotArmModel.AdapterControl.Children.Any() && !isSetupSyringeAdapterVisible.HasValue)
                    {
                        // The adapter is empty on the first check, so the decision is true, and
                        // like the false case it is not revisited.
                        isSetupSyringeAdapterVisible = true;
                    }
                }

                // A still-undecided cache (no LSI arm found yet) reads as false, so the task stays
                // hidden until a decision exists.
                return isSetupSyringeAdapterVisible.HasValue && isSetupSyringeAdapterVisible.Value;
            }            
        }

        #endregion

        #region Overrides of InstallationScreenModelBase

        /// <summary>
        /// Builds a new list on each call, and the order of the Add calls is the order of the
        /// tasks. Every action lambda captures the local controller, so a task started later uses
        /// the controller that was current when the list was built.
        /// </summary>
        protected override IEnumerable<TaskItem> CreateTasks()
        {
            // It's possible that the controller is not initialized at the moment the installation screen is activated
            // after booting (compare TERMINAL-1631).
            var controller = Controller;
            if (controller == null)
            {
                // With no controller, this returns an empty list instead of items whose actions
                // would dereference null.
                return new List<TaskItem>();
            }

            // Read once here and captured by the homing strategy item's availability predicate.
            var settings = TerminalSettings.Instance;

            var installationScreenTasks = new List<TaskItem>();

            // The screen-opening items share one shape. Each passes a name constant, a localized
            // title and an action that creates a new view and model pair and hands both to
            // ActivateNextScreen. It then passes null, an always-true predicate and a predicate
            // that requires edit rights and an access level above user.
            var setRegionalSettingsTaskItem = new TaskItem(SetRegionalSettings,
                                                           TerminalResources.Task_SetRegionalSettings,
                                                           () =>
                                                           {
                                                               var setRegionalSettingsScreenView = new SetRegionalSettingsScreenView();
                                                               var setRegionalSettingsScreenModel = new SetRegionalSettingsScreenModel();
                                                               controller.ActivateNextScreen(setRegionalSettingsScreenView, setRegionalSettingsScreenModel);
                                                           },
                                                           null,
                                                           () => true,
                                                           () => CanBeEdited && IsAcceessLevelAboveUser
                                                           );
            installationScreenTasks.Add(setRegionalSettingsTaskItem);

            var setDateTimeTaskItem = new TaskItem(SetDateTime, TerminalResources.Task_SetDateTime, () =>
                        {
                            var setCurrentDateScreenViewView = new SetDateTimeScreenView();
                            var setCurrentDateScreenModelView = new SetDateTimeScreenModel();
                            controller.ActivateNextScreen(setCurrentDateScreenViewView, setCurrentDateScreenModelView);
                        }, null,
                                                               () => true,
                                                               () => CanBeEdited && IsAcceessLevelAboveUser
                );
            installationScreenTasks.Add(setDateTimeTaskItem);

            var setMachineNameTaskItem = new TaskItem(SetMachineName, TerminalResources.Task_SetMachineName, () =>
                        {
                            var setMachineNameScreenView = new SetMachineNameScreenView();
                            var setMachineNameScreenModel = new SetMachineNameScreenModel();
                            controller.ActivateNextScreen(setMachineNameScreenView, setMachineNameScreenModel);
                        }, null,
                                                         () => true,
                                                         () => CanBeEdited && IsAcceessLevelAboveUser
                );
            installationScreenTasks.Add(setMachineNameTaskItem);

            var setupNetworkTaskItem = new TaskItem(Setup_Network, TerminalResources.Task_SetupNetwork, () =>
                        {
                            var setupNetworkScreenView = new SetupNetworkScreenView();
                            var setupNetworkScreenModel = new SetupNetworkScreenModel();
                            controller.ActivateNextScreen(setupNetworkScreenView, setupNetworkScreenModel);
                        }, null,
                                                        () => true,
                                                        () => CanBeEdited && AppEnvironment.IsWindowsCE && IsAcceessLevelAboveUser
                );
            installationScreenTasks.Add(setupNetworkTaskItem);

            // ConditionalTaskItem takes one more predicate that receives a task name and asks
            // TerminalSettings.IsTaskAvailable, so the settings also decide whether homing
            // strategy is offered.
            var setHomingStrategyTaskItem = new ConditionalTaskItem(SetHomingStrategy, TerminalResources.Task_SetHomingStrategy, () =>
                                                                     {
                                                                         var setHomingStrategyScreenView = new SetHomingStrategyScreenView();
                                                                         var setHomingStrategyScreenModel = new SetHomingStrategyScreenModel();
                                                                         controller.ActivateNextScreen(setHomingStrategyScreenView, setHomingStrategyScreenModel);
                                                                     }, null,
                                                         () => true,
                                                         () => CanBeEdited && IsAcceessLevelAboveUser && RobotArmModels.Any(),
                                                         (taskName) => settings.IsTaskAvailable(taskName)
                );
            installationScreenTasks.Add(setHomingStrategyTaskItem);

            // The passive module item comes from a helper that this class does not declare. It
            // sits between homing strategy and drive calibration in the list.
            var setupPassiveModuleTaskItem = CreateSetupPassiveModuleTaskItem();
            installationScreenTasks.Add(setupPassiveModuleTaskItem);

            var calibrateDrivesTaskItem = new TaskItem(CalibrateDrives, TerminalResources.Task_CalibrateDrives, () =>
                                                            {
                                                                // The workflow items build their workflow only when
                                                                // the action runs. Most of them pass
                                                                // RobotArmModels.First(), which throws if that
                                                                // sequence is empty.
                                                                var calibrateDrivesWorkflow = new CalibrateDrivesWorkflow(controller, RobotArmModels.First(), ParkStationModel);
                                                                controller.StartWorkflow(calibrateDrivesWorkflow);
                                                            }, null,
                                                       () => true,
                                                       () => CanExecuteCalibrateDrives()
                );
            installationScreenTasks.Add(calibrateDrivesTaskItem);

            var setSyringeAdapterTaskItem = new TaskItem(SetSyringeAdapter, TerminalResources.Task_SetSyringeAdapter, () =>
                {
                    var setAdapterWorkflow = new SetSyringeAdapterWorkflow(controller) { RobotArmModel = RobotArmModels.First() };
                    controller.StartWorkflow(setAdapterWorkflow);
                }, null,
                () => (IsSetupSyringeAdapterVisible && IsAcceessLevelAboveUser || IsAcceessLevelServiceTechnician),
                () => CanBeEdited && IsAcceessLevelAboveUser);
            installationScreenTasks.Add(setSyringeAdapterTaskItem);

            var teachExchangePositionTaskItem = new TaskItem(TeachExchangePosition, TerminalResources.Task_TeachExchangePosition, () =>
            {
                var teachEjectPositionWorkflow = new TeachEjectPositionWorkflow(controller) { RobotArmModel = RobotArmModels.First() };
                controller.StartWorkflow(teachEjectPositionWorkflow);
            }, null,
            () => true,
            () => CanExecuteTeachExchangePosition()
            );
            installationScreenTasks.Add(teachExchangePositionTaskItem);

            var setupModulesTaskItem = new TaskItem(SetupModules, TerminalResources.Task_SetupModules, () =>
                                                         {
                                                             // The modules are looked up again at start time, so
                                                             // the workflow receives the modules present when the
                                                             // user starts it, not those present when the list
                                                             // was built.
                                                             var taxPalSampleModules = GetModules(ModulesToBeConfiguredPredicate);
                                                             var localSetupPalModuleWorkflow = new SetupModulesWorkflow(controller, taxPalSampleModules);
                                                             controller.StartWorkflow(localSetupPalModuleWorkflow);
                                                         }, null,
                                                       () => GetModules(ModulesToBeConfiguredPredicate).Any(),
                                                       () => CanExecuteSetupPalModules()
                );
            installationScreenTasks.Add(setupModulesTaskItem);

            var teachModulesTaskItem = new TaskItem(TeachModules, TerminalResources.Task_TeachModules, () =>
                {
                    // Teach modules and check teaching both take GetTeachablePalModules() as it
                    // stands when the action runs.
                    var localTeachloopModuleWorkflow = new TeachModulesWorkflow(controller, GetTeachablePalModules()) { RobotArmModel = RobotArmModels.First() };
                    controller.StartWorkflow(localTeachloopModuleWorkflow);
                }, null,
                () => true,
                () => CanExecuteTeachModules()
                );
            installationScreenTasks.Add(teachModulesTaskItem);

            var checkTeachingModulesTaskItem = new TaskItem(CheckTeaching,
                                                            TerminalResources.Task_CheckTeachingModules,
                                                            () =>
                                                                {
                                                                    var checkModulesWorkflow = new CheckModulesWorkflow(
                                                                        controller,
                                                                        GetTeachablePalModules())
                                                                                               {
                                                                                                   RobotArmModel =
                                                                                                       RobotArmModels
                                                                                                       .First()
                                                                                               };
                                                                    controller.StartWorkflow(checkModulesWorkflow);
                                                                }, null,
                                                            () => true,
                                                            CanExecuteCheckTeaching);
            installationScreenTasks.Add(checkTeachingModulesTaskItem);

            // Changing the syringe needs calibrated drives but, unlike teaching, neither homing
            // nor a tool (see CanExecuteChangeSyringe).
            var changeSyringeTaskItem = new TaskItem(ChangeSyringe, TerminalResources.Task_ChangeSyringe, () =>
                 {
                     var changeSyringeWorkflow = new ChangeSyringeWorkflow(controller)
                                                     {
                                                         RobotArmModel = RobotArmModels.First()
                                                     };
                     controller.StartWorkflow(changeSyringeWorkflow);
                 }, null, 
                 () => true, 
                 CanExecuteChangeSyringe
                );
            installationScreenTasks.Add(changeSyringeTaskItem);

            // decappers are optional
            var hasDeviceThatNeedsCalibration = GetModules(DeCapperModulesPredicate).Any();
            // The decapper item exists only if decapper modules are present while this list is
            // built. If decappers appear later, this list has no such item.
            if (hasDeviceThatNeedsCalibration)
            {
                var calibrateDecappersTaskItem = new TaskItem(CalibrateDecappers, TerminalResources.Task_CalibrateDeCappers,
                                                         () =>
                                                             {
                                                                 // Reads the decapper modules again at start time
                                                                 // rather than reusing the result of the check above.
                                                                 var decapperModules = GetModules(DeCapperModulesPredicate);
                                                                 var calibrateDecapperWorkflow = new CalibrateDeCapperWorkflow(controller, decapperModules)
                                                                                                     {
                                                                                                         RobotArmModel = RobotArmModels.First()
                                                                                                     };
                                                                 controller.StartWorkflow(calibrateDecapperWorkflow);
                                                             }, null,
                                                         () => true,
                                                         () => CanCalibrateDeCappers()
                    );
                installationScreenTasks.Add(calibrateDecappersTaskItem);
            }

            var createConfigBackupTaskItem = new TaskItem(CreateBackupFile, TerminalResources.Task_CreateConfigBackup, () =>
                {
                    var makeBackupScreenView = new MakeUserBackupScreenView();
                    // The backup model gets the after-installation comment text as its constructor
                    // argument.
                    var makeBackupScreenModel = new MakeUserBackupScreenModel(TerminalResources.MakeUserBackupCommentAfterInstallation);
                    controller.ActivateNextScreen(makeBackupScreenView, makeBackupScreenModel);
                }, null,
                () => true,
                () => CanBeEdited && IsAcceessLevelAboveUser
                );
            installationScreenTasks.Add(createConfigBackupTaskItem);

            // The list holds 14 items without decapper modules and 15 with them.
            return installationScreenTasks;
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Only forwards to the base handler, so activation does no LSI-specific work.
            base.HandleScreenActivated(sender, e);
        }
        #endregion

        #region Command Executability / Allowance

        /// <summary>
        /// All the check methods share one pattern. Each finds its item in a copy of TaskList by
        /// name. Without a controller, or while no item with that name is in TaskList, it returns
        /// false without a reason. It then runs its checks in a fixed order; the first failing one
        /// stores a message factory in GatherNotExecutableInfo and returns false. Drive calibration
        /// needs only edit rights, an access level above user and a left robot arm.
        /// </summary>
        private bool CanExecuteCalibrateDrives()
        {
            var taskItem = TaskList.ToList().FirstOrDefault(p => p.Name == CalibrateDrives);
            var controller = Controller;
            if (controller == null || taskItem == null)
            {
                return false;
            }

            if (!this.CanBeEdited || !this.IsAcceessLevelAboveUser)
            {
                // Every check method here reports missing edit rights or access level with the
                // MessageNotImplemented text.
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            // The arm check asks RobotResources.HasLeftRobotArm, not RobotArmModels.
            if (!controller.RobotResources.HasLeftRobotArm)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds one step to the drive calibration checks: the arm must also be calibrated.
        /// </summary>
        private bool CanExecuteTeachExchangePosition()
        {
            TaskItem taskItem = TaskList.ToList().FirstOrDefault(p => p.Name == TeachExchangePosition);
            var controller = Controller;
            if (controller == null || taskItem == null)
            {
                return false;
            }

            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            if (!controller.RobotResources.HasLeftRobotArm)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }

            // The order fixes the reported reason. With an arm present but uncalibrated drives,
            // the user sees MessageDrivesNotCalibrated.
            if (!IsRobotArmCalibrated)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Setting up modules needs no robot arm at all, only a controller, the item, edit rights
        /// and the access level.
        /// </summary>
        private bool CanExecuteSetupPalModules()
        {
            TaskItem taskItem = TaskList.ToList().FirstOrDefault(p => p.Name == SetupModules);
            // Reads Controller directly instead of copying it, because nothing after this check
            // uses it.
            if (Controller == null || taskItem == null)
            {
                return false;
            }

            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the full check chain: edit rights and access, left arm, calibrated, homed, tool.
        /// Example: with the arm present and calibrated but not homed, it stops at
        /// MessageDrivesNotHomed and never consults HasTool.
        /// </summary>
        private bool CanExecuteTeachModules()
        {
            TaskItem taskItem = TaskList.ToList().FirstOrDefault(p => p.Name == TeachModules);
            var controller = Controller;
            if (controller == null || taskItem == null)
            {
                return false;
            }

            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            if (!controller.RobotResources.HasLeftRobotArm)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }

            if (!IsRobotArmCalibrated)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }

            if (!IsRobotArmHomed)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                return false;
            }

            // The tool is the last gate, so a missing tool is reported only after every robot
            // state check has passed.
            if (!HasTool)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the same five checks in the same order as CanExecuteTeachModules, so both tasks
        /// become executable under identical conditions.
        /// </summary>
        private bool CanExecuteCheckTeaching()
        {
            TaskItem taskItem = TaskList.ToList().FirstOrDefault(p => p.Name == CheckTeaching);
            var controller = Controller;
            if (controller == null || taskItem == null)
            {
                return false;
            }

            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            if (!controller.RobotResources.HasLeftRobotArm)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }

            if (!IsRobotArmCalibrated)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }

            if (!IsRobotArmHomed)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                return false;
            }

            if (!HasTool)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stops after the calibration check, so homing and a tool are not required here.
        /// </summary>
        private bool CanExecuteChangeSyringe()
        {
            TaskItem taskItem = TaskList.ToList().FirstOrDefault(p => p.Name == ChangeSyringe);
            var controller = Controller;
            if (controller == null || taskItem == null)
            {
                return false;
            }

            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            if (!controller.RobotResources.HasLeftRobotArm)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }

            if (!IsRobotArmCalibrated)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the same five checks as teaching. The item is in TaskList only when decapper
        /// modules existed at list creation; otherwise the lookup fails and this returns false.
        /// </summary>
        private bool CanCalibrateDeCappers()
        {
            TaskItem taskItem = TaskList.ToList().FirstOrDefault(p => p.Name == CalibrateDecappers);
            var controller = Controller;
            if (controller == null || taskItem == null)
            {
                return false;
            }

            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }

            if (!controller.RobotResources.HasLeftRobotArm)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }

            if (!IsRobotArmCalibrated)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }

            if (!IsRobotArmHomed)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
                return false;
            }

            if (!HasTool)
            {
                taskItem.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation);
                return false;
            }

            return true;
        }
        #endregion
    }
}
