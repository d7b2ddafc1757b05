/*
 * Lets the user pick a backup archive and restore it on the machine. When the screen is shown, the
 * archive list is fetched from the maintenance service, and the instruction text is chosen from
 * the list's size. The view listens for the two property-change names and sets SelectedArchive as
 * the user picks an entry. Running the restore user action calls RestoreBackupAsync, which enters
 * maintenance and backup-restore mode, runs the service call on a long-running task and handles
 * the outcome on the caller's synchronization context. IsRestoreRunning is shared by that flow,
 * the action's executability check and the Back/Home handlers, which it blocks while true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class RestoreBackupScreenModel : ApplicationScreenModelBase
    {
        #region Protected interface

        /// <summary>
        /// The view matches incoming property names against this constant and
        /// BackupArchivesChanged, so both sides must use the same strings for the label and list to
        /// refresh.
        /// </summary>
        public const string InstructionInfoChanged = "InstructionText";

        public const string BackupArchivesChanged = "BackupArchives";

        #endregion

        #region Private fields

        /// <summary>
        /// Starts as an empty string rather than null, so the label has text before
        /// SetInstructionInfo first runs.
        /// </summary>
        private string instructionText = string.Empty;

        /// <summary>
        /// The same list instance is kept for the screen's lifetime. The BackupArchives getter
        /// hands out this live list, and its setter replaces the contents in place.
        /// </summary>
        private readonly List<BackupArchiveData> backupArchives = new List<BackupArchiveData>();

        private bool isRestoreRunning;

        #endregion

        #region Interface ApplicationScreenModelBase

        public override string StatusText
        {
            get { return TerminalResources.StatusText_RestoreBackup; }
        }

        public override IUserAction DefaultUserAction
        {
            get { return this.RestoreBackupUserAction; }
        }

        #endregion

        #region Public interface

        public string InstructionText
        {
            get { return this.instructionText; }

            protected set
            {
                // Raises the change only when the text really differs, so setting the same message
                // twice in a row notifies the view once.
                if (this.instructionText == null || !this.instructionText.Equals(value))
                {
                    instructionText = value;
                    OnPropertyChanged(InstructionInfoChanged);
                }
            }
        }

        public IEnumerable<BackupArchiveData> BackupArchives
        {
            get
            {
                return backupArchives;
            }
            protected set
            {
                // A null value is ignored and leaves the current archives and the view as they
                // are. Any other sequence replaces the whole list and notifies the view, even if
                // the contents are unchanged.
                if (value != null)
                {
                    backupArchives.Clear();
                    backupArchives.AddRange(value);
                    OnPropertyChanged(BackupArchivesChanged);
                }
            }
        }

        /// <summary>
        /// Set by the view when an entry is selected and reset to null when the screen is created;
        /// the restore action is executable only while it is non-null.
        /// </summary>
        public BackupArchiveData SelectedArchive { get; set; }

        public bool IsRestoreRunning
        {
            get { return this.isRestoreRunning; }
            protected set
            {
                isRestoreRunning = value;
                // Raising the actions change lets the UI re-query the restore action's
                // IsExecutableMethod, which depends on this flag.
                OnActionsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns without doing anything if there is no controller or no archive is selected. The
        /// continuation is bound to the synchronization context current at call time, so the
        /// outcome handlers (dialogs, property changes) run there and not on the worker thread.
        /// </summary>
        public void RestoreBackupAsync()
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // do not restore if there is no selected archive
            if (this.SelectedArchive == null)
            {
                return;
            }

            // The task is only built here. It runs only after task.Start() below, which is reached
            // only once maintenance and backup-restore mode have been entered. The body reads
            // SelectedArchive when it executes.
            Task task = new Task(delegate
            {
                controller.MachineServices.MaintenanceService.RestoreBackup(
                    controller.MachineServices.ControlService.ClientId,
                    this.SelectedArchive);
            },
            null,
            CancellationToken.None,
            TaskCreationOptions.LongRunning,
            TaskScheduler.Default);

            // The continuation is attached before the task starts. Both failure branches clear
            // IsRestoreRunning, restore the default instruction text and end maintenance mode,
            // which leaves the screen usable for another attempt.
            task.ContinueWith(
                new Continuation
                {
                    OnRefuse = delegate(Task continuedTask)
                    {
                        logger.ErrorException("Could not initiate restore.", continuedTask.Exception);
                        this.IsRestoreRunning = false;
                        ScreenHelper.ShowErrorDialog(
                            controller.TerminalShell,
                            TerminalResources.DialogTitle_RestoreBackup,
                            ModelTranslations.FormatMessage(MessagesKeys.MessageRestoreBackupFailed));
                        this.InstructionText = TerminalResources.InfoText_RestoreBackup;
                        EndMaintenanceMode();
                    },
                    OnFail = delegate(Task continuedTask)
                    {
                        logger.ErrorException("Could not initiate restore.", continuedTask.Exception);
                        this.IsRestoreRunning = false;
                        // An invalid-resource exception gets the incompatible-backup message; any
                        // other failure gets the generic restore-failed message.
                        if (continuedTask.Exception is PalInvalidResourceException)
                        {
                            ScreenHelper.ShowErrorDialog(
                                controller.TerminalShell,
                                TerminalResources.DialogTitle_RestoreBackup,
                                ModelTranslations.FormatMessage(MessagesKeys.MessageRestoreBackupIncompatible));
                        }
                        else
                        {
                            ScreenHelper.ShowErrorDialog(
                                controller.TerminalShell,
                                TerminalResources.DialogTitle_RestoreBackup,
                                ModelTranslations.FormatMessage(MessagesKeys.MessageRestoreBackupFailed));
                        }
                        this.InstructionText = TerminalResources.InfoText_RestoreBackup;
                        EndMaintenanceMode();
                    },
                    OnSucceed = delegate
                    {
                        // On success, maintenance mode stays active if the user accepts the
                        // restart. It is ended only when the reboot is declined and the previous
                        // screen is reactivated.
                        this.IsRestoreRunning = false;
                        this.InstructionText = ModelTranslations.FormatMessage(MessagesKeys.MessagePreparingRestoreBackupFinished);

                        if (ScreenHelper.ShowConfirmationDialog(
                            controller.TerminalShell,
                            TerminalResources.DialogTitle_RestoreBackup,
                            ModelTranslations.FormatMessage(MessagesKeys.MessageRestartForRestore),
                            true).Action == MessageAction.Yes.Action)
                        {
                            controller.RebootSystem();
                        }
                        else
                        {
                            EndMaintenanceMode();
                            controller.ActivatePreviousScreen();
                        }
                    },
                },
                TaskScheduler.FromCurrentSynchronizationContext());

            try
            {
                // If maintenance mode cannot be started, the task is never started and the
                // robot-busy dialog is shown, with IsRestoreRunning still false.
                if (StartMaintenanceMode())
                {
                    controller.MachineServices.ControlService.EnterBackupRestoreMode(this.ClientId);

                    // Set before Start, so Back/Home and the restore action are blocked as soon as
                    // the work begins.
                    this.IsRestoreRunning = true;

                    // change status
                    this.InstructionText = ModelTranslations.FormatMessage(MessagesKeys.MessagePreparingRestoreBackupInProgress);
                    task.Start();
                }
                else
                {
                    ScreenHelper.ShowErrorDialog(
                        controller.TerminalShell,
                        TerminalResources.DialogTitle_RestoreBackup,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
            }
            catch (PalException exc)
            {
                // A PalException raised while entering maintenance or backup-restore mode ends
                // maintenance mode again and reports the robot as busy.
                logger.ErrorException("could not enter backup restore mode. ", exc);
                EndMaintenanceMode();
                ScreenHelper.ShowErrorDialog(
                    controller.TerminalShell,
                    TerminalResources.DialogTitle_RestoreBackup,
                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
            }
        }

        /// <summary>
        /// Null until HandleScreenCreated assigns it, so DefaultUserAction returns null before
        /// then.
        /// </summary>
        public IUserAction RestoreBackupUserAction { get; private set; }

        #endregion

        /// <summary>
        /// Back and Home are ignored while a restore runs; otherwise the base handling applies.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            // do not allow canceling or continuing the procedure if a restore operation is running
            if (this.IsRestoreRunning)
            {
                return;
            }

            base.HandleBackButtonPressed();
        }

        public override void HandleHomeButtonPressed()
        {
            // do not allow canceling or continuing the procedure if a restore operation is running
            if (this.IsRestoreRunning)
            {
                return;
            }
            base.HandleHomeButtonPressed();
        }

        /// <summary>
        /// Both-function and Stop are overridden with empty bodies, so these buttons have no effect
        /// on this screen.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
        }

        public override void HandleStopButtonPressed()
        {
        }

        #region Screen events (on behalf of TerminalFramwork)

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            this.SelectedArchive = null;
            // Example: with an archive selected, the machine idle and editing allowed, the action
            // becomes non-executable as soon as IsRestoreRunning is set to true.
            this.RestoreBackupUserAction = new GenericUserAction
            {
                Name = "RestoreBackup",
                Text = TerminalResources.MenuItem_Restore,

                IsAvailableMethod = () => true,

                IsExecutableMethod = () => this.CanBeEdited && this.IsMachineIdleOrWaiting() && this.SelectedArchive != null && !this.IsRestoreRunning,
                ActionMethod = this.RestoreBackupAsync
            };
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // can use the screen as long as there is no active procedure
            this.CanBeEdited = true; 
            // Archives are loaded before the instruction text is chosen, because
            // SetInstructionInfo reads the list count.
            this.LoadBackupArcives();
            this.SetInstructionInfo();
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        #endregion

        private void SetInstructionInfo()
        {
            // update info text
            this.InstructionText = this.backupArchives.Count > 0 ?
                TerminalResources.InfoText_RestoreBackup :
                ModelTranslations.FormatMessage(MessagesKeys.MessageNoBackupArchives);
        }

        private void LoadBackupArcives()
        {
            try
            {
                // ToList materializes the service result before the setter copies it into the
                // backing list.
                this.BackupArchives = MachineServices.MaintenanceService.GetBackupArchives().ToList();
            }
            catch (PalException exc)
            {
                logger.ErrorException("Can not get backup archives: ", exc);
                // On failure an empty list replaces the old one, so the view clears and
                // SetInstructionInfo then shows the no-archives message.
                this.BackupArchives = new List<BackupArchiveData>();
            }
        }

        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.ImportScriptScreenModel");
    }
}
