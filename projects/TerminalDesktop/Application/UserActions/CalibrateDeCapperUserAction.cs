/*
 * Offers de-capper calibration as a menu action for service or admin users, and runs a
 * CalibrateDeCapperWorkflow for the screen's machine object. IsAvailable shows or hides the action
 * by checking the controller's user role through HasPermission. IsExecutable also needs a
 * teachable check, an idle machine and no edit mode. On a dual-head robot, Execute lets the user
 * pick an arm; otherwise it binds the default arm and starts the workflow directly. A PalException
 * raised along the way is logged, not rethrown.
 */
#region Using Directives
using System;
using System.Collections.Generic;

using JetBrains.Annotations;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
  /// <summary>
  /// A user action for calibrating De-Capper's Tool by user
  /// </summary>
  [UsedImplicitly]  
  class CalibrateDeCapperUserAction : AbstractUserAction
  {
    #region Ctors
    
    /// <summary>
    /// Ctor
    /// </summary>
    public CalibrateDeCapperUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath) : base(TerminalResources.MenuItem_CalibrateDeCapper, menuPath)
    {
      // A null screen model is rejected at construction, so the other members can dereference
      // screenModel without checking it first.
      if (screenModel == null)
        throw new ArgumentNullException("screenModel");

      this.screenModel = screenModel;
    }
    #endregion

    #region AbstractUserAction overrides

    /// <summary>
    /// Each flag is tested as a single bit, so a role with the Service or Admin bit set passes
    /// whatever other bits it also carries.
    /// </summary>
    public override bool HasPermission(AccessLevels role)
    {
      //Currently defined by spec - MP22
      return ((role & AccessLevels.Service) > 0) || ((role & AccessLevels.Admin) > 0);
    }

    public override bool IsAvailable
    {
      get
      {
        var controller = screenModel.Controller;
        // Without a controller there is no user role to check, so the action stays hidden.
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
        // Once a controller exists, readiness depends only on these three screen-model conditions
        // holding together.
        return screenModel.IsCheckTeachable && screenModel.IsMachineIdle() && !screenModel.IsInEditMode;
      }
    }

    public override void Execute()
    {
      TerminalController controller = screenModel.Controller;
      if (controller == null)
        return;

      try
      {
        var workflow = new CalibrateDeCapperWorkflow(controller, new[] {screenModel.MachineObject});
        // On a dual-head robot the workflow is not started here. It goes unstarted to a selector
        // screen that lists the left and right arms, with the first entry, the left arm,
        // preselected.
        if (controller.RobotResources.IsDualHeadRobot)
        {
          controller.ActivateNextScreen(new RobotResourcesSelectorView(),
            new RobotResourcesSelectorViewModel(workflow)
              {
                SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                DefaultSelection = 0
              });
        }
        else
        {
          // A single-head robot leaves no choice to make, so the default arm model is bound before
          // the workflow starts.
          workflow.RobotArmModel = controller.DefaultRobotArmModel;
          controller.StartWorkflow(workflow);
        }
      }
      catch (PalException ex)
      {
        // Only PalException is caught here; other exception types propagate to the caller.
        logger.ErrorException("Operation failed: ", ex);
      }
    }
    #endregion

    #region Fields
    private static readonly Logger logger = LogManager.GetLogger(typeof(CalibrateDeCapperUserAction).FullName);
    #endregion
  }
}
