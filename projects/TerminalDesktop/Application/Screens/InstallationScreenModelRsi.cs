/*
 * Builds the ordered installation task list for the RSI variant and decides, for each task,
 * whether it may run and why not. CreateTasks reads the controller and settings once, then adds
 * items that either open a settings screen or start a robot workflow. The decapper calibration
 * item is added only when matching modules exist at the time the list is built. Most items' last
 * predicate calls one of the private checks below. Each check finds its item again by name in
 * TaskList, tests prerequisites in a fixed order and, on the first failure, stores a message
 * producer in GatherNotExecutableInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using NLog;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  /// <summary>
  /// This class provides the propertys for installation using the RSI software kit.
  /// </summary>
  public class InstallationScreenModelRsi : InstallationScreenModelBase
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InstallationScreenModelRsi" /> class.
    /// </summary>
    public InstallationScreenModelRsi()
    {
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Creates the list of tasks depending of capability profile.
    /// </summary>
    /// <returns>List of task items. This list is used to fill the tasklist.</returns>
    protected override IEnumerable<TaskListScreenModel.TaskItem> CreateTasks()
    {
      // Controller is read once, and every lambda below uses this captured reference, so a later
      // change of this.Controller does not reach items already built. When it is null, the list
      // comes back empty and no task is shown.
      TerminalController controller = this.Controller;
      if (controller == null)
      {
        return new List<TaskListScreenModel.TaskItem>();
      }

      // The settings instance is captured here only for the availability callback of the
      // SetHomingStrategy item.
      TerminalSettings settings = TerminalSettings.Instance;

      // Items appear in the order of the Add calls, which follows the installation sequence from
      // regional settings to backup.
      var tasks = new List<TaskListScreenModel.TaskItem>();

      // add tasklist item SetRegionalSettings
      var item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.SetRegionalSettings,
          Resources.TerminalResources.Task_SetRegionalSettings,
          () => controller.ActivateNextScreen(new SetRegionalSettingsScreenView(), new SetRegionalSettingsScreenModel()),
          null, () => true, () => this.CanBeEdited && this.IsAcceessLevelAboveUser);

      // The first screen-only tasks share the same last predicate: editable and an access level
      // above user. They have no robot prerequisites.
      tasks.Add(item);

      // add tasklist item SetDateTime
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.SetDateTime,
          Resources.TerminalResources.Task_SetDateTime,
          () => controller.ActivateNextScreen(new SetDateTimeScreenView(), new SetDateTimeScreenModel()),
          null, () => true, () => this.CanBeEdited && this.IsAcceessLevelAboveUser);

      tasks.Add(item);

      // add tasklist item SetMachineName
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.SetMachineName,
          Resources.TerminalResources.Task_SetMachineName,
          () => controller.ActivateNextScreen(new SetMachineNameScreenView(), new SetMachineNameScreenModel()),
          null, () => true, () => this.CanBeEdited && this.IsAcceessLevelAboveUser);

      tasks.Add(item);

      // add tasklist item SetupNetwork
      // has only to be done on windows mobile os (no admin access on windows explorer on development machine)
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.Setup_Network,
          Resources.TerminalResources.Task_SetupNetwork,
          () => controller.ActivateNextScreen(new SetupNetworkScreenView(), new SetupNetworkScreenModel()),
          null, () => true, () => this.CanBeEdited && AppEnvironment.IsWindowsCE && this.IsAcceessLevelAboveUser);

      // The network item also needs AppEnvironment.IsWindowsCE, so on any other platform its last
      // predicate is always false.
      tasks.Add(item);

      // add tasklist item SetHomingStrategy
      item = new TaskListScreenModel.ConditionalTaskItem(
          InstallationScreenModelBase.SetHomingStrategy,
          Resources.TerminalResources.Task_SetHomingStrategy,
          () => controller.ActivateNextScreen(new SetHomingStrategyScreenView(), new SetHomingStrategyScreenModel()),
          null, () => true, () => this.CanBeEdited && this.IsAcceessLevelAboveUser && this.RobotArmModels.Any(),
          taskName => settings.IsTaskAvailable(taskName));

      // ConditionalTaskItem takes an extra callback that asks TerminalSettings whether the named
      // task is available. Its last predicate also requires at least one robot arm model.
      tasks.Add(item);

      // add tasklist item for teaching passive vaccum modules
      item = this.CreateSetupPassiveModuleTaskItem();

      // The passive module item is built by the base class and is placed between homing strategy
      // and drive calibration.
      tasks.Add(item);

      // add tasklist item CalibrateDrives
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.CalibrateDrives,
          Resources.TerminalResources.Task_CalibrateDrives,
          () =>
          {
            // First() throws on an empty sequence, so this action relies on RobotArmModels having
            // an entry. The guard below checks HasLeftRobotArm on the controller's resources, not
            // the model list itself.
            var workflow = new CalibrateDrivesWorkflow(controller, this.RobotArmModels.First(), this.ParkStationModel);
            controller.StartWorkflow(workflow);
          },
          null, () => true, () => this.CanExecuteCalibrateDrives());

      // Drive calibration comes first among the robot tasks because every later check requires
      // IsRobotArmCalibrated, which CanExecuteCalibrateDrives does not test.
      tasks.Add(item);

      // add tasklist item TeachExchangePosition
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.TeachExchangePosition,
          Resources.TerminalResources.Task_TeachExchangePosition,
          () =>
          {
            // The robot arm is set through the initializer rather than the constructor, then the
            // workflow is handed to the controller to run.
            var workflow = new TeachEjectPositionWorkflow(controller)
            {
              RobotArmModel = this.RobotArmModels.First()
            };
            controller.StartWorkflow(workflow);
          },
          null, () => true, () => this.CanExecuteTask(InstallationScreenModelBase.TeachExchangePosition));

      // TeachExchangePosition and ChangeToolManually share CanExecuteTask, which only adds the
      // calibrated-drives condition to the basic checks.
      tasks.Add(item);

      // add tasklist item ChangeToolManually
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.ChangeToolManually,
          Resources.TerminalResources.Task_ChangeTool,
          () =>
          {
            var workflow = new ChangeToolManuallyWorkflow(controller)
            {
              RobotArmModel = this.RobotArmModels.First()
            };
            controller.StartWorkflow(workflow);
          },
          null, () => IsAcceessLevelAboveUser || this.IsAcceessLevelServiceTechnician, 
          () => this.CanExecuteTask(InstallationScreenModelBase.ChangeToolManually));

      // This is the only item whose fifth argument depends on access level: it is true for users
      // above the user level or for service technicians. The others pass a constant or a module
      // test.
      tasks.Add(item);

      // add tasklist item SetReferencePosition
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.SetReferencePosition,
          Resources.TerminalResources.Task_ReferenceTool,
          () =>
          {
            // FirstOrDefault yields null when GetToolsToBeCalibrated is empty, and that null is
            // passed on to ReferenceToolWorkflow unchanged.
            var workflow = new ReferenceToolWorkflow(
                controller,
                this.RobotArmModels.First(),
                this.ParkStationModel,
                this.GetToolsToBeCalibrated().FirstOrDefault());
            controller.StartWorkflow(workflow);
          },
          null, () => true, () => this.CanExecuteSetReferencePoint());

      // The reference position must be set before tool calibration and module teaching, since
      // those checks reject a ReferencePointId of 0.
      tasks.Add(item);

      // add tasklist item CalibrateTools
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.CalibrateTools,
          Resources.TerminalResources.Task_CalibrateTools,
          () =>
          {
            // Unlike the other tool and teaching workflows, this one takes the robot arm in its
            // constructor.
            var workflow = new CalibrateToolsRsiWorkflow(controller, this.RobotArmModels.First());
            controller.StartWorkflow(workflow);
          },
          null, () => true, () => this.CanExecuteCalibratePalTools());

      tasks.Add(item);

      // add tasklist item SetupModules
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.SetupModules,
          Resources.TerminalResources.Task_SetupModules,
          () =>
          {
            // Modules are queried when the action runs, so the workflow receives the set current
            // at start, not at list creation. The same query in the fifth argument makes that
            // predicate false when no module matches.
            var workflow = new SetupModulesWorkflow(controller, this.GetModules(ModulesToBeConfiguredPredicate));
            controller.StartWorkflow(workflow);
          },
          null, () => this.GetModules(ModulesToBeConfiguredPredicate).Any(), () => this.CanExecuteSetupPalModules());

      tasks.Add(item);

      // add item TeachModules
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.TeachModules,
          Resources.TerminalResources.Task_TeachModules,
          () =>
          {
            // GetTeachablePalModules is evaluated each time the task starts. CheckTeaching below
            // uses the same call, so both workflows work on the same module selection.
            var workflow = new TeachModulesWorkflow(
                controller, 
                this.GetTeachablePalModules())
            {
              RobotArmModel = this.RobotArmModels.First()
            };
            controller.StartWorkflow(workflow);
          },
          null, () => true, () => this.IsOperational(InstallationScreenModelBase.TeachModules));

      tasks.Add(item);

      // add item CheckTeaching
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.CheckTeaching,
          Resources.TerminalResources.Task_CheckTeachingModules,
          () =>
          {
            // Checking the teaching runs under IsOperational with the same prerequisites as
            // teaching itself.
            var workflow = new CheckModulesWorkflow(
                controller, 
                this.GetTeachablePalModules())
            {
              RobotArmModel = this.RobotArmModels.First()
            };
            controller.StartWorkflow(workflow);
          },
          null, () => true, () => this.IsOperational(InstallationScreenModelBase.CheckTeaching));

      tasks.Add(item);

      // add tasklist item CalibrateDecappers
      if (this.GetModules(DeCapperModulesPredicate).Any())
      {
        // This block runs only if decapper modules exist when CreateTasks is called. If one is
        // added later, the item stays absent until the list is rebuilt.
        item = new TaskListScreenModel.TaskItem(
            InstallationScreenModelBase.CalibrateDecappers,
            Resources.TerminalResources.Task_CalibrateDeCappers,
            () =>
            {
              // The decapper modules are queried again at start, so the workflow sees the current
              // set rather than the one tested when the item was added.
              var workflow = new CalibrateDeCapperWorkflow(controller, this.GetModules(DeCapperModulesPredicate))
              {
                RobotArmModel = this.RobotArmModels.First()
              };
              controller.StartWorkflow(workflow);
            },
            null, () => true, () => this.IsOperational(InstallationScreenModelBase.CalibrateDecappers));

        tasks.Add(item);
      }

      // add tasklist item CreateBackupFile
      item = new TaskListScreenModel.TaskItem(
          InstallationScreenModelBase.CreateBackupFile,
          Resources.TerminalResources.Task_CreateConfigBackup,
          () => controller.ActivateNextScreen(
              new MakeUserBackupScreenView(),
              new MakeUserBackupScreenModel(Resources.TerminalResources.MakeUserBackupCommentAfterInstallation)),
          null, () => true, () => this.CanBeEdited && this.IsAcceessLevelAboveUser);

      // The backup screen model receives a resource text to use as the comment for a backup made
      // after installation.
      tasks.Add(item);

      return tasks;
    }

    /// <summary>
    /// Checks whether drive calibration may run: controller present, item in TaskList, editable
    /// with access above user, and a left robot arm. Calibration itself is not required here.
    /// </summary>
    private bool CanExecuteCalibrateDrives()
    {
      // TaskList is copied with ToList before searching. The result is null until this item has
      // been added, in which case the method returns false without setting a message.
      TaskListScreenModel.TaskItem task = this.TaskList.ToList().FirstOrDefault(p => p.Name == InstallationScreenModelBase.CalibrateDrives);

      var terminalController = this.Controller;
      if (terminalController == null || task == null)
      {
        return false;
      }

      // The message is stored as a lambda, so the text is formatted only when the reason is asked
      // for. The checks run in order, so only the first failing condition's message is kept.
      if (!this.CanBeEdited || !this.IsAcceessLevelAboveUser)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNotImplemented);
        return false;
      }

      if (!terminalController.RobotResources.HasLeftRobotArm)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNoRobotArmForInstallation);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Generic check used for exchange position and manual tool change. A null name throws rather
    /// than silently matching nothing.
    /// </summary>
    private bool CanExecuteTask(string taskName)
    {
      if (taskName == null)
      {
        throw new ArgumentNullException("taskName");
      }

      TaskListScreenModel.TaskItem task = this.TaskList.ToList().FirstOrDefault(p => p.Name == taskName);

      TerminalController terminalController = this.Controller;
      if (terminalController == null || task == null)
      {
        return false;
      }

      if (!this.CanBeEdited || !this.IsAcceessLevelAboveUser)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNotImplemented);
        return false;
      }

      if (!terminalController.RobotResources.HasLeftRobotArm)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNoRobotArmForInstallation);
        return false;
      }

      // This is the extra step over CanExecuteCalibrateDrives: drives must be calibrated, so these
      // tasks stay blocked until drive calibration has succeeded.
      if (!this.IsRobotArmCalibrated)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageDrivesNotCalibrated);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Builds on CanExecuteTask's sequence with two more conditions: the arm must be homed and a
    /// tool must be present, tested in that order.
    /// </summary>
    private bool CanExecuteSetReferencePoint()
    {
      TaskListScreenModel.TaskItem task = this.TaskList.ToList().FirstOrDefault(p => p.Name == InstallationScreenModelBase.SetReferencePosition);

      TerminalController terminalController = this.Controller;
      if (terminalController == null || task == null)
      {
        return false;
      }

      if (!this.CanBeEdited || !this.IsAcceessLevelAboveUser)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNotImplemented);
        return false;
      }

      if (!terminalController.RobotResources.HasLeftRobotArm)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNoRobotArmForInstallation);
        return false;
      }

      if (!this.IsRobotArmCalibrated)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageDrivesNotCalibrated);
        return false;
      }

      // For example, with drives calibrated but not homed, the message becomes the not-homed one
      // and the tool check is not reached.
      if (!this.IsRobotArmHomed)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageDrivesNotHomed);
        return false;
      }

      if (!this.HasTool)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNoToolForInstallation);
        return false;
      }

      return true;
    }

    /// <summary>
    /// The same sequence as CanExecuteSetReferencePoint, plus a final test that the first robot arm
    /// model has a reference point.
    /// </summary>
    private bool CanExecuteCalibratePalTools()
    {
      TaskListScreenModel.TaskItem task = this.TaskList.ToList().FirstOrDefault(p => p.Name == InstallationScreenModelBase.CalibrateTools);

      TerminalController terminalController = this.Controller;
      if (terminalController == null || task == null)
      {
        return false;
      }

      if (!this.CanBeEdited || !this.IsAcceessLevelAboveUser)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNotImplemented);
        return false;
      }

      if (!terminalController.RobotResources.HasLeftRobotArm)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNoRobotArmForInstallation);
        return false;
      }

      if (!this.IsRobotArmCalibrated)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageDrivesNotCalibrated);
        return false;
      }

      if (!this.IsRobotArmHomed)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageDrivesNotHomed);
        return false;
      }

      if (!this.HasTool)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNoToolForInstallation);
        return false;
      }

      // A ReferencePointId of 0 is treated as no reference point defined. This check only runs
      // after the left arm check, but it reads RobotArmModels.First(), which throws on an empty
      // list.
      if (this.RobotArmModels.First().ReferencePointId == 0)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageReferencePointNotDefined);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Module setup needs only a controller, its item in TaskList, edit permission and access above
    /// user. No robot state is checked.
    /// </summary>
    private bool CanExecuteSetupPalModules()
    {
      TaskListScreenModel.TaskItem task = this.TaskList.ToList().FirstOrDefault(p => p.Name == InstallationScreenModelBase.SetupModules);

      // this.Controller is read directly here, since no controller member is used after this test.
      if (this.Controller == null || task == null)
      {
        return false;
      }

      if (!this.CanBeEdited || !this.IsAcceessLevelAboveUser)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNotImplemented);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Applies the full prerequisite chain (arm, calibration, homing, tool, reference point) to the
    /// named item. It is used for teaching, checking the teaching and decapper calibration.
    /// </summary>
    private bool IsOperational(string taskName)
    {
      if (taskName == null)
      {
        throw new ArgumentNullException("taskName");
      }

      // A name that no item in TaskList carries, such as CalibrateDecappers when that item was not
      // added, returns false without a message.
      TaskListScreenModel.TaskItem task = this.TaskList.ToList().FirstOrDefault(p => p.Name == taskName);

      TerminalController terminalController = this.Controller;
      if (terminalController == null || task == null)
      {
        return false;
      }

      if (!this.CanBeEdited || !this.IsAcceessLevelAboveUser)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNotImplemented);
        return false;
      }

      if (!terminalController.RobotResources.HasLeftRobotArm)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNoRobotArmForInstallation);
        return false;
      }

      if (!this.IsRobotArmCalibrated)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageDrivesNotCalibrated);
        return false;
      }

      if (!this.IsRobotArmHomed)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageDrivesNotHomed);
        return false;
      }

      if (!this.HasTool)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNoToolForInstallation);
        return false;
      }

      // This is the last and strictest condition. It is reached only when every earlier step
      // holds, so its message means everything except the reference point is ready.
      if (this.RobotArmModels.First().ReferencePointId == 0)
      {
        task.GatherNotExecutableInfo = () => ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageReferencePointNotDefined);
        return false;
      }

      return true;
    }
    #endregion
  }
}
