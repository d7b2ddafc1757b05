/*
 * Builds the installation task list for a terminal with a DSI robot arm and answers, whenever the
 * list asks, whether each task may run and why not. CreateTasks gives every entry a launch action
 * that either opens a settings screen through the controller or starts a workflow bound to the
 * first robot arm model, plus visibility and can-execute predicates that are evaluated later
 * rather than at build time. The can-execute methods find their own item by name in TaskList and
 * walk a fixed chain of checks, storing a deferred reason on that item at the first failure. The
 * syringe adapter entry's visibility comes from a nullable flag that latches on its first read
 * against the DSI arm's adapter children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class InstallationScreenModelDsi : InstallationScreenModelBase
    {
        #region Private Fields
        /// <summary>
        /// Null means no decision has been made yet. The property below sets it at most once and
        /// nothing in this class resets it, so the first stored value holds for the life of this
        /// model.
        /// </summary>
        bool? isSetupSyringeAdapterVisible;
        #endregion

        #region Constructors
        /// <summary>
        /// Nothing to prepare here, because the adapter visibility cache starts unset and is filled
        /// on demand by IsSetupSyringeAdapterVisible.
        /// </summary>
        public InstallationScreenModelDsi()
        {
        }
        #endregion

        #region Methods
        #region Task List creation etc.

        /// <summary>
        /// Within this class it is read only by the syringe adapter item's visibility predicate.
        /// Because it is the left operand of that predicate's &amp;&amp;, it is evaluated every
        /// time the predicate runs, so the latch happens on the first evaluation made while a DSI
        /// arm model is present.
        /// </summary>
        private bool IsSetupSyringeAdapterVisible
        {
            get
            {
                // The first DSI arm model decides the answer. Its adapter children are read only
                // while the cached value is still unset.
                var robotArm = Controller.RobotArmModels.FirstOrDefault(model => model is RobotArmDsiModel) as RobotArmDsiModel;
                // When no DSI arm model exists, the cache is left unset and the property returns
                // false. A later read, made after such a model appears, can still latch a value
                // then.
                if (robotArm != null )
                {
                    // The visibility is latched on the first read: true if the arm has no adapter
                    // children at that moment, false otherwise. Adapter children added or removed
                    // later do not change it for the life of this model.
                    if (robotArm.AdapterControl.Children.Any() && !isSetupSyringeAdapterVisible.HasValue)
                    {
                        isSetupSyringeAdapterVisible = false;
                    }
                    else if (!robotArm.AdapterControl.Children.Any() && !isSetupSyringeAdapterVisible.HasValue)
                    {
                        // Example: the first read sees an arm with zero adapter children and
                        // stores true. After an adapter is added, Any() is true but HasValue is
                        // also true, so neither branch runs and true is still returned.
                        isSetupSyringeAdapterVisible = true;
                    }
                }
                // An unset cache counts as not visible, so this never returns true before a value
                // has been stored.
                return isSetupSyringeAdapterVisible.HasValue && isSetupSyringeAdapterVisible.Value;
            }
        }

        /// <summary>
        /// Builds the installation task list in display order. Each item carries a visibility
        /// predicate and a can-execute predicate, and the can-execute predicates are re-evaluated
        /// against the current state rather than the state at creation.
        /// </summary>
        protected override IEnumerable<TaskListScreenModel.TaskItem> CreateTasks()
		{
            // Copied into a local so every lambda below captures this one instance. The launch
            // actions use it even if the Controller property changes later, whereas the
            // can-execute methods read Controller again on each call.
            var controller = Controller;
            // With no controller there is nothing to start screens or workflows on, so the list
            // stays empty and no predicates are wired up.
            if (controller == null)
            {
                // An empty list rather than null, so whoever enumerates the result needs no null
                // check.
                return new List<TaskListScreenModel.TaskItem>();
            }
            // Captured once here. The homing task's availability filter reads this same settings
            // instance whenever it is evaluated.
            var settings = TerminalSettings.Instance;

		    // Items are added in on-screen order. The can-execute methods find items by name, not
		    // by position, so moving an entry here does not break its check.
		    var tasks = new List<TaskListScreenModel.TaskItem>();

            // The regional settings, date and time, machine name and backup items share the same
            // pattern: always visible, executable with edit rights and access above user level,
            // and launched by handing a new screen view and model pair to the controller.
            var setRegionalSettingsTaskItem = new TaskListScreenModel.TaskItem(SetRegionalSettings,
                                                                    TerminalResources.Task_SetRegionalSettings,
                                                                    () =>
                                                                        controller.ActivateNextScreen(new SetRegionalSettingsScreenView(), new SetRegionalSettingsScreenModel()),
                                                                    null, () => true,
                                                                    () => CanBeEdited && IsAcceessLevelAboveUser);
            tasks.Add(setRegionalSettingsTaskItem);

            var setDateTimeTaskItem = new TaskListScreenModel.TaskItem(SetDateTime,
                                                                       TerminalResources.Task_SetDateTime,
                                                                       () =>
                                                                           controller.ActivateNextScreen(
                                                                               new SetDateTimeScreenView(),
                                                                               new SetDateTimeScreenModel()),
                                                                       null, () => true,
                                                                       () => CanBeEdited && IsAcceessLevelAboveUser);
            tasks.Add(setDateTimeTaskItem);

            var setMachineNameTaskItem = new TaskListScreenModel.TaskItem(SetMachineName,
                                                                          TerminalResources.Task_SetMachineName,
                                                                          () =>
                                                                              controller.ActivateNextScreen(
                                                                                  new SetMachineNameScreenView(),
                                                                                  new SetMachineNameScreenModel()),
                                                                          null, () => true,
                                                                          () => CanBeEdited && IsAcceessLevelAboveUser);
            tasks.Add(setMachineNameTaskItem);

            // Network setup adds a platform condition to edit rights and access. Example: where
            // AppEnvironment.IsWindowsCE is false, the item stays visible because its visibility
            // predicate is always true, but it is never executable, whatever the user's access
            // level.
            var setupNetworkTaskItem = new TaskListScreenModel.TaskItem(Setup_Network,
                                                                            TerminalResources.Task_SetupNetwork,
                                                                            () =>
                                                                            controller.ActivateNextScreen(
                                                                                new SetupNetworkScreenView(),
                                                                                new SetupNetworkScreenModel()),
                                                                            null, () => true,
                                                                            () =>
                                                                            CanBeEdited &&
                                                                            AppEnvironment.IsWindowsCE &&
                                                                            IsAcceessLevelAboveUser);
            tasks.Add(setupNetworkTaskItem);

            // Unlike the plain items, this one also consults the terminal settings by task name. A
            // disabled entry there hides or blocks homing even when access and robot arms allow
            // it.
            var setHomingStrategyTaskItem = new TaskListScreenModel.ConditionalTaskItem(SetHomingStrategy,
                                                                                        TerminalResources.Task_SetHomingStrategy,
                                                                                        () =>
                                                                                        controller.ActivateNextScreen(
                                                                                            new SetHomingStrategyScreenView(),
                                                                                            new SetHomingStrategyScreenModel()),
                                                                                        null, () => true,
                                                                                        () =>
                                                                                        CanBeEdited && IsAcceessLevelAboveUser
                                                                                        && RobotArmModels.Any(),
                                                                                        taskName =>
                                                                                        settings.IsTaskAvailable(
                                                                                            taskName));
            tasks.Add(setHomingStrategyTaskItem);

            // Built by CreateSetupPassiveModuleTaskItem rather than inline, and placed between the
            // homing and drive calibration entries.
            var setupPassiveModulesTaskItem = CreateSetupPassiveModuleTaskItem();
            tasks.Add(setupPassiveModulesTaskItem);

            // The check is passed as a method group, so CanExecuteCalibrateDrives runs on every
            // availability query and records its failure reason on the item it finds under the
            // CalibrateDrives name.
            var calibrateDrivesTaskItem = new TaskListScreenModel.TaskItem(CalibrateDrives,
                                                                           TerminalResources.Task_CalibrateDrives,
                                                                           () =>
                                                                           {
                                                                               // The calibration runs on the first robot arm model
                                                                               // together with the park station model.
                                                                               var calibrateWf = new CalibrateDrivesWorkflow(controller,
                                                                                                                    RobotArmModels.First(),
                                                                                                                    ParkStationModel);
                                                                               controller.StartWorkflow(calibrateWf);
                                                                           }, null, () => true,
                                                                           CanExecuteCalibrateDrives);
            tasks.Add(calibrateDrivesTaskItem);

            // && binds tighter than ||, so the visibility reads as (adapter visible and above
            // user) or service technician. Example: a service technician sees the item even after
            // the latch has stored false. A user above user level who is not a service technician
            // sees it only if the arm had no adapter children at the first read.
            var setSyringeAdapterTaskItem = new TaskListScreenModel.TaskItem(SetSyringeAdapter,
                                                                 TerminalResources.Task_SetSyringeAdapter,
                                                                 () =>
                                                                 {
                                                                     // RobotArmModels.First() is evaluated when the task
                                                                     // is started, not when the list is built. It takes
                                                                     // whichever arm model is first at that moment and
                                                                     // needs at least one to exist. The same holds for
                                                                     // the other workflows below that set RobotArmModel.
                                                                     var setSyringeAdapterWorkflow = new SetSyringeAdapterWorkflow(controller)
                                                                         {
                                                                             RobotArmModel = RobotArmModels.First()
                                                                         };
                                                                     controller.StartWorkflow(setSyringeAdapterWorkflow);
                                                                 }, null, () => IsSetupSyringeAdapterVisible && IsAcceessLevelAboveUser || IsAcceessLevelServiceTechnician,
                                                                 () => CanBeEdited && IsAcceessLevelAboveUser);
            tasks.Add(setSyringeAdapterTaskItem);

            // Whether this can run is decided by CanExecuteTeachExchangePosition, which needs
            // calibrated drives but not homing or a tool.
            var teachExchangePositionTaskItem = new TaskListScreenModel.TaskItem(TeachExchangePosition,
                                                                     TerminalResources.Task_TeachExchangePosition,
                                                                     () =>
                                                                     {
                                                                         var ejectTeachWorkflow = new TeachEjectPositionWorkflow(controller)
                                                                         {
                                                                             RobotArmModel = RobotArmModels.First()
                                                                         };
                                                                         controller.StartWorkflow(ejectTeachWorkflow);
                                                                     }, null, () => true,
                                                                     CanExecuteTeachExchangePosition);
            tasks.Add(teachExchangePositionTaskItem);

            var setupModuleTaskItem = new TaskListScreenModel.TaskItem(SetupModules,
                                                                       TerminalResources.Task_SetupModules,
                                                                       () =>
                                                                       {
                                                                           // The module list is fetched again when the task
                                                                           // starts, so the workflow receives the modules that
                                                                           // need configuring at that moment, which may differ
                                                                           // from the set seen by the visibility predicate.
                                                                           var setupWf = new SetupModulesWorkflow(controller,
                                                                                                                                      GetModules(ModulesToBeConfiguredPredicate));
                                                                           controller.StartWorkflow(setupWf);
                                                                       }, null,
                                                                       () => GetModules(ModulesToBeConfiguredPredicate).Any(),
                                                                       CanExecuteSetupPalModules);
            tasks.Add(setupModuleTaskItem);

            var teachModuleTaskItem = new TaskListScreenModel.TaskItem(TeachModules,
                                                                   TerminalResources.Task_TeachModules,
                                                                   () =>
                                                                   {
                                                                       // GetTeachablePalModules() is called at start time.
                                                                       // The teach and check tasks therefore work on the
                                                                       // modules that are teachable when each one is
                                                                       // launched.
                                                                       var teachWf = new TeachModulesWorkflow(controller,
                                                                                                                  GetTeachablePalModules())
                                                                           {
                                                                               RobotArmModel = RobotArmModels.First()
                                                                           };
                                                                       controller.StartWorkflow(teachWf);
                                                                   }, null, () => true, CanExecuteTeachModules);
            tasks.Add(teachModuleTaskItem);

            var checkTeachingTaskItem = new TaskListScreenModel.TaskItem(CheckTeaching,
                                                           TerminalResources.Task_CheckTeachingModules,
                                                           () =>
                                                               {
                                                                   // Uses the same module source and arm selection as
                                                                   // the teach task, so both operate on the same set
                                                                   // when started under the same conditions.
                                                                   var checkModulesWorkflow = new CheckModulesWorkflow(controller, GetTeachablePalModules()) {RobotArmModel = RobotArmModels.First()};
                                                                   controller.StartWorkflow(checkModulesWorkflow);
                                                               }, null, () => true, CanExecuteCheckTeaching);
            tasks.Add(checkTeachingTaskItem);

            // Availability comes from CanExecuteChangeSyringe, which stops after the calibration
            // check and so can allow this task while the teach, check and decapper tasks are
            // blocked.
            var changeSyringeTaskItem = new TaskListScreenModel.TaskItem(ChangeSyringe,
                                        TerminalResources.Task_ChangeSyringe,
                                        () =>
                                            {
                                                var changeSyringeWf = new ChangeSyringeWorkflow(controller) { RobotArmModel = RobotArmModels.First() };
                                                controller.StartWorkflow(changeSyringeWf);
                                            }, null, () => true, CanExecuteChangeSyringe);
            tasks.Add(changeSyringeTaskItem);

            // The decapper item is added only if decapper modules exist when the list is built.
            // Modules that appear afterwards do not add it until the list is created again, and
            // without the item CanCalibrateDeCappers returns false.
            if (GetModules(DeCapperModulesPredicate).Any())
            {
            var deCapperTaskItem = new TaskListScreenModel.TaskItem(CalibrateDecappers,
                                    TerminalResources.Task_CalibrateDeCappers,
                                    () =>
                                    {
                                        // GetModules(DeCapperModulesPredicate) is called again
                                        // here, so the workflow gets the decapper modules present
                                        // when the task starts, not the set that caused the item
                                        // to be added.
                                        var calibrateDecapperWf = new CalibrateDeCapperWorkflow(controller,
                                                                                                GetModules(
                                                                                                    DeCapperModulesPredicate))
                                                                      { RobotArmModel = RobotArmModels.First() };
                                        controller.StartWorkflow(calibrateDecapperWf);
                                    }, null, () => true, CanCalibrateDeCappers);
            tasks.Add(deCapperTaskItem); 
            }

            // The backup screen model is constructed with the
            // MakeUserBackupCommentAfterInstallation resource text as its argument, which sets
            // this entry apart from the other screen-opening items.
            var createBackupTaskItem = new TaskListScreenModel.TaskItem(CreateBackupFile,
                                                                  TerminalResources.Task_CreateConfigBackup,
                                                                  () =>
                                                                      controller.ActivateNextScreen(
                                                                          new MakeUserBackupScreenView(),
                                                                          new MakeUserBackupScreenModel(
                                                                              TerminalResources.
                                                                                  MakeUserBackupCommentAfterInstallation)), null,
                                                                  () => true,
                                                                  () => CanBeEdited && IsAcceessLevelAboveUser);
            tasks.Add(createBackupTaskItem);

			// Holds 14 items, or 15 when the decapper entry was added.
			return tasks;
		}

        /// <summary>
        /// Only defers to the base handler; kept as an override point for this screen.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            base.HandleScreenActivated(sender, e);
        }

        /// <summary>
        /// Can-execute check for drive calibration. It needs edit rights, access above user level
        /// and a left robot arm. Calibration itself is not required, since this task is what
        /// establishes it.
        /// </summary>
        bool CanExecuteCalibrateDrives()
        {
            // The item is looked up by name in the current task list. If it is not there, the
            // method returns false without setting a reason.
            var item = TaskList.ToList().FirstOrDefault(p => p.Name == CalibrateDrives);

            var controller = Controller;
            if (controller == null || item == null)
            {
                return false;
            }
            // Checks run in a fixed order and the first failing one sets the reason shown to the
            // operator. Reordering them changes which message appears when several conditions
            // fail.
            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                // The reason is stored as a delegate, so the message is formatted only when the
                // terminal asks why the task cannot run.
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                // Example: a user with edit rights but only user-level access fails here. The
                // access reason is stored even if there is also no left arm, because the arm check
                // is never reached.
                return false;
            }
            // Arm presence comes from the controller's robot resources, not from RobotArmModels,
            // which is what the launch action passes to the workflow.
            if (!controller.RobotResources.HasLeftRobotArm)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }
            // A reason stored by an earlier failing call is not cleared on success. It stays on
            // the item until a later failure overwrites it. The same holds for every can-execute
            // method in this class.
            return true;
        }

        /// <summary>
        /// Teaching the exchange position additionally needs calibrated drives. Homing and a tool
        /// are not checked here.
        /// </summary>
        bool CanExecuteTeachExchangePosition()
        {
            // Same snapshot lookup as the other checks. A missing item or controller gives false
            // without touching any reason.
            var item = TaskList.ToList().FirstOrDefault(p => p.Name == TeachExchangePosition);

            var controller = Controller;
            if (controller == null || item == null)
            {
                return false;
            }
            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }
            if (!controller.RobotResources.HasLeftRobotArm)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }
            // Reached only with edit rights, sufficient access and a left arm present, so the
            // not-calibrated message is shown only when that is the first missing precondition.
            if (!IsRobotArmCalibrated)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }

            // Example: edit rights, sufficient access, a left arm and calibrated drives, but no
            // homing and no tool. This returns true, whereas CanExecuteTeachModules would stop at
            // its homed check.
            return true;
        }

        /// <summary>
        /// Module setup needs only edit rights and access above user level. It does not depend on
        /// the robot arm's state.
        /// </summary>
        bool CanExecuteSetupPalModules()
        {
            // Unlike the other checks, this one reads Controller directly instead of through a
            // local copy. It never consults robot resources, so modules can be set up on a
            // terminal that reports no left arm.
            var item = TaskList.ToList().FirstOrDefault(p => p.Name == SetupModules);

            if (Controller == null || item == null)
            {
                return false;
            }
            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }
            // Reached with only the access condition met, so nothing about calibration, homing or
            // tools affects this task.
            return true;
        }

        /// <summary>
        /// Teaching modules needs, in this order: edit rights and access, a left arm, calibrated
        /// drives, homed drives and a mounted tool. The first unmet condition determines the
        /// message.
        /// </summary>
        bool CanExecuteTeachModules()
        {
            // The lookup and the null guard match the other checks. A list without a TeachModules
            // item yields false and no stored reason.
            var item = TaskList.ToList().FirstOrDefault(p => p.Name == TeachModules);

            var controller = Controller;
            if (controller == null || item == null)
            {
                return false;
            }
            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }
            if (!controller.RobotResources.HasLeftRobotArm)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }
            if (!IsRobotArmCalibrated)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }
            // Example: drives calibrated but not homed, with a tool mounted. The check stops here
            // with the not-homed message, and HasTool is never read.
            if (!IsRobotArmHomed)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageDrivesNotHomed);
                return false;
            }
            // Tool presence is checked last, so a missing tool is reported only once the arm is
            // calibrated and homed.
            if (!HasTool)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageNoToolForInstallation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same precondition chain as teaching modules, because checking the teaching moves the arm
        /// to the same taught positions.
        /// </summary>
        bool CanExecuteCheckTeaching()
        {
            // The chain and the messages match CanExecuteTeachModules step for step. Keep the two
            // identical if the teach and check tasks should become available under the same
            // conditions.
            var item = TaskList.ToList().FirstOrDefault(p => p.Name == CheckTeaching);

            var controller = Controller;
            if (controller == null || item == null)
            {
                return false;
            }
            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }
            if (!controller.RobotResources.HasLeftRobotArm)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }
            if (!IsRobotArmCalibrated)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }
            if (!IsRobotArmHomed)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageDrivesNotHomed);
                return false;
            }
            // Same final tool check as the teach chain, so with everything else satisfied a
            // missing tool is the only reason reported.
            if (!HasTool)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageNoToolForInstallation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Changing the syringe needs a left arm with calibrated drives. Homing and a tool are not
        /// required here.
        /// </summary>
        bool CanExecuteChangeSyringe()
        {
            // Shares the first three steps of the teach chain and ends after calibration.
            var item = TaskList.ToList().FirstOrDefault(p => p.Name == ChangeSyringe);

            var controller = Controller;
            if (controller == null || item == null)
            {
                return false;
            }
            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }
            if (!controller.RobotResources.HasLeftRobotArm)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }
            if (!IsRobotArmCalibrated)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }

            // Example: calibrated, not homed, no tool. This returns true, while the teach, check
            // and decapper tasks are all blocked with the not-homed message.
            return true;
        }

        /// <summary>
        /// Decapper calibration uses the full chain: access, a left arm, calibrated drives, homed
        /// drives and a tool. The item exists only when decapper modules were present at list
        /// creation.
        /// </summary>
        bool CanCalibrateDeCappers()
        {
            // When decapper modules were absent at list creation, this lookup finds nothing, so
            // the method returns false and stores no reason on any item.
            var item = TaskList.ToList().FirstOrDefault(p => p.Name == CalibrateDecappers);

            var controller = Controller;
            if (controller == null || item == null)
            {
                return false;
            }
            // From here on, the chain and its message order are identical to
            // CanExecuteTeachModules.
            if (!CanBeEdited || !IsAcceessLevelAboveUser)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
                return false;
            }
            if (!controller.RobotResources.HasLeftRobotArm)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageNoRobotArmForInstallation);
                return false;
            }
            if (!IsRobotArmCalibrated)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageDrivesNotCalibrated);
                return false;
            }
            if (!IsRobotArmHomed)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageDrivesNotHomed);
                return false;
            }
            if (!HasTool)
            {
                item.GatherNotExecutableInfo =
                    () =>
                    ModelTranslations.FormatMessage(
                        MessagesKeys.MessageNoToolForInstallation);
                return false;
            }
            // True only with edit rights, access above user level, a left arm, and drives that are
            // calibrated and homed with a tool mounted.
            return true;
        }
        #endregion

        #endregion
    }
}
