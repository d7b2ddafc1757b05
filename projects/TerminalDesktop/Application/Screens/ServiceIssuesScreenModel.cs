/*
 * Builds the service-issues task list: one task per incomplete composite and one per missing
 * device reported by the maintenance service, each starting a workflow for that object when run.
 * Building the list also tries to lock the maintenance resource and stores the result in
 * CanBeEdited, which, together with HasPermission, decides whether a task can run. Back and Home
 * both leave the screen through FinishHandlingServiceIssues. That method reboots when a restart is
 * pending and maintenance mode can be acquired; otherwise it ends maintenance mode and returns
 * home.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.PalPlusApi;
using NLog;
using System.Globalization;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    internal class ServiceIssuesScreenModel : TaskListScreenModel
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ServiceIssuesScreenModel).FullName);

        #region overrides

        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_ServiceIssues;
            }
        }

        public override IUserAction DefaultUserAction
        {
            // A new action instance is created on every read.
            get { return new DeactivateServiceIssuesScreenUserAction(this, new string[0]); }
        }

        /// <summary>
        /// Gets a value identifing the processing text of the model
        /// </summary>
        public override string InstructionText
        {
            get
            {
                // The text depends only on whether at least one task exists.
                if (this.TaskList.Any())
                {
                    return TerminalResources.InfoText_ServiceIssues;
                }

                return TerminalResources.InfoText_NoServiceIssues;
            }
        }

        /// <summary>
        /// Gets all tasks the service engineer has to perform
        /// </summary>
        /// <returns>A list of all pending task items</returns>
        protected override IEnumerable<TaskItem> CreateTasks()
        {

            TerminalController controller = this.Controller;
            if (controller == null)
            {
                // Without a controller, an empty list is returned and CanBeEdited is left
                // unchanged.
                return new TaskItem[0];
            }
            // update can be edited according to permissions
            CanBeEdited = controller.LockMaintenanceResource();
            // CanBeEdited, set from the lock attempt above, is read later by every task's
            // executability check, not frozen when the task is built.
            var taskItems = new List<TaskItem>();
            try
            {
                foreach (var incomplete in controller.MachineServices.MaintenanceService.GetIncompleteComposites())
                {
                    // A per-iteration copy, so each workflow lambda captures its own composite and
                    // not the shared loop variable.
                    var incompleteCopy = incomplete;
                    taskItems.Add(new TaskItem(
                        incomplete.ObjectName,
                        String.Format(CultureInfo.InvariantCulture, TerminalResources.Task_IncompleteModule, incomplete.ObjectName),
                        () =>
                        {
                            var workflow = new IncompleteModuleWorkflow(controller, incompleteCopy);
                            controller.StartWorkflow(workflow);
                        }, incomplete, () => true, () => CanBeEdited && HasPermission()));
                }
                foreach (var missingDevice in controller.MachineServices.MaintenanceService.GetMissingDevices())
                {
                    var missingDeviceCopy = missingDevice;
                    taskItems.Add(new TaskItem(missingDevice.ObjectName, String.Format(CultureInfo.InvariantCulture,TerminalResources.Task_MissingModule, missingDevice.ObjectName), () =>
                    {
                        var workflow = new MissingModuleWorkflow(controller, missingDeviceCopy);
                        controller.StartWorkflow(workflow);
                    }, missingDevice, () => true, () => CanBeEdited && HasPermission()));
                }
            }
            catch (PalOperationFailedException exc)
            {
                // Only PalOperationFailedException is caught. Tasks added before the failure are
                // kept, so an error while reading missing devices still returns the incomplete
                // composites.
                logger.Error(CultureInfo.InvariantCulture, "Could not read incomplete composite or replacements.", exc);
            }
            return taskItems;
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Called when the screen has been deactivated
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Back and Home skip the base handling; both finish the screen the same way.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            this.FinishHandlingServiceIssues();
        }

        public override void HandleHomeButtonPressed()
        {
            this.FinishHandlingServiceIssues();
        }

        #endregion

        public bool HasPermission()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return false;
            }

            // Flag test: the result is nonzero if the role contains the Administrator or
            // Technician bit. For example, Technician alone gives true, and a role with neither
            // bit gives 0 and so false.
            return (controller.UserRole & (AccessLevels.Administrator | AccessLevels.Technician)) > 0;
        }

        internal void FinishHandlingServiceIssues()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // notify the user about the restart hint
            if (controller.IsRestartNeeded)
            {
                // The restart hint is shown before any attempt to reboot.
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, TerminalResources.DialogTitle_ServiceIssues, ModelTranslations.FormatMessage(MessagesKeys.MessageRestartRobot));

                // go on only if the maintenance mode can be set, if not the terminal is busy
                if (controller.TryAcquireMaintenanceMode())
                {
                    // Returns right after requesting the reboot, without ending maintenance mode
                    // or changing the screen.
                    controller.RebootSystem();
                    return;
                }
            }
            // Reached when no restart is needed or when maintenance mode could not be acquired.
            EndMaintenanceMode();
            controller.ActivateHomeScreen();
        }
    }
}
