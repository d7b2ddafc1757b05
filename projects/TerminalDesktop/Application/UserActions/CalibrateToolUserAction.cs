/*
 * Offers calibration of the tool shown on the screen to service or admin users, and runs a chain
 * of checks before starting a CalibrateToolsWorkflow. Execute refreshes every robot arm model,
 * then requires that all arms are calibrated and homed. The tool must either be stored in the park
 * station or be mounted on an arm, and every arm needs a reference point. Each failed check ends
 * in an error dialog. When all checks pass, the workflow starts on the resolved arm, or an arm
 * selector appears if no arm was resolved.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using JetBrains.Annotations;

using NLog;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
  /// <summary>
  /// A user action for calibrating Robot Arm's Tool by user
  /// </summary>
  [UsedImplicitly]  
  class CalibrateToolUserAction : AbstractUserAction
  {
    #region Ctors

    /// <summary>
    /// Ctor
    /// </summary>
    public CalibrateToolUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
      : base(TerminalResources.MenuItem_CalibrateTool, menuPath)
    {
      // A null screen model is rejected here so later members can use it directly.
      if (screenModel == null)
        throw new ArgumentNullException("screenModel");

      this.screenModel = screenModel;
    }
    #endregion

    #region AbstractUserAction overrides

    public override bool HasPermission(AccessLevels role)
    {
      //Currently defined by spec - MP20
      return ((role & AccessLevels.Service) > 0) || ((role & AccessLevels.Admin) > 0);
    }

    public override bool IsAvailable
    {
      get
      {
        var controller = screenModel.Controller;
        if (controller == null)
          return false;
        return this.HasPermission(controller.UserRole);
      }
    }

    public override bool IsExecutable
    {
      get
      {        
        TerminalController controller = screenModel.Controller;
        if (controller == null)
          return false;
        // The action becomes executable only with a left arm present, an idle machine and no edit
        // mode.
        return screenModel.IsMachineIdle() && controller.RobotResources.HasLeftRobotArm && !screenModel.IsInEditMode;
      }
    }

    public override void Execute()
    {
      TerminalController controller = screenModel.Controller;
      if (controller == null)
        return;

      try
      {
        // Either arm is enough to continue; with neither, the else branch shows a no-robot-arm
        // dialog.
        if(controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
        {
          IRobotArmModel robotArmModel;
          // A failed lookup is only logged. A null arm later routes to the selector screen instead
          // of a direct start.
          if (!TryGetRobotArmModel(out robotArmModel))
            logger.Info(string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!", GetType().Name));
          
          foreach (var armModel in controller.RobotArmModels)
          {
            // Reloading and refreshing the flags first makes the calibration and homing checks
            // below work on current values.
            armModel.Reload();
            armModel.RetrieveCalibrationAndHomingFlags();
          }

          // All returns true for an empty RobotArmModels sequence, so these checks pass when no
          // arm models are listed.
          if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
          {
            var model = screenModel.MachineObject;

            var parkStationModel = controller.ParkStationModel;
            // Reloaded so that GetTools reflects the tools currently held in the station.
            parkStationModel.Reload();

            // Tools are matched by ObjectId. For a tool with ObjectId 7, calibration continues if
            // the station holds ObjectId 7 or an arm has it mounted; otherwise the dialog below is
            // shown.
            if (parkStationModel.GetTools().All(item => item.ObjectId != model.ObjectId) &&
                !controller.RobotArmModels.Any(item => item.IsToolMounted && item.MountedTool.ObjectId == model.ObjectId))
            {
              logger.Info(CultureInfo.InvariantCulture, "Tool not found. Calibration of tool {0} aborted: ", model.Name);
              ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                ModelTranslations.FormatMessage(MessagesKeys.MessageResourceAccessFailed));
              return;
            }

            // A ReferencePointId of zero marks a missing reference point, and a single such arm
            // blocks calibration for all arms.
            if (controller.RobotArmModels.All(item => item.ReferencePointId != 0))
            {
              if (robotArmModel == null)
              {
                // The workflow goes unstarted to the selector, which lists the left arm first and
                // preselects it.
                controller.ActivateNextScreen(new RobotResourcesSelectorView(),
                  new RobotResourcesSelectorViewModel(new CalibrateToolsWorkflow(controller, new[] {screenModel.MachineObject}))
                  {
                    SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                    DefaultSelection = 0
                  });
              }
              else
              {
                var workflow = new CalibrateToolsWorkflow(controller, new[] {screenModel.MachineObject}) {RobotArmModel = robotArmModel};
                controller.StartWorkflow(workflow);
              }
            }
            else
            {
              //No ref point set
              ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                ModelTranslations.FormatMessage(MessagesKeys.MessageReferencePointNotDefined));
            }
          }
          else
          {
            // A calibration problem wins over a homing problem. With one arm uncalibrated and
            // another unhomed, the user sees DrivesNotCalibrated; DrivesNotHomed appears only when
            // every arm is calibrated.
            var message = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated)
                            ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                            : ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
            ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
              message);
          }
        }
        else
        {
          //No robot arm
          ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
            ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
        }
      }
      catch (PalException ex)
      {
        logger.ErrorException("Operation failed: ", ex);
      }
    }
    /// <summary>
    /// Forwards to the base lookup unchanged.
    /// </summary>
    protected override bool TryGetRobotArmModel(out IRobotArmModel robotArmModel)
    {
      return base.TryGetRobotArmModel(out robotArmModel);
    }
    #endregion

    #region Fields
    private static readonly Logger logger = LogManager.GetLogger(typeof(CalibrateToolUserAction).FullName);
    #endregion
  }
}
