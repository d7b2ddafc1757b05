/*
 * Menu action that copies the selected job under a new name entered in a dialog. The label,
 * availability and executability are recomputed from the job list's current selection on every
 * read. Execute captures the selected job name and opens a name dialog prefilled with that name's
 * part before the first dot. It installs a GenericUserAction whose action calls CopyJob. CopyJob
 * validates the new name, takes the machine-object lock and asks the script storage service to
 * copy, then returns to the previous screen or shows a dialog explaining why nothing was copied.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
    /// <summary>
    /// User Action to Copy a Job
    /// </summary>
    internal class CopyJobUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(CopyJobUserAction).FullName);

        /// <summary>
        /// Owning job list, never null after construction; the source of the selection, controller
        /// and machine state.
        /// </summary>
        private readonly JobListScreenModel jobListScreenModel;

        public CopyJobUserAction(JobListScreenModel jobListScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_DeleteModule, menuPath)
        {
            if (jobListScreenModel == null)
            {
                throw new ArgumentNullException("jobListScreenModel");
            }
            this.jobListScreenModel = jobListScreenModel;
        }

        /// <summary>
        /// Gets the text of the user action.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "Catch run-time exception to provide correct info.")]
        public override string Text
        {
            get
            {
                string jobName = string.Empty;
                // With no selection the label's placeholder gets an empty string; a selected
                // "Stack.job" yields "Stack".
                if (!string.IsNullOrEmpty(jobListScreenModel.SelectedJob))
                {
                    jobName = jobListScreenModel.SelectedJob.Split('.').ElementAt(0);
                }

                return string.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_CopyJob, jobName);
            }
        }

        public override bool HasPermission(AccessLevels role)
        {
            // Every role is permitted, so availability depends only on a controller and a
            // selection.
            return true;
        }

        public override bool IsAvailable
        {
            get
            {
                TerminalController controller = jobListScreenModel.Controller;
                if (controller == null)
                {
                    return false;
                }
                return this.HasPermission(controller.UserRole) && (!string.IsNullOrEmpty(jobListScreenModel.SelectedJob));
            }
        }

        public override bool IsExecutable
        {
            // Copying a job requires the machine to be idle, not merely idle or waiting, and a job
            // to be selected.
            get { return jobListScreenModel.IsMachineIdle() && (!string.IsNullOrEmpty(jobListScreenModel.SelectedJob)); }
        }

        public override void Execute()
        {
            TerminalController controller = jobListScreenModel.Controller;
            if (controller == null)
            {
                return;
            }

            // Captured now, so the copy uses this job even if the list selection changes while the
            // dialog is open.
            string sourceJob = jobListScreenModel.SelectedJob;
            SetMethodNameScreenModel editTextScreen = new SetMethodNameScreenModel();
            editTextScreen.OverrideStatusText(TerminalResources.StatusText_EnterNewName);
            editTextScreen.DescriptionText = TerminalResources.DescriptionText_AddModule;
            editTextScreen.Prompt = TerminalResources.Prompt_CopyModule;
            try
            {
                // Prefills the entry with the source name cut at its first dot, as a starting
                // point for the new name.
                editTextScreen.Text = sourceJob.Split('.').ElementAt(0);
            }
            catch (PalException e)
            {
                logger.Error(CultureInfo.InvariantCulture, "Can not generate object name: " + e.Message);
                // If a PalException occurs, the entry starts empty instead.
                editTextScreen.Text = string.Empty;
            }

            // Copy counts as executable only when the dialog is not in edit mode and the entry is
            // non-empty; both lambdas read editTextScreen each time they are called.
            GenericUserAction genericUserAction = new GenericUserAction { Name = "Copy", Text = TerminalResources.MenuItem_Copy, ActionMethod = () => this.CopyJob(sourceJob, editTextScreen), IsAvailableMethod = () => true, IsExecutableMethod = () => !editTextScreen.IsInEditMode && !string.IsNullOrEmpty(editTextScreen.Text), MenuPath = new string[] { } };
            editTextScreen.OverrideDefaultAction(genericUserAction);
            // Sets the dialog's text length to 15.
            editTextScreen.TextLength = 15;
            controller.ActivateDialogScreen(new SetMethodNameScreenView(), editTextScreen);
        }

        private void CopyJob(string sourceJobName, SetMethodNameScreenModel editTextScreen)
        {
            if (editTextScreen == null)
            {
                throw new ArgumentNullException("editTextScreen");
            }
            if (string.IsNullOrEmpty(sourceJobName))
            {
                throw new ArgumentNullException("sourceMethodName");
            }
            // The controller is taken from the dialog model, not the job list; without one nothing
            // happens.
            TerminalController controller = editTextScreen.Controller;
            if (controller == null)
            {
                return;
            }

            // The entered name's format is checked first; an invalid name is logged and reported
            // without touching storage.
            if (editTextScreen.ValidateChildMachineObjectName())
            {
                // If the machine-object lock cannot be obtained, an info dialog shows the busy
                // message and nothing is copied.
                if (editTextScreen.LockResourceToAccessMachineObjects())
                {
                    try
                    {
                        // Copies under the entered name; on success maintenance is stopped and the
                        // previous screen is activated.
                        controller.MachineServices.ScriptStorageService.CopyJob(sourceJobName, editTextScreen.Text);
                        editTextScreen.StopMaintenance();
                        controller.ActivatePreviousScreen();
                    }
                    catch (PalException e)
                    {
                        // On a PalException, maintenance is still stopped and the dialog remains,
                        // with a copy-failed error shown over it.
                        logger.Error(CultureInfo.InvariantCulture, "Could not copy job {0} to {1}. Reason: {2}", sourceJobName, editTextScreen.Text, e.Message);
                        editTextScreen.StopMaintenance();
                        ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, TerminalResources.DialogText_CopyJobFailed);
                    }
                }
                else
                {
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
            }
            else
            {
                logger.Error(CultureInfo.InvariantCulture, "wrong job name selected: " + editTextScreen.Text);
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageFormatOfNameInvalid));
            }
        }
    }
}
