/*
 * Offers temperature-control calibration for the module shown on the screen, and only admin users
 * see it. When a controller exists, the machine is idle and the screen is not in edit mode,
 * Execute builds a CalibrateTemperatureControlWorkflow for the screen's machine object and starts
 * it through the controller. No robot arm or park station is consulted, and a PalException raised
 * while starting is logged.
 */
#region Using Directives
using System;
using System.Collections.Generic;

using JetBrains.Annotations;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
  /// <summary>
  /// A user action for calibrating temperature control by user
  /// </summary>  
  [UsedImplicitly]
  class CalibrateTemperatureControlUserAction : AbstractUserAction
  {
    #region Ctors
    /// <summary>
    /// Ctor
    /// </summary>
    public CalibrateTemperatureControlUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath) : base(TerminalResources.MenuItem_CalibrateTemperatureControl, menuPath)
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
    /// Only the Admin bit counts, so a Service user sees this action only if their role also
    /// carries Admin.
    /// </summary>
    public override bool HasPermission(AccessLevels role)
    {
      //Currently defined by spec - MP22
      return (role & AccessLevels.Admin) > 0;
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
        if (screenModel.Controller == null)
          return false;
        // Once a controller exists, readiness depends only on the machine being idle and the
        // screen being out of edit mode.
        return  screenModel.IsMachineIdle() && !screenModel.IsInEditMode;
      }
    }

    public override void Execute()
    {
      var controller = screenModel.Controller;
      if (controller == null)
        return;

      try
      {
        var thisModule = screenModel.MachineObject;
        var workflow = new CalibrateTemperatureControlWorkflow(controller, thisModule);
        controller.StartWorkflow(workflow);
      }
      catch (PalException ex)
      {
        // Only PalException is caught; other exceptions propagate.
        logger.ErrorException("Operation failed: ", ex);
      }
    }
    #endregion

    #region Fields
    private static readonly Logger logger = LogManager.GetLogger(typeof (CalibrateTemperatureControlUserAction).FullName);
    #endregion
  }
}
