/*
 * Menu action that opens the details of the selected method. The label is rebuilt from the current
 * selection on each read. The action is offered only with a controller, a non-empty method list
 * and a selection, and it runs only while the machine is idle or waiting. Execute delegates to the
 * method list model's ShowDetails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
    /// <summary>
    /// User Action to edit a Method
    /// </summary>
    internal class EditMethodUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(EditMethodUserAction).FullName);

        /// <summary>
        /// Owning method list, never null after construction; supplies selection, list contents,
        /// controller and machine state.
        /// </summary>
        private readonly MethodListScreenModel methodListScreenModel;

        public EditMethodUserAction(MethodListScreenModel methodListScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_DeleteModule, menuPath)
        {
            if (methodListScreenModel == null)
            {
                throw new ArgumentNullException("methodListScreenModel");
            }
            this.methodListScreenModel = methodListScreenModel;
        }

        public override string Text
        {
            get
            {
                string scriptName = string.Empty;
                // With no selection the placeholder is empty; otherwise it is the selected name up
                // to its first dot, so "a.b" shows "a".
                if (!string.IsNullOrEmpty(methodListScreenModel.SelectedMethod))
                {
                    scriptName = methodListScreenModel.SelectedMethod.Split('.').ElementAt(0);
                }

                return string.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_Edit, scriptName);
            }
        }

        public override bool HasPermission(AccessLevels role)
        {
            // Every role is permitted; list contents and selection decide availability.
            return true;
        }

        public override bool IsAvailable
        {
            get
            {
                TerminalController controller = methodListScreenModel.Controller;
                if (controller == null)
                {
                    return false;
                }
                // An empty method list hides the action regardless of the selection string.
                if (methodListScreenModel.MethodList.Count() == 0)
                {
                    return false;
                }
                return this.HasPermission(controller.UserRole) && (!string.IsNullOrEmpty(methodListScreenModel.SelectedMethod));
            }
        }

        public override bool IsExecutable
        {
            get { return methodListScreenModel.IsMachineIdleOrWaiting() && (!string.IsNullOrEmpty(methodListScreenModel.SelectedMethod)); }
        }

        public override void Execute()
        {
            // Delegates entirely to the list model, without a controller check here.
            methodListScreenModel.ShowDetails();
        }
    }
}
