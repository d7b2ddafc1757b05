/*
 * Builds the commissioning task list for a dual-head installation in which both arms are LSI arms,
 * overriding the base task builders where two arms must be handled. Tasks yields task items in a
 * fixed order. It adds the syringe-adapter task only when a cached visibility flag or the
 * service-technician access level allows it, and adds the teach and decapper tasks only when such
 * modules exist. Each task item pairs an action with a guard and a GatherNotExecutableInfo
 * callback; the action either starts workflows on the controller or opens a robot-arm selector
 * screen, and the callback names, in a fixed order, the first reason the task can't run.
 */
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
  public partial class InstallationScreenModelDualHead : InstallationScreenModelBase
  {
    internal partial class CommissioningTasksLsiLsi : CommissioningTasksBase
    {
      /// <summary>
      /// Tri-state cache for IsSetupSyringeAdapterVisible: null until the first read, then kept for
      /// the lifetime of this instance.
      /// </summary>
      private bool? isSetupSyringeAdapterVisible;

      /// <summary>
      /// Only forwards its arguments; the owner, controller, park station and both arms are held by
      /// the base class.
      /// </summary>
      public CommissioningTasksLsiLsi(InstallationScreenModelBase owner, TerminalController controller,ParkStationModel parkStationModel, IRobotArmModel leftRobotArm, IRobotArmModel rightRobotArm)
        : base(owner, controller,  parkStationModel,leftRobotArm, rightRobotArm) {}

      /// <summary>
      /// On first read, decides whether the syringe adapter task is offered and caches the answer
      /// inverted from the adapter state. If every arm already has adapter children the cache
      /// becomes false, otherwise true. Later reads return the cached value even if the adapters
      /// change, so the task keeps or lacks its place in the list once decided. Because All returns
      /// true for an empty collection, having no arm models caches false.
      /// </summary>
      private bool IsSetupSyringeAdapterVisible
      {
        get
        {
          // The cast treats every robot arm model as an LSI model; the result is true only if each
          // arm's adapter control has at least one child.
          bool localIsSetupSyringeAdapterVisible = controller.RobotArmModels.All(model => (model as RobotArmLsiModel).AdapterControl.Children.Any());
                    
          if (localIsSetupSyringeAdapterVisible && !isSetupSyringeAdapterVisible.HasValue)
          {
            isSetupSyringeAdapterVisible = false;
          }
          else if (!localIsSetupSyringeAdapterVisible && !isSetupSyringeAdapterVisible.HasValue)
          {
            isSetupSyringeAdapterVisible = true;
          }

          return isSetupSyringeAdapterVisible.HasValue && isSetupSyringeAdapterVisible.Value;
        }
      }


      #region tasks
      #region custom tasks
      /// <summary>
      /// Lazy sequence: each enumeration builds fresh task items and re-reads conditions such as
      /// HasTeachableModules at that moment. The yield order is the order shown in the list: setup,
      /// drives, adapter, reference position, tools, modules, decappers, backup.
      /// </summary>
      protected override IEnumerable<TaskListScreenModel.TaskItem> Tasks
      {
        get
        {
          yield return SetupRegionalSettings();
          yield return SetupDateTime();
          yield return SetupPalRobotName();
          yield return SetupNetwork();
          yield return owner.CreateSetupPassiveModuleTaskItem();
          yield return CalibratePalDrivesLH();
          yield return CalibratePalDrivesRH();
          // Service technicians get this task regardless of the cached visibility.
          if (this.IsSetupSyringeAdapterVisible || IsAcceessLevelServiceTechnician) yield return SetupSyringeAdapter();
          yield return SetupFOR();
          yield return CalibratePalTools();
          yield return SetupPalModules();
          // Teach and check are added together, so checking never appears without teaching.
          if (HasTeachableModules)
          {
            yield return TeachPalModules();
            yield return CheckTeachingPalModules();
          }
          if (HasDeCappers) yield return CalibrateDeCappers();
          yield return Backup();
        }
      }

      /// <summary>
      /// Opens the arm selector with both arms listed and the left arm preselected, handing the
      /// syringe adapter workflow to the selector view model. The task is always visible and can
      /// run only while CanSetupSyringeAdapter holds.
      /// </summary>
      protected TaskListScreenModel.TaskItem SetupSyringeAdapter()
      {
        return new TaskListScreenModel.TaskItem(
          "Set Syringe Adapter",
          TerminalResources.Task_SetSyringeAdapter,
          () =>
          {
            controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new SetSyringeAdapterWorkflow(controller))
            {
              SelectorItems = new MachineObjectReference[] { 
            controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
              DefaultSelection = 0
            });           
          },
          null,
          () => true,
          () => CanSetupSyringeAdapter)
        {
          // An empty string means the task can run; otherwise a localized not-implemented message
          // is shown.
          GatherNotExecutableInfo = () => CanSetupSyringeAdapter ? string.Empty : ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented),
        };
      }

      /// <summary>
      /// Keeps the base task but replaces its reason text, so a missing left arm is reported before
      /// the general calibration guard.
      /// </summary>
      protected override TaskListScreenModel.TaskItem CalibratePalDrivesLH()
      {
        var taskItem = base.CalibratePalDrivesLH();

        taskItem.GatherNotExecutableInfo = () =>
        {
          if (!controller.RobotResources.HasLeftRobotArm) return ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
          if (!CanCalibratePalDrives) return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
          return string.Empty;
        };

        return taskItem;
      }
      /// <summary>
      /// Right-arm counterpart of CalibratePalDrivesLH, with the same order of reasons.
      /// </summary>
      protected override TaskListScreenModel.TaskItem CalibratePalDrivesRH()
      {
        var taskItem = base.CalibratePalDrivesRH();

        taskItem.GatherNotExecutableInfo = () =>
        {
          if (!controller.RobotResources.HasRightRobotArm) return ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArmForInstallation);
          if (!CanCalibratePalDrives) return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
          return string.Empty;
        };

        return taskItem;
      }
      protected override TaskListScreenModel.TaskItem SetupFOR()
      {
        return new TaskListScreenModel.TaskItem(
            "Set Reference Position",
            TerminalResources.Task_ReferenceToolDualHead,
            () =>
            {
              // Both arms share the same park station, and each workflow gets null as its last
              // argument.
              ReferenceToolWorkflow workflowLH = new ReferenceToolWorkflow(controller, leftRobotArm, parkStationModel, null );
              ReferenceToolWorkflow workflowRH = new ReferenceToolWorkflow(controller, rightRobotArm, parkStationModel, null );
              // start both workflows sequential
              if (controller.StartWorkflow(workflowLH)) { controller.StartWorkflow(workflowRH); }

            },
            null,
            () => true,
            () => CanSetupFOR)
        {
          // Reasons are checked in setup order. For example, an arm that is neither calibrated nor
          // homed reports only the calibration message.
          GatherNotExecutableInfo = () =>
          {
            if (!AreRobotArmsCalibrated) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
            if (!AreRobotArmsHomed) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
            if (!AreSyringeAdaptersDefined) return ModelTranslations.FormatMessage(MessagesKeys.MessageNotAllSyringeAdaptersDefined);
            if (!CanSetupFOR) return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
            return string.Empty;
          },
        };
      }      
      /// <summary>
      /// The selector starts the eject-position workflow flagged as a commissioning task, with both
      /// arms offered and the left arm preselected.
      /// </summary>
      protected TaskListScreenModel.TaskItem TeachEjectPosition()
      {
        return new TaskListScreenModel.TaskItem(
          "Teach Exchange Position",
          TerminalResources.Task_TeachExchangePosition,
          () =>
          {
            controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new TeachEjectPositionWorkflow(controller) { IsCommissioningTask = true })
                    {
                      SelectorItems = new MachineObjectReference[] { 
                        controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm 
                        },
                      DefaultSelection = 0
                    });
          },
          null,
          () => true,
          () => CanTeachEjectPosition)
        {
          GatherNotExecutableInfo = () =>
          {
            if (!AreRobotArmsCalibrated) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
            if (!AreRobotArmsHomed) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
            if (!CanTeachEjectPosition) return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
            return string.Empty;
          },
        };
      }

      #endregion
      /// <summary>
      /// Each arm gets its own workflow over the same teachable modules; the right-arm workflow is
      /// started only if the controller accepted the left one.
      /// </summary>
      protected override TaskListScreenModel.TaskItem TeachPalModules()
      {
        return new TaskListScreenModel.TaskItem(
            "Teach Modules",
            TerminalResources.Task_TeachModules,
            () =>
            {
              TeachModulesWorkflow workflowCheckLH = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules()) { RobotArmModel = leftRobotArm };
              TeachModulesWorkflow workflowCheckRH = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules()) { RobotArmModel = rightRobotArm };
              // start both workflows sequential
              if (controller.StartWorkflow(workflowCheckLH)) { controller.StartWorkflow(workflowCheckRH); }
              
            },
            null,
            () => true,
            () => CanTeachPalModules)
        {
          GatherNotExecutableInfo = () =>
          {
            if (!AreRobotArmsCalibrated) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
            if (!AreRobotArmsHomed) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
            // Both a shared frame of reference and a defined reference point are required, and a
            // lack of either gives the same message.
            if (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined) return ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined);
            if (!CanTeachPalModules) return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
            return string.Empty;
          },
        };
      }
      # endregion
    }
  }
}
