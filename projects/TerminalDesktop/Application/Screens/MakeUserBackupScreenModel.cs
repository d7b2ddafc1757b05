/*
 * Runs a text-entry screen where the user types a comment and then starts a user backup on the
 * machine with it. The constructor wires the actions: a backup action as the default, an Exit
 * action that takes its place after success, and edit actions that are blocked while a backup runs
 * or once it has ended. CreateUserBackupAsync enters maintenance mode and backup-restore mode,
 * then starts a long-running task that calls the maintenance service, while a timer raises a
 * displayed progress count every 1500 ms. Continuations scheduled on the synchronization context
 * captured at start report failure or success and then stop the timer, clear the running flag and
 * end maintenance mode. The shared taskStatus goes back to the previous screen on exit, and its
 * IsClosed flag is set only when the backup succeeded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    [Guid("AD09BC32-2535-4CAB-B6FB-AF1E45D3B3BB")]
    public class MakeUserBackupScreenModel : EnterTextScreenModel
    {
        /// <summary>
        /// Hides the base logger so that entries from this screen carry this type's name.
        /// </summary>
        new private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(MakeUserBackupScreenModel).FullName);

        // interval used to simulate a makeUserBackup progress
        private const int ProgressTimerIntervalValue = 1500;
        // base value used to update the makeUserBackup progress
        private const int ProgressCounterUpdateValue = 1;

        /// <summary>
        /// Set only after maintenance and backup-restore mode were both entered, and cleared by
        /// HandleMakeBackupEnded.
        /// </summary>
        private bool isBackupRunning;
        /// <summary>
        /// Set once the backup task has ended, whether it failed or succeeded; nothing resets it,
        /// so the edit actions stay disabled for the rest of this screen's life.
        /// </summary>
        private bool isBackupFinished;
        /// <summary>
        /// Simulated progress shown in the prompt, not the real state of the backup; it is reset to
        /// 0 at every start.
        /// </summary>
        private int progress;
        /// <summary>
        /// Handed to the previous screen on exit; IsClosed is set only in the success continuation,
        /// so the caller can tell whether a backup completed.
        /// </summary>
        private readonly TaskListScreenModel.TaskStatus taskStatus = new TaskListScreenModel.TaskStatus();
        /// <summary>
        /// A Windows Forms timer, so UpdateProgress runs on the UI thread; it is enabled only while
        /// a backup runs.
        /// </summary>
        private readonly Timer timer = new Timer();

        #region Constructor

        /// <summary>
        /// An empty comment is allowed here; HandleScreenCreated later fills it with the system
        /// name.
        /// </summary>
        public MakeUserBackupScreenModel()
        : this(string.Empty)
        { }

        public MakeUserBackupScreenModel(string comment)
        {
            // Null is rejected, but an empty string is accepted.
            if (comment == null) throw new ArgumentNullException("comment");

            timer.Interval = ProgressTimerIntervalValue;
            timer.Tick += UpdateProgress;

            progress = 0;
            // The comment becomes the initial text, which is later sent along with the backup
            // request.
            text = comment;

            Prompt = TerminalResources.Prompt_MakeUserBackup;
            DescriptionText = TerminalResources.DescriptionText_MakeUserBackup;

            ////////////
            // Menu-Items & Buttons
            TextLength = 20;

            //Make backup
            MakeBackupUserAction = new GenericUserAction
            {
                Name = "MakeBackup",
                Text = TerminalResources.MenuItem_Backup,
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => IsMachineIdleOrWaiting() && !IsInEditMode && !IsBackupRunning,
                ActionMethod = CreateUserBackupAsync
            };

            // Becomes the default action only after a successful backup, so that confirming then
            // leaves the screen.
            ExitUserAction = new GenericUserAction
            {
                Name = "Exit",
                Text = TerminalResources.MenuItem_Exit,
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => true,
                ActionMethod = FinishBackup
            };

            // At first the default action starts the backup, which can run only when the machine
            // is idle or waiting, the screen is not in edit mode and no backup is running.
            OverrideDefaultAction(MakeBackupUserAction);

            // The edit actions forward to the base handlers by name, and they also refuse to run
            // once a backup has finished, so the comment is frozen after the backup.
            var insertSpace = new GenericUserAction
            (
                "InsertSpace",
                TerminalResources.MenuItem_InsertSpace,
                () => { HandleUserActionFired("InsertCharacter"); },
                () => true,
                () => IsMachineIdleOrWaiting() && !IsInEditMode && !IsBackupRunning &&  !IsBackupFinished
            )
            {
                MenuPath = new string[0]
            };

            var deleteCharacter = new GenericUserAction
             (
                 "DeleteCharacter",
                 TerminalResources.MenuItem_DeleteCharacter,
                () => { HandleUserActionFired("DeleteCharacter"); },
                () => true,
                () => IsMachineIdleOrWaiting() && !IsInEditMode && !IsBackupRunning && !IsBackupFinished
             )
            {
                MenuPath = new string[0]
            };

            var clearText = new GenericUserAction(
                "ClearText",
                TerminalResources.MenuItem_ClearText,
                () => { HandleUserActionFired("ClearText"); },
                () => true,
                () => IsMachineIdleOrWaiting() && !IsInEditMode && !IsBackupRunning && !IsBackupFinished
            )
            {
                MenuPath = new string[0]
            };

            //override defaultMenus
            OverrideDefaultActions(
                new List<IUserAction>
                {
                    insertSpace,
                    deleteCharacter,
                    clearText
                });
        }

        #endregion //Constructor

        #region Screen-Model-Behavior

        public override string StatusText => TerminalResources.StatusText_MakeUserBackup;

        /// <summary>
        /// Gets a value indicating whether an operation triggered by the "Backup"-user action is currently running.
        /// </summary>
        /// <remarks>
        /// This property is required to decide whether "make backup" user action is available / executable or not.
        /// </remarks>
        public bool IsBackupRunning
        {
            get { return this.isBackupRunning; }
            // Raising ActionsChanged here makes the UI check again which actions can run when a
            // backup starts or stops.
            protected set
            {
                this.isBackupRunning = value;
                OnActionsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets a value whether a backup operation started by this screen has been finished (even if terminated with errors occurred).
        /// </summary>
        private bool IsBackupFinished
        {
            get { return this.isBackupFinished; }
            // No change event is raised here; the OnTerminate continuation calls OnActionsChanged
            // after HandleMakeBackupEnded has set this flag.
            set
            {
                this.isBackupFinished = value;
            }
        }

        public void FinishBackup()
        {
            var controller = Controller;
            if (controller == null)
                return;

            // Passes taskStatus whatever its state, so leaving without a backup returns IsClosed
            // as false.
            controller.ActivatePreviousScreen(taskStatus);
        }
        #endregion //Screen-Model-Behaviour

        #region Overridden-User-Action-Handler

        /// <summary>
        /// Handler for user-action Back.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            var controller = Controller;
            if (controller == null)
                return;

            // Any operation of this dialog may not be closed, when a backup operation is still running
            if (IsBackupRunning)
            {
                // Checked before the edit-mode check, so while a backup runs, Back neither cancels
                // editing nor leaves the screen.
                return;
            }

            // The "Escape"-key is synonym to "Cancel" button and "F4" function-key if this screen is currently in "EditText" mode!
            if (IsInEditMode)
            {
                // In edit mode, Back cancels the text edit instead of leaving the screen.
                OnPropertyChanged(TextEditingCancelled);
                return;
            }

            controller.ActivatePreviousScreen(taskStatus);
        }

        public override void HandleHomeButtonPressed()
        {
            // The "Home"-key is not allowed while a backup job is running.

            if (IsBackupRunning)
            {
                return;
            }

            base.HandleHomeButtonPressed();
        }

        public override void HandleBothFunctionButtonsPressed()
        {
            // Any reset operations may not be started, when a backup operation is already running or in edit mode!
            if (IsBackupRunning || IsInEditMode)
            {
                // Both function buttons are ignored while editing or during a backup.
                return;
            }

            base.HandleBothFunctionButtonsPressed();
        }

        /// <summary>
        /// Handler for user-action Stop.
        /// </summary>
        public override void HandleStopButtonPressed()
        {
            // Disable "Stop"-function
        }

        #endregion //Overridden-User-Action-Handler

        #region Create a UserBackup Methods

        /// <summary>
        /// Create a UserBackup job asynchronously with the specified user defined comment.
        /// </summary>
        public void CreateUserBackupAsync()
        {
            var controller = Controller;
            if (controller == null)
                return;

            // Captured before the task is created, so the continuations run on the thread that
            // called this method; they touch the timer, the prompt and the dialogs.
            TaskScheduler syncSheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // Created but not started; it is started only after both modes have been entered.
            Task backupTask = new Task(() =>
            {
                // Text is read on the worker thread at the moment the task runs.
                controller.MachineServices.MaintenanceService.CreateUserBackup(
                    controller.MachineServices.ControlService.ClientId, Text);
            }, null, TaskCreationOptions.LongRunning);

            backupTask.ContinueWith(new Continuation
            {
                OnFail = task =>
                {
                    // On failure, editing and the original prompt come back so the user can try
                    // again; the running flag is cleared in OnTerminate.
                    logger.ErrorException("Error while creating user backup: ", task.Exception);
                    timer.Enabled = false;
                    CanBeEdited = true;
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell
                        , TerminalResources.DialogTitle_MakeUserBackup
                        , ModelTranslations.FormatMessage(MessagesKeys.MessageMakeBackupFailed));
                    Prompt = TerminalResources.Prompt_MakeUserBackup;
                },
                OnSucceed = task =>
                {
                    // On success, the shared status is marked closed, the default action changes
                    // to Exit and the prompt shows the finished message.
                    taskStatus.IsClosed = true;
                    OverrideDefaultAction(ExitUserAction);
                    Prompt = ModelTranslations.FormatMessage(MessagesKeys.MessageMakeBackupFinished);
                },
                OnTerminate =
                    task =>
                    {
                        // Cleanup shared by both outcomes; maintenance mode ends only here once
                        // the task has started.
                        HandleMakeBackupEnded();
                        EndMaintenanceMode();
                        OnActionsChanged(EventArgs.Empty);
                    },
            }, syncSheduler);

            // start maintenance mode
            try
            {
                // A false result means the machine is busy: a dialog is shown and the task never
                // starts.
                if (StartMaintenanceMode())
                {
                    // Enter backup restore mode
                    controller.MachineServices.ControlService.EnterBackupRestoreMode(ClientId);

                    // The flags are set before Start, so the screen is locked before the worker
                    // begins; the prompt opens at 0.
                    IsBackupRunning = true;
                    CanBeEdited = false;
                    timer.Enabled = true;
                    progress = 0;
                    Prompt = ModelTranslations.FormatMessage(MessagesKeys.MessageMakeBackupInProgress, new object[] { progress });
                    OnActionsChanged(EventArgs.Empty);
                    backupTask.Start();
                }
                else
                {
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell
                        , TerminalResources.DialogTitle_MakeUserBackup
                        , ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                }
            }
            catch (PalException e)
            {
                // A PalException from either mode call leaves IsBackupRunning false, because that
                // flag is set only after both calls; maintenance mode is ended here instead.
                logger.ErrorException("Could not enter backup restore mode. ", e);
                EndMaintenanceMode();
                ScreenHelper.ShowErrorDialog(controller.TerminalShell
                    , TerminalResources.DialogTitle_MakeUserBackup, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
            }
        }

        /// <summary>
        /// Gets a value which represents if the backup operation is done or finished.
        /// </summary>
        public bool IsBackupDone
        {
            // True only after a successful backup.
            get { return this.taskStatus.IsClosed; }
        }

        #endregion //Create-User-Methods

        /// <summary>
        /// Called when the backup operation is finished with an error/cancellation or successful completion). 
        /// </summary>
        private void HandleMakeBackupEnded()
        {
            // Stops the simulated progress and frees the Back, Home and backup actions through the
            // IsBackupRunning setter.
            this.timer.Enabled = false;
            this.IsBackupRunning = false;
            this.IsBackupFinished = true;
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = Controller;
            if (controller == null)
                return;

            // Editing is on from the start; it is turned off only while a backup runs.
            CanBeEdited = true;

            if (String.IsNullOrEmpty(text))
            {
                try
                {
                    // Get current system name
                    var systemInfo = controller.MachineServices.DataService.GetSystemInformation();
                    // If this call throws a PalException, the text stays empty and only the error
                    // is logged.
                    text = systemInfo.Name;
                }
                catch (PalException exception)
                {
                    logger.ErrorException("Internal error while getting system information: ", exception);
                }
            }
        }

        private void UpdateProgress(object sender, EventArgs e)
        {
            // Adds 1 per 1500 ms tick, and the display is capped at 99: after 120 ticks (180 s)
            // progress holds 120 but the prompt shows 99, and only the success message replaces
            // it.
            this.progress = this.progress + ProgressCounterUpdateValue;
            Prompt = ModelTranslations.FormatMessage(MessagesKeys.MessageMakeBackupInProgress, new object[] { this.progress < 100 ? this.progress : 99 });
        }
        /// <summary>
        /// Both are set once in the constructor.
        /// </summary>
        public IUserAction MakeBackupUserAction { get; private set; }
        public IUserAction ExitUserAction { get; private set; }

    } // End of class MakeUserBackupScreenModel
}// End of namespace
