/*
 * Menu action that opens the script-type list as a dialog screen from the method list. The owning
 * MethodListScreenModel supplies the controller, read fresh on each call, and the machine state.
 * The action is offered when a controller exists and its role passes HasPermission. It can run
 * while the machine is idle or waiting, and each Execute creates a new view and model.
 */
using System;
using System.Collections.Generic;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
    /// <summary>
    /// User Action to activate ScriptTypeListScreen
    /// </summary>
    internal class ActivateScriptTypeListScreenUserAction : AbstractUserAction
    {
        /// <summary>
        /// Owning screen model, never null after construction; the source of the controller and
        /// machine state.
        /// </summary>
        private readonly MethodListScreenModel methodListScreenModel;

        public ActivateScriptTypeListScreenUserAction(MethodListScreenModel methodListScreenModel, IEnumerable<string> menuPath)
            : base("New Method", menuPath)
        {
            if (methodListScreenModel == null)
            {
                throw new ArgumentNullException("methodListScreenModel");
            }
            this.methodListScreenModel = methodListScreenModel;
        }

        public override string Text
        {
            get { return TerminalResources.MenuItem_NewMethod; }
        }

        public override bool HasPermission(AccessLevels role)
        {
            // True when the role has any of the Customer, Operator or Service flags set; a role
            // with none of them is refused.
            return ((role & (AccessLevels.Customer | AccessLevels.Operator | AccessLevels.Service)) != 0);
        }

        public override bool IsAvailable
        {
            get
            {
                TerminalController controller = methodListScreenModel.Controller;
                // Without a controller there is no role to test, so the action is unavailable.
                if (controller == null)
                {
                    return false;
                }
                return this.HasPermission(controller.UserRole);
            }
        }

        public override bool IsExecutable
        {
            get { return methodListScreenModel.IsMachineIdleOrWaiting(); }
        }

        public override void Execute()
        {
            TerminalController controller = methodListScreenModel.Controller;
            // Execute silently does nothing when no controller is attached.
            if (controller == null)
            {
                return;
            }
            controller.ActivateDialogScreen(new ScriptTypeListScreenView(), new ScriptTypeListScreenModel());
        }
    }
}
