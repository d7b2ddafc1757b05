/*
 * Offers manual release of a tool from the gripper to service or admin users, under a fixed menu
 * caption. Execute resolves the robot arm and throws if it cannot. If that arm reports
 * NeedsParkstationToCalibrateDrives and the data service finds no object with the park-station
 * capability, Execute shows a dialog and stops. Otherwise it starts a ReleaseToolManuallyWorkflow
 * with the arm and the controller's park-station model, and logs any PalException.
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
  /// A user action for manually releasing Tool from Gripper by user
  /// </summary>
  [UsedImplicitly]  
  class ReleaseToolManuallyUserAction : AbstractUserAction
  {
    #region Ctors
    /// <summary>
    /// Ctor
    /// </summary>
    public ReleaseToolManuallyUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath) : base("Release Tool Manually", menuPath)
    {
      // A null screen model is rejected at construction, so later members can use it without
      // checks.
      if (screenModel == null)
        throw new ArgumentNullException("screenModel");

      this.screenModel = screenModel;
    }
    #endregion

    #region AbstractUserAction overrides

    /// <summary>
    /// The Service or Admin bit alone is enough; a role carrying only Technician fails.
    /// </summary>
    public override bool HasPermission(AccessLevels role)
    {
      //Currently defined by spec - MP20
      return ((role & AccessLevels.Service) > 0) || ((role & AccessLevels.Admin) > 0);
    }

    public override bool IsAvailable
    {
      get
      {
        TerminalController controller = screenModel.Controller;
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
        // A left arm must be present, the machine idle and the screen out of edit mode.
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
        IRobotArmModel robotArmModel;
        // No workflow can run without a resolved arm, so the method throws here.
        if (!TryGetRobotArmModel(out robotArmModel))
          throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!", GetType().Name));

        // The arm's drive-calibration flag decides whether a park station must exist, and the
        // station is looked up by the literal capability "IParkStation".
        if (robotArmModel.NeedsParkstationToCalibrateDrives && screenModel.Controller.MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromCapability("IParkStation")).FirstOrDefault() == null)
        {
          //No parkstation detected
          ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle,
            TerminalResources.DialogText_ReleaseToolWorkflow_NoParkstationDetected);
          return;
        }

        var parkStationModel = controller.ParkStationModel;
      // The controller's park-station model is passed even when no station was required.
      var workflow = new ReleaseToolManuallyWorkflow(controller, robotArmModel, parkStationModel);
        controller.StartWorkflow(workflow);
      }
      catch (PalException ex)
      {
        // Only PalException is caught and logged; other exceptions propagate to the caller.
        Logger.ErrorException("Operation failed: ", ex);
      }
    }
    #endregion

    #region Fields
    private static readonly Logger Logger = LogManager.GetLogger(typeof(ReleaseToolManuallyUserAction).FullName);
    #endregion
  }
}
