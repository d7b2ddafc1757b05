/*
 * Offers dilutor syringe replacement for the dilutor shown on the screen to service, admin or
 * technician users. When a controller exists, Execute converts the screen's machine object to an
 * IDilutor model and starts a ChangeDilutorSyringeWorkflow with it. No robot arm or park station
 * is consulted. IsExecutable requires only an idle machine outside edit mode.
 */
using System.Collections.Generic;

using JetBrains.Annotations;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
  /// <summary>
  /// A user action for changing the dilutor syringe by user
  /// </summary>  
  [UsedImplicitly]
  class ChangeDilutorSyringeUserAction : AbstractUserAction
  {
    #region Ctors
    /// <summary>
    /// Ctor
    /// </summary>
    public ChangeDilutorSyringeUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath) : base(TerminalResources.MenuItem_ChangeDilutorSyringe, menuPath)
    {
      // A null screen model is rejected at construction, so later members can use it without
      // checks.
      if (screenModel == null)
        throw new System.ArgumentNullException("screenModel");

      this.screenModel = screenModel;
    }
    #endregion

    #region AbstractUserAction overrides

    /// <summary>
    /// Any one of the three role bits is enough to grant access.
    /// </summary>
    public override bool HasPermission(AccessLevels role)
    {
      //Currently defined by spec - Change capabilities of access levels
      return ((role & AccessLevels.Service) > 0) || ((role & AccessLevels.Admin) > 0) || ((role & AccessLevels.Technician) > 0);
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
        // Once a controller exists, readiness depends only on the screen model's idle and
        // edit-mode states.
        return screenModel.IsMachineIdle() && !screenModel.IsInEditMode;
      }
    }

    public override void Execute()
    {
      var controller = screenModel.Controller;
      if (controller == null)
        return;

      // The conversion runs before the try, so the PalException handler covers only building and
      // starting the workflow.
      var thisModule = screenModel.MachineObject.ToModelObject<IDilutor>();
      try
      {
        var workflow = new ChangeDilutorSyringeWorkflow(controller, thisModule);
        controller.StartWorkflow(workflow);
      }
      catch (PalException ex)
      {
        // Only PalException is caught and logged; other exceptions propagate.
        logger.ErrorException("Operation failed: ", ex);
      }
    }
    #endregion

    #region Fields
    private static readonly Logger logger = LogManager.GetLogger(typeof (ChangeDilutorSyringeUserAction).FullName);
    #endregion
  }
}
