/*
 * Starts a SetupModulesWorkflow for the one machine object shown on a module screen. Only
 * technician or expert roles see the action, and it runs only while the machine is idle and the
 * screen is not in edit mode.
 */
using System;
using System.Collections.Generic;
using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;

using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;

using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    internal class SetupPalModuleUserAction : AbstractUserAction
    {
        /// <summary>
        /// The logger is named after the full type name and shared by all instances.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(SetupPalModuleUserAction).FullName);

        public SetupPalModuleUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_SetupPalModule, menuPath)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            this.screenModel = screenModel;
        }

        public override bool HasPermission(AccessLevels role)
        {
            // Bitwise test: a role passes if it carries the technician bit or the expert bit.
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

                return this.HasPermission(controller.UserRole);
            }
        }

        public override bool IsExecutable
        {
            get
            {
                if (this.screenModel.Controller == null)
                {
                    return false;
                }
                // Requires strict idle; a waiting machine does not qualify here.
                return this.screenModel.IsMachineIdle() && !this.screenModel.IsInEditMode;
            }
        }

        public override void Execute()
        {
            var controller = this.screenModel.Controller;
            if (controller == null)
            {
                return;
            }

            // Only a PalException thrown while building or starting the workflow is caught; it is
            // logged with no dialog shown, and any other exception propagates to the caller.
            try
            {
                // The workflow takes a list, so the single screen object is wrapped in a
                // one-element list.
                var workflow = new SetupModulesWorkflow(controller, new List<IMachineObjectData>() { this.screenModel.MachineObject });
                controller.StartWorkflow(workflow);
            }
            catch (PalException ex)
            {
                logger.ErrorException("Operation failed: ", ex);
            }
        }
    }
}
