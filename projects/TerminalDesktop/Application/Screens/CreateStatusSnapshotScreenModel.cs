namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{

    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Screen model of a screen for making a status snapshot.
    /// </summary>
    public class CreateStatusSnapshotScreenModel : ApplicationScreenModelBase
    {
        /// <summary>
        /// Name of the changed text.
        /// </summary>
        public const string InstructionTextChanged = "InfoText";

        /// <summary>
        /// Time interval between two ticks in ms.
        /// </summary>
        private const int ProgressTimerIntervalValue = 6000;

        /// <summary>
        /// Increment of the progress counter.
        /// </summary>
        private const int ProgressCounterUpdateValue = 1;

        /// <summary>
        /// Logging instance.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(CreateStatusSnapshotScreenModel).FullName);

        /// <summary>
        /// Backup running flag.
        /// </summary>
        private bool isBackupRunning;

        /// <summary>
        /// Instruction text.
        /// </summary>
        private string instructionText = string.Empty;

        /// <summary>
        /// Timer for the progress display.
        /// </summary>
        private readonly Timer timer = new Timer();

        /// <summary>
        /// Progress counter.
        /// </summary>
        private int progress;

        /// <summary>
        /// Indicates if the diagnostic file was created.
        /// </summary>
        private bool isDiagnosticFileCreated;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateStatusSnapshotScreenModel"/> class.
        /// </summary>
        public CreateStatusSnapshotScreenModel()
        {
            // A tick fires every 6000 ms and raises the displayed percentage by one, so the count
            // is elapsed time rather than real progress; after 60 s the screen shows 10 %.
            this.timer.Interval = ProgressTimerIntervalValue;
            // The Windows Forms timer raises Tick on the UI thread, so UpdateProgress may set
            // InstructionText and notify the view directly.
            this.timer.Tick += this.UpdateProgress;

            this.progress = 0;

            // Creation is blocked while a backup runs; IsBackupRunning's setter raises
            // ActionsChanged so the button state is re-evaluated.
            this.CreateStatusSnapshotUserAction = new Telbezo.Palplus.LocalTerminal.UIFramework.GenericUserAction
                                                             {
                                                                 Name = "CreateStatusSnapshot",
                                                                 Text = Telbezo.Palplus.Resources.TerminalResources.MenuItem_Create,
                                                                 IsAvailableMethod = () => true,
                                                                 IsExecutableMethod = () => !this.IsBackupRunning,
                                                                 ActionMethod = this.CreateSnapshotAsync
                                                             };
            this.ExitUserAction = new Telbezo.Palplus.LocalTerminal.UIFramework.GenericUserAction
                                                             {
                                                                 Name = "Exit",
                                                                 Text = Telbezo.Palplus.Resources.TerminalResources.MenuItem_Exit,
                                                                 IsAvailableMethod = () => true,
                                                                 IsExecutableMethod = () => true,
                                                                 ActionMethod = this.ActivatePreviousScreen
                                                             };

            // The default action starts as create and is switched to exit only after a snapshot
            // has succeeded.
            this.DefaultUserAction = this.CreateStatusSnapshotUserAction;

            // Stays false until a snapshot succeeds, so a later activation keeps the finished
            // message instead of restoring the start instruction.
            this.isDiagnosticFileCreated = false;
        }

        /// <summary>
        /// Gets the status text.
        /// </summary>
        public override string StatusText
        {
            get { return Telbezo.Palplus.Resources.TerminalResources.StatusText_CreateStatusSnapshot; }
        }

        /// <summary>
        /// Gets a value indicating whether the backup is running.
        /// </summary>
        public bool IsBackupRunning
        {
            get
            {
                return this.isBackupRunning;
            }

            protected set
            {
                // Every change re-raises ActionsChanged because the create action's executable
                // state depends on this flag.
                this.isBackupRunning = value;
                this.OnActionsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handle back button related actions like return to upper menu.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            // disallow back button if backup task is still running
            if (this.IsBackupRunning)
            {
                // Leaving during a backup would drop the screen that ends maintenance mode in the
                // task's OnTerminate.
                return;
            }

            this.ActivatePreviousScreen();
        }

        /// <summary>
        /// Handle home button related actions like switch to start screen.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            // disallow home button if backup task is still running
            if (this.IsBackupRunning)
            {
                return;
            }

            base.HandleHomeButtonPressed();
        }

        /// <summary>
        /// Handles both function buttons pressed.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
            // Check if the task has not yet been finished
            if (!this.IsBackupRunning)
            {
                // Ignored while the backup runs, like back and home.
                base.HandleBothFunctionButtonsPressed();
            }
        }

        /// <summary>
        /// Handle stop button related activities.
        /// </summary>
        public override void HandleStopButtonPressed()
        {
            // handling of this button is not allowed
        }

        /// <summary>
        /// Gets the UI representation of the create action.
        /// </summary>
        public Telbezo.Palplus.LocalTerminal.UIFramework.IUserAction CreateStatusSnapshotUserAction { get; private set; }

        /// <summary>
        /// Gets the UI representation of the exit action.
        /// </summary>
        public Telbezo.Palplus.LocalTerminal.UIFramework.IUserAction ExitUserAction { get; private set; }

        /// <summary>
        /// Handles the end of creating diagnostics.
        /// </summary>
        private void HandleCreateDiagnosticsEnded()
        {
            // The timer is stopped before the flag is cleared so no tick overwrites the final text
            // set by the continuation.
            this.timer.Enabled = false;
            this.IsBackupRunning = false;
            this.CanBeEdited = true;
        }

        /// <summary>
        /// Handles the deactivation of this screen.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the creation of this screen.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the shown event of this screen.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the activation of this screen.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Without a controller no text resource is shown.
            if (this.Controller == null)
            {
                return;
            }

            this.CanBeEdited = true;
            // The start instruction is shown only when nothing is running and no snapshot was
            // made; otherwise the progress or finished text stays.
            if (!this.IsBackupRunning && !this.isDiagnosticFileCreated)
            {
                // Update the instruction text 
                this.InstructionText = Telbezo.Palplus.Resources.TerminalResources.InfoText_CreateStatusSnapshot;
            }
        }

        /// <summary>
        /// Updates the progress.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void UpdateProgress(object sender, EventArgs e)
        {
            this.progress += ProgressCounterUpdateValue;
            // The value is capped at 99 so the display never reads 100 % before the task actually
            // finishes; after 100 ticks it stays at 99.
            this.InstructionText = Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Telbezo.Palplus.Resources.MessagesKeys.MessageCreateDiagnosticsInProgress, new object[] { this.progress < 100 ? this.progress : 99 });
        }

        /// <summary>
        /// Gets or sets the instruction text.
        /// </summary>
        public string InstructionText
        {
            get
            {
                return this.instructionText;
            }

            set
            {
                // Notifies only on a real change, so repeated identical texts cause no redraw.
                if (this.instructionText != value)
                {
                    this.instructionText = value;
                    this.OnPropertyChanged(InstructionTextChanged);
                }
            }
        }

        /// <summary>
        /// Creates the status snapshot.
        /// </summary>
        private void CreateSnapshotAsync()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // Taken on the calling UI thread so the continuations below run there and may touch
            // the screen and dialogs.
            var scheduler = Telbezo.Palplus.PalPlusApi.Task.TaskScheduler.FromCurrentSynchronizationContext();

            // The long-running option keeps the slow backup off the UI thread; the work only
            // starts with task.Start below, after maintenance mode was entered.
            var task = new Telbezo.Palplus.PalPlusApi.Task.Task(() => { controller.MachineServices.MaintenanceService.CreateDiagnosticsBackup(controller.MachineServices.ControlService.ClientId); }, null, Telbezo.Palplus.PalPlusApi.Task.TaskCreationOptions.LongRunning);

            // The continuation is attached before the task starts, so no outcome can be missed.
            task.ContinueWith(
               new Telbezo.Palplus.PalPlusApi.Task.Continuation()
               {
                   OnRefuse = (t) =>
                   {
                       // A refused task is handled like a failure: the state is reset, an error is
                       // shown and the start instruction restored so a new attempt is possible.
                       logger.ErrorException("Error while creating status snapshot: ", t.Exception);
                       this.HandleCreateDiagnosticsEnded();
                       Telbezo.Palplus.LocalTerminal.UIFramework.ScreenHelper.ShowErrorDialog(controller.TerminalShell, Telbezo.Palplus.Resources.TerminalResources.DialogTitle_CreateStatusSnapshot, Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Telbezo.Palplus.Resources.MessagesKeys.MessageCreateDiagnosticsFailed));
                       this.InstructionText = Telbezo.Palplus.Resources.TerminalResources.InfoText_CreateStatusSnapshot;
                   },
                   OnFail = (t) =>
                    {
                        logger.ErrorException("Error while creating status snapshot: ", t.Exception);
                        this.HandleCreateDiagnosticsEnded();
                        Telbezo.Palplus.LocalTerminal.UIFramework.ScreenHelper.ShowErrorDialog(controller.TerminalShell, Telbezo.Palplus.Resources.TerminalResources.DialogTitle_CreateStatusSnapshot, Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Telbezo.Palplus.Resources.MessagesKeys.MessageCreateDiagnosticsFailed));
                        this.InstructionText = Telbezo.Palplus.Resources.TerminalResources.InfoText_CreateStatusSnapshot;
                    },
                   OnSucceed = (t) =>
                    {
                        // On success the default action becomes exit, and the file flag stops
                        // later activations from replacing the finished message.
                        this.HandleCreateDiagnosticsEnded();
                        this.InstructionText = Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Telbezo.Palplus.Resources.MessagesKeys.MessageCreateDiagnosticsFinished);
                        this.DefaultUserAction = this.ExitUserAction;
                        this.isDiagnosticFileCreated = true;
                    },
                   OnTerminate = (t) =>
                    {
                        // Runs after every outcome, so maintenance mode is always left once the
                        // task ends; the actions are refreshed for the new state.
                        this.EndMaintenanceMode();
                        
                        // Enable UA button to end
                        this.OnActionsChanged(EventArgs.Empty);
                    }
               },
               scheduler);

            try
            {
                // If maintenance mode cannot be started, no task is run and the robot-busy error
                // is shown instead.
                if (this.StartMaintenanceMode())
                {
                    // May throw PalException; the catch then ends maintenance mode again, since
                    // the task and its OnTerminate never run.
                    controller.MachineServices.ControlService.EnterBackupRestoreMode(this.ClientId);
                    // State is switched before starting the task so the create action is already
                    // blocked when the work begins.
                    this.IsBackupRunning = true;
                    this.CanBeEdited = false;
                    // Reset per run so a second snapshot starts again at zero percent.
                    this.progress = 0;
                    this.InstructionText = Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Telbezo.Palplus.Resources.MessagesKeys.MessageCreateDiagnosticsInProgress, new object[] { this.progress });
                    this.timer.Enabled = true;
                    this.OnActionsChanged(EventArgs.Empty);
                    task.Start();
                }
                else
                {
                    Telbezo.Palplus.LocalTerminal.UIFramework.ScreenHelper.ShowErrorDialog(controller.TerminalShell, Telbezo.Palplus.Resources.TerminalResources.DialogTitle_CreateStatusSnapshot, Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Telbezo.Palplus.Resources.MessagesKeys.MessageRobotBusy));
                }
            }
            catch (Telbezo.Palplus.Base.Exceptions.PalException ex)
            {
                //// PAL service busy, another restore mode is already active or other error occured
                logger.ErrorException("Could not enter backup restore mode. ", ex);
                // Maintenance mode was possibly started already, so it is ended here because no
                // continuation will do it.
                this.EndMaintenanceMode();
                Telbezo.Palplus.LocalTerminal.UIFramework.ScreenHelper.ShowErrorDialog(controller.TerminalShell, Telbezo.Palplus.Resources.TerminalResources.DialogTitle_CreateStatusSnapshot, Telbezo.Palplus.Base.ModelTranslations.FormatMessage(Telbezo.Palplus.Resources.MessagesKeys.MessageRobotBusy));
            }
        }

        /// <summary>
        /// Activates the previous screen.
        /// </summary>
        private void ActivatePreviousScreen()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            controller.ActivatePreviousScreen();
        }
    }
}
