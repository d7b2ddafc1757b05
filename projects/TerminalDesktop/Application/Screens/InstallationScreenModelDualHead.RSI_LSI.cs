/*
 * Extends the dual-head commissioning tasks for an installation that mixes an RSI arm and an LSI
 * arm, where several steps apply to only one of the arms. Arm-specific steps pick their arm by a
 * type check on leftRobotArm and fall back to rightRobotArm. Tool calibration and tool checks
 * therefore go to the RSI arm, and syringe exchange and adapter checks go to the LSI arm. The
 * guard properties chain the same base conditions cumulatively: editable, access above user,
 * calibrated, homed, shared frame of reference, reference point. Each task's
 * GatherNotExecutableInfo walks those conditions in the same order to name the first one missing.
 * Tasks adds eject-position teaching, reference tool mounting and syringe exchange to the list.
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
  public partial class InstallationScreenModelDualHead : InstallationScreenModelBase
  {
    internal partial class CommissioningTasksRsiLsi : CommissioningTasksBase
    {
      /// <summary>
      /// Only one tool calibration workflow is started, on the RSI arm; if the left arm is not an
      /// RSI model, the right arm is used.
      /// </summary>
      protected override TaskListScreenModel.TaskItem CalibratePalTools()
      {
        return new TaskListScreenModel.TaskItem(
                "Calibrate Tools",
                TerminalResources.Task_CalibrateTools,
                () =>
                {
                  // The type test runs when the task is executed, not when the item is built.
                  CalibrateToolsRsiWorkflow workflow = (leftRobotArm is RobotArmRsiModel) ? new CalibrateToolsRsiWorkflow(controller, leftRobotArm) : new CalibrateToolsRsiWorkflow(controller, rightRobotArm);
                  controller.StartWorkflow(workflow);
                },
                null,
                () => true,
                () => CanCalibratePalTools)
        {
          GatherNotExecutableInfo = () =>
          {
            if (!AreRobotArmsCalibrated) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
            if (!AreRobotArmsHomed) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
            if (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined) return ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined);
            if (!CanCalibratePalTools) return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
            return string.Empty;
          },
        };
      }

      /// <summary>
      /// Starts teaching on both arms; the right-arm workflow starts only if the controller
      /// accepted the left one.
      /// </summary>
      protected override TaskListScreenModel.TaskItem TeachPalModules()
      {
        return new TaskListScreenModel.TaskItem(
            "Teach Modules",
            TerminalResources.Task_TeachModules,
            () =>
            {
              TeachModulesWorkflow workflowCheckLH = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules())  { RobotArmModel = leftRobotArm };
              TeachModulesWorkflow workflowCheckRH = new TeachModulesWorkflow(controller, owner.GetTeachablePalModules())  { RobotArmModel = rightRobotArm };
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
            if (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined) return ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined);
            // Tool presence is checked on the RSI arm only, chosen the same way as in
            // CalibratePalTools.
            if (!(leftRobotArm is RobotArmRsiModel ? leftRobotArm : rightRobotArm).IsToolMounted) return ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation);
            if (!CanTeachPalModules) return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
            return string.Empty;
          },
        };
      }

      /// <summary>
      /// Runs the module check on one arm: directly when exactly one arm has a tool mounted,
      /// otherwise through the arm selector.
      /// </summary>
      protected override TaskListScreenModel.TaskItem CheckTeachingPalModules()
      {
        return new TaskListScreenModel.TaskItem(
        "Check Teaching",
        TerminalResources.Task_CheckTeachingModules,
        () =>
        {
          // For example, a tool on the right arm only gives a count of 1 and the right arm is
          // used. Tools on both arms give 2 and tools on neither give 0, and both cases fall
          // through to the selector.
          bool isArmMounted = controller.RobotArmModels.Where(model => model.IsToolMounted).Count() == 1;
          // needs to check if Arm is mounted
          if (isArmMounted)
          {
            // The mounted arm's IsLeftArm flag maps it back to this class's leftRobotArm or
            // rightRobotArm field.
            CheckModulesWorkflow workflowCheckSingleArm = new CheckModulesWorkflow(controller, owner.GetTeachablePalModules()) { RobotArmModel = controller.RobotArmModels.Where(model => model.IsToolMounted).First().IsLeftArm ? leftRobotArm : rightRobotArm };
            controller.StartWorkflow(workflowCheckSingleArm);
          }
          // otherwise: show select target dialog
          else
          {
            // Here the workflow is built without an arm; the selector lists both arms with the
            // left one preselected.
            controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(new CheckModulesWorkflow(controller, this.owner.GetTeachablePalModules()))
            {
              SelectorItems = new MachineObjectReference[] { 
                controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm 
              },
              DefaultSelection = 0
            });
          }          
          
        },
        null,
        () => true,
        () => CanCheckTeachingPalModules)
        {
          GatherNotExecutableInfo = () =>
          {
            if (!AreRobotArmsCalibrated) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
            if (!AreRobotArmsHomed) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
            if (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined) return ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined);
            if (!(leftRobotArm is RobotArmRsiModel ? leftRobotArm : rightRobotArm).IsToolMounted) return ModelTranslations.FormatMessage(MessagesKeys.MessageNoToolForInstallation); 
            if (!CanCheckTeachingPalModules) return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
            return string.Empty;
          },
        };
      }

      /// <summary>
      /// Syringe exchange targets the LSI arm. Its guard needs a shared frame of reference but,
      /// unlike the teaching guards, not a defined reference point.
      /// </summary>
      protected TaskListScreenModel.TaskItem ExchangeSyringe()
      {
        return new TaskListScreenModel.TaskItem(
          "Change Syringe",
          TerminalResources.Task_ChangeSyringe,
           () =>
           {
             // a change syringe work flow could also be started from the home screen  
             // so we determine now again only to make sure the correct arm has been chosen
             ChangeSyringeWorkflow workflow = new ChangeSyringeWorkflow(controller) { RobotArmModel = (leftRobotArm is RobotArmLsiModel) ? leftRobotArm : rightRobotArm };
             controller.StartWorkflow(workflow);
           },
         null,
         () => true,
         () => CanExchangeSyringe)
        {
          // A reference point message can still appear here even though CanExchangeSyringe does
          // not test IsReferencePointDefined.
          GatherNotExecutableInfo = () =>
          {
            if (!AreRobotArmsCalibrated) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
            if (!AreRobotArmsHomed) return ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed);
            if (!AreRobotArmsUsingSameFOR || !IsReferencePointDefined) return ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined);
            if (!CanExchangeSyringe) return ModelTranslations.FormatMessage(MessagesKeys.MessageNotImplemented);
            return string.Empty;
          },
        };
      }

      /// <summary>
      /// True when the owner reports at least one tool to calibrate; it gates module teaching and
      /// checking.
      /// </summary>
      private bool AreToolsAvailable
      {
        get { return owner.GetToolsToBeCalibrated().Any(); }
      }

      /// <summary>
      /// True when the LSI arm, chosen the same way as in ExchangeSyringe, reports a tool mounted;
      /// it gates reference position setup.
      /// </summary>
      private bool IsSyringeAdaterDefined
      {
        get { return (leftRobotArm is RobotArmLsiModel ? leftRobotArm : rightRobotArm).IsToolMounted; }
      }

      #region guards

      /// <summary>
      /// Every guard starts from owner.CanBeEdited and an access level above user, and later guards
      /// add arm conditions one by one.
      /// </summary>
      protected override bool CanCalibratePalDrives
      {
        get { return owner.CanBeEdited && IsAcceessLevelAboveUser; }
      }

      protected bool CanSetupSyringeAdapter
      {
        get { return owner.CanBeEdited && IsAcceessLevelAboveUser; }
      }

      protected bool CanMountReferenceTool
      {
        get
        {
          // Mounting the reference tool needs calibrated and homed arms, but no frame of reference
          // yet.
          return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed;
        }
      }

      protected bool CanTeachEjectPosition
      {
        get
        {
          return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed;
        }
      }

      /// <summary>
      /// Reference position setup additionally needs a tool on the LSI arm.
      /// </summary>
      protected override bool CanSetupFOR
      {
        get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && IsSyringeAdaterDefined; }
      }

      /// <summary>
      /// Tool calibration needs both arms on the same frame of reference and a defined reference
      /// point.
      /// </summary>
      protected override bool CanCalibratePalTools
      {
        get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined; }
      }

      protected override bool CanTeachPalModules
      {
        // Adds AreToolsAvailable to the tool calibration conditions, so teaching is blocked while
        // the owner lists no tools.
        get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && AreToolsAvailable; }
      }

      /// <summary>
      /// Same conditions as CanTeachPalModules.
      /// </summary>
      protected override bool CanCheckTeachingPalModules
      {
        get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && AreToolsAvailable; }
      }

      protected bool CanExchangeSyringe
      {
        get { return owner.CanBeEdited && IsAcceessLevelAboveUser && AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR; }
      }

      protected override bool CanCalibrateDeCappers
      {
        get 
        {
          // Uses the same owner query as AreToolsAvailable, so decapper calibration is gated on
          // there being tools to calibrate.
          bool areDeloadersProgrammed = owner.GetToolsToBeCalibrated().Any();
          return owner.CanBeEdited &&
            IsAcceessLevelAboveUser &&
            AreRobotArmsCalibrated && AreRobotArmsHomed && AreRobotArmsUsingSameFOR && IsReferencePointDefined && 
            areDeloadersProgrammed;
        }
      }
      #endregion
      /// <summary>
      /// Lazy sequence read at enumeration time. Compared with the LSI-LSI list, it adds
      /// eject-position teaching and reference tool mounting before reference position setup, and
      /// syringe exchange after module teaching.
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
          // Service technicians get the adapter task whatever the cached visibility.
          if (this.IsSetupSyringeAdapterVisible || IsAcceessLevelServiceTechnician) yield return SetupSyringeAdapter();
          yield return TeachEjectPosition();
          yield return MountReferenceTool();
          yield return SetupFOR();
          yield return CalibratePalTools();
          yield return SetupPalModules();
          if (HasTeachableModules)
          {
            yield return TeachPalModules();
            yield return CheckTeachingPalModules();
          }
          yield return ExchangeSyringe();
          // Decapper calibration and backup stay at the end, after every arm-specific step.
          if (HasDeCappers) yield return CalibrateDeCappers();
          yield return Backup();
        }
      }
    }
  }
}
