/*
 * Offers drive calibration of the robot as a menu action for service or admin users. IsExecutable
 * requires an idle machine, a left robot arm and no edit mode. Execute first resolves the robot
 * arm. If that arm needs a park station for drive calibration and the data service reports no
 * machine object with the park-station capability, it stops. Otherwise it starts a
 * CalibrateDrivesWorkflow with the arm and the controller's park-station model, and logs any
 * PalException.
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
  /// A user action for calibrating robot's drive by user
  /// </summary>
  [UsedImplicitly]
  class CalibrateDriveUserAction : AbstractUserAction
  {
    #region Ctors

    /// <summary>
    /// Ctor
    /// </summary>
    public CalibrateDriveUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
      : base(TerminalResources.MenuItem_CalibrateDrives, menuPath)
    {
      // A null screen model is rejected here, so later members use screenModel unchecked.
      if (screenModel == null)
        throw new ArgumentNullException("screenModel");
      
      this.screenModel = screenModel;
    }
    #endregion

    #region AbstractUserAction overrides

    /// <summary>
    /// The role bits are tested one by one, so a role carrying only Technician fails.
    /// </summary>
    public override bool HasPermission(AccessLevels role)
    {
      //Currently defined by spec - MP17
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
        // A left arm must be present even before Execute tries to resolve which arm to use.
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
        // The workflow cannot be built without a resolved arm, so the method throws here instead
        // of going on.
        if (!TryGetRobotArmModel(out robotArmModel))
          throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Class '{0}': Couldn't resolve robot-arm!", GetType().Name));

        // The park-station query runs only for arms whose NeedsParkstationToCalibrateDrives is
        // true. If FirstOrDefault returns null, no machine object carries the capability, so an
        // error dialog is shown and no workflow starts.
        if (robotArmModel.NeedsParkstationToCalibrateDrives && screenModel.Controller.MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromCapability(ParkstationCapability)).FirstOrDefault() == null)
        {
          //No parkstation detected
          ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageParkstationNeededForCalibration));
          return;
        }
        
        var parkStationModel = controller.ParkStationModel;
      // The controller's park-station model is passed even when the arm did not require a station.
      var workflow = new CalibrateDrivesWorkflow(controller, robotArmModel, parkStationModel);
        controller.StartWorkflow(workflow);
      }
      catch (PalException ex)
      {
        logger.ErrorException("Operation failed: ", ex);
      }
    }
    #endregion

    #region Fields
    /// <summary>
    /// Capability name used to ask the data service for a park station.
    /// </summary>
    private const string ParkstationCapability = "IParkStation";
    private static readonly Logger logger = LogManager.GetLogger(typeof (CalibrateDriveUserAction).FullName);
    #endregion
  }
}
