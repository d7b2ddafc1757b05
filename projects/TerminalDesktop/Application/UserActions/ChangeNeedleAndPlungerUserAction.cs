/*
 * Offers needle and plunger replacement for a tool with a smart syringe, to service, admin or
 * technician users. Visibility needs both the role check and a supported needle flange type.
 * IsFlangeTypeSupported reads that type by following the tool's smart-syringe child through the
 * data service. Execute refreshes every arm model and requires all arms to be calibrated and
 * homed. It then starts a ChangeNeedleAndPlungerWorkflow on the resolved arm or opens an arm
 * selector. No exception handler wraps Execute, so failures reach the caller.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using JetBrains.Annotations;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
  /// <summary>
  /// A user action for change needle and plunger by user
  /// </summary>  
  [UsedImplicitly]
  class ChangeNeedleAndPlungerUserAction : AbstractUserAction
  {
    #region Ctors
    /// <summary>
    /// Ctor
    /// </summary>
    public ChangeNeedleAndPlungerUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
      : base(TerminalResources.MenuItem_ChangeNeedleAndPlunger, menuPath)
    {
      // A null screen model is rejected before its machine object is read on the next check.
      if (screenModel == null)
        throw new ArgumentNullException("screenModel");

      // A screen model without a machine object is refused up front, because both the flange check
      // and the workflow need that object.
      if (screenModel.MachineObject == null)
        throw new ArgumentException(TARGET);
      
      this.screenModel = screenModel;
    }

    #endregion

    #region AbstractUserAction overrides

    public override bool HasPermission(AccessLevels role)
    {
      //Currently defined by spec - MP20
      return ((role & AccessLevels.Service) > 0) || ((role & AccessLevels.Admin) > 0) || ((role & AccessLevels.Technician) > 0);
    }

    public override bool IsAvailable
    {
      get
      {
        var controller = screenModel.Controller;
        if (controller == null)
          return false;
        // The && short-circuits, so the flange lookup through the data service runs only for roles
        // that pass the permission test.
        return this.HasPermission(controller.UserRole) && IsFlangeTypeSupported();
      }
    }    

    public override bool IsExecutable
    {
      get
      {
        TerminalController controller = screenModel.Controller;
        if (controller == null)
          return false;
        // Besides an idle machine, a left arm and no edit mode, a running utility activity also
        // blocks execution.
        return screenModel.IsMachineIdle() && controller.RobotResources.HasLeftRobotArm
          && !screenModel.IsUtilityActivityRunning && !screenModel.IsInEditMode;
      }
    }

    public override void Execute()
    {
      TerminalController controller = screenModel.Controller;
      if (controller == null)
        return;

      // With neither arm present, the else branch shows a no-robot-arm dialog.
      if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
      {
        IRobotArmModel robotArmModel;
        // A failed lookup is only logged; a null arm leads to the selector screen below.
        if (!this.TryGetRobotArmModel(out robotArmModel))
          logger.Info(string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!", GetType().Name));
        
        foreach (var armModel in controller.RobotArmModels)
        {
          // Reloading and refreshing the flags makes the check below use current calibration and
          // homing states.
          armModel.Reload();
          armModel.RetrieveCalibrationAndHomingFlags();
        }

        // All returns true for an empty RobotArmModels sequence, so the check passes when no arm
        // models are listed.
        if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
        {
          if (robotArmModel == null)
          {
            // The workflow goes unstarted to the selector, which lists the left arm first and
            // preselects it.
            controller.ActivateNextScreen(new RobotResourcesSelectorView(),
              new RobotResourcesSelectorViewModel(new ChangeNeedleAndPlungerWorkflow(controller, screenModel.MachineObject))
                {
                  SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                  DefaultSelection = 0
                });
          }
          else
          {
            var workflow = new ChangeNeedleAndPlungerWorkflow(controller, screenModel.MachineObject) {RobotArmModel = robotArmModel};
            controller.StartWorkflow(workflow);
          }
        }
        else
        {
          // A calibration problem wins over a homing problem; DrivesNotHomed appears only when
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
    #endregion

    /// <summary>
    /// Helper function
    /// </summary>
    /// <returns>Outcome</returns>
    private bool IsFlangeTypeSupported()
    {
      TerminalController controller = screenModel.Controller;
      if (controller == null)
        return false;

      // A machine object that doesn't convert to IToolWithSmartInterface counts as unsupported.
      var tool = screenModel.MachineObject.ToModelObject<IToolWithSmartInterface>();
      if (tool == null)
        return false;

      // Get smart syringe child
      var child = tool.Children.FirstOrDefault(item => item.DescriptionName.Equals("SmartSyringeDescription"));
      // Only the first child whose DescriptionName equals "SmartSyringeDescription" is considered;
      // a tool without such a child is unsupported.
      if (child == null)
        return false;

      // Get NeedleFlangeType
      var smartSyringe = controller.MachineServices.DataService.GetMachineObject(child).ToModelObject<ISmartSyringe>();
      // The child reference is resolved through the data service and converted to ISmartSyringe. A
      // failed conversion or an unset NeedleFlangeType means unsupported.
      if ((smartSyringe == null) || (smartSyringe.NeedleFlangeType == null))
        return false;

      // Check flange type
      return SUPPORTED_FLANGE_TYPE.Any(flangeType => (int) flangeType == smartSyringe.NeedleFlangeType.Value);
    }
    #region Fields
    /// <summary>
    /// Flange types that IsFlangeTypeSupported accepts. The stored integer is compared with each
    /// member cast to int, so a syringe whose value equals (int)NeedleFlangeType.LuerLock
    /// qualifies.
    /// </summary>
    private static readonly NeedleFlangeType[] SUPPORTED_FLANGE_TYPE = new[]
                                                                       {
                                                                         NeedleFlangeType.LuerSlip,
                                                                         NeedleFlangeType.LuerLock
                                                                       };
    
    private static readonly Logger logger = LogManager.GetLogger(typeof(ChangeNeedleAndPlungerUserAction).FullName);
    #endregion
  }
}
