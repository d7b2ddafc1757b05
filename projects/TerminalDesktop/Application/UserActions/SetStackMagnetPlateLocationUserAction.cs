/*
 * Toggles a stack's magnet plate location between left and right through a StackModel built from
 * the module screen. The menu text always names the opposite side from the current one, so it
 * describes what Execute will do. Only technician or expert roles see it, and only for a machine
 * object with the "IStack" capability whose stack has drawers. Every property and Execute read the
 * same StackModel instance.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using System;
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class SetStackMagnetPlateLocationUserAction : AbstractUserAction
    {
   
        private readonly StackModel stackModel;
   
        public SetStackMagnetPlateLocationUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_SetStackMagnetPlateLocationToLeft, menuPath)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }
            if (screenModel.MachineObject == null)
            {
                throw new ArgumentException(TARGET);
            }
            this.screenModel = screenModel;
            // Created once and reused, so Text, IsAvailable, IsExecutable and Execute all see the
            // same magnet location.
            this.stackModel = new StackModel(screenModel);
        }
   
        public override string  Text
        {
            get
            {
                // Example: with the current location Left, the text offers "to right"; any other
                // value, not only Right, offers "to left".
                return (stackModel.MagnetLocation == StackDrawerMagnetPlateLocation.Left) ? TerminalResources.MenuItem_SetStackMagnetPlateLocationToRight : TerminalResources.MenuItem_SetStackMagnetPlateLocationToLeft;
            }
        }
        public override bool HasPermission(AccessLevels role)
        {
            // Treats AccessLevels as bit flags: a role passes if it carries the technician bit or
            // the expert bit. A role with only other bits set gives 0 and fails.
            return ((role & AccessLevels.TechnicianUser) | (role & AccessLevels.ExpertUser)) > 0;
        }
   
        public override bool IsAvailable
        {
            get
            {
                var controller = this.screenModel.Controller;
                if (controller == null)
                {
                    return false;
                }
                // The && order matters: MachineObject is null-checked before its description is
                // read, and the drawer check runs last.
                return this.HasPermission(controller.UserRole) && this.screenModel.MachineObject != null && this.screenModel.MachineObject.MachineObjectDescription.HasCapability(
                    "IStack") && this.stackModel.HasDrawers();
            }
        }
   
        public override bool IsExecutable
        {
            get
            {
                if (this.screenModel.Controller == null) return false;
                // Unlike the idle-only checks in other actions, this one also accepts a waiting
                // machine.
                return this.screenModel.IsMachineIdleOrWaiting() && this.screenModel.MachineObject != null && this.stackModel.HasDrawers();
            }
        }
   
        public override void Execute()
        {
            // Any value other than Left becomes Left, so repeated executions alternate between the
            // two sides.
            this.stackModel.MagnetLocation = this.stackModel.MagnetLocation == StackDrawerMagnetPlateLocation.Left
                                                 ? StackDrawerMagnetPlateLocation.Right
                                                 : StackDrawerMagnetPlateLocation.Left;
        }
    }
}
