namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;

    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.Resources;
    using Resources = Telbezo.Palplus.Resources;
    
    using Telbezo.Palplus.Base;

    /// <summary>
    /// ViewModel of the main screen for the local terminal containing
    /// basic information about the current module and access to the
    /// most important actions.
    /// </summary>
    public class JobListExecutionScreenModel : ApplicationScreenModelBase, IJobObservingScreen, ITaskObservingScreen
    {
        #region Fields

        /// <summary>
        /// Name of the JobProgressInfo property. This field is constant.
        /// </summary>
        public const string JobProgressInfoChanged = "InstructionText";

        /// <summary>
        /// Name of the JobList property. This field is constant.
        /// </summary>
        public const string JobListChanged = "JobList";

        /// <summary>
        /// Our logger.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(JobListExecutionScreenModel).FullName);

        /// <summary>
        /// Backing variable of the JobProgressInfo property.
        /// </summary>
        private string jobProgressInfo;

        /// <summary>
        /// List with the names of the current job and lot.
        /// </summary>
        private List<string> jobList;

        /// <summary>
        /// Specifies the action which will be executed if the user double clicks on a job list item.
        /// </summary>
        private IUserAction exitUserAction;

        /// <summary>
        /// Mapping of parameter names to their corresponding display names.
        /// </summary>
        private readonly Dictionary<string, string> displayNames = new Dictionary<string, string>();

        /// <summary>
        /// Backing variable for the UserActions property.
        /// </summary>
        private readonly List<IUserAction> userActions = new List<IUserAction>();

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="JobListExecutionScreenModel"/> class.
        /// </summary>
        /// <param name="jobListTerminated">True if the last executed job list has stopped.</param>
        public JobListExecutionScreenModel(bool jobListTerminated)
        {
            // The exit action stays available until IsMachineIdleOrWaiting returns false.
            this.exitUserAction = new GenericUserAction(
                "Exit",
                TerminalResources.LocalScript_JobFinish,
                () => this.ExitPage(),
                () => this.IsMachineIdleOrWaiting(),
                () => true);
        }
        #endregion Constructors and Destructors

        #region Public Properties
        /// <summary>
        /// Gets the user actions for the MainScreenModel.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return this.userActions;
            }
        }

        /// <summary>
        /// Gets the action specifying the currently action which is executed when the user
        /// triggers the default action of the UI.
        /// </summary>
        public override IUserAction DefaultUserAction
        {
            get { return this.exitUserAction; }
        }

        /// <summary>
        /// Gets the dispaly name of the specified parameter.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <returns>Display name of the parameter.</returns>
        public string GetDisplayNameOfParameter(string name)
        {
            if (!this.displayNames.ContainsKey(name))
            {
                return "?";
            }

            return this.displayNames[name];
        }

        /// <summary>
        /// The current machine operation mode (local, remote)
        /// </summary>
        /// <param name="stateDescription">Current operation mode.</param>
        public void OnOperationModeChanged(StateDescription stateDescription)
        {
        }

        /// <summary>
        /// Subscribes to the job executor and shows the latest status when the screen is activated.
        /// </summary>
        /// <param name="sender">caller of this method.</param>
        /// <param name="e">arguments for this method.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // Subscribed on activation and removed on deactivation or when the event fires, so the
            // handler is attached at most once.
            controller.JobExecutor.JobExecutionFinished += HandleJobExecutionFinishedRecevied;

            // Shows the controller's latest status straight away instead of waiting for the next
            // status change.
            this.JobProgressInfo = controller.LatestStatusMessage;
        }

        /// <summary>
        /// Unsubscribes from the job executor when the screen is deactivated.
        /// </summary>
        /// <param name="sender">caller of this method.</param>
        /// <param name="e">arguments for this method.</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            controller.JobExecutor.JobExecutionFinished -= this.HandleJobExecutionFinishedRecevied;
        }

        /// <summary>
        /// Loads the sample icon and refreshes the job list when the screen is created.
        /// </summary>
        /// <param name="sender">caller of this method.</param>
        /// <param name="e">arguments for this method.</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            this.InitializeMenuActions();

            this.SampleIcon = controller.ImageLocator.GetImageByName("iconrack");

            // Asks the view to fill the job list once at creation, before any status change
            // arrives.
            this.OnPropertyChanged(JobListChanged);
        }

        /// <summary>
        /// Updates the controls when the page is being shown.
        /// </summary>
        /// <param name="sender">caller of this method.</param>
        /// <param name="e">arguments for this method.</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }
        #endregion Methods        
        #region Private Methods
        /// <summary>
        /// Initializes the menu actions.
        /// </summary>
        private void InitializeMenuActions()
        {         
        }

        /// <summary>
        /// Gets the sample icon.
        /// </summary>
        internal Image SampleIcon
        {
            get;
            set;
        }
        /// <summary>
        /// Gets sets the user information.
        /// </summary>
        public string JobProgressInfo
        {
            get
            {
                return this.jobProgressInfo;
            }

            private set
            {
                this.jobProgressInfo = value;
                this.OnPropertyChanged(JobProgressInfoChanged);
            }
        }

        /// <summary>
        /// handles status updating when the job execution is finished.
        /// </summary>
        /// <param name="sender">caller, job executor.</param>
        /// <param name="e">arguments of the terminal job executor finished event.</param>
        private void HandleJobExecutionFinishedRecevied(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // The handler removes itself after the first finished event; activating the screen
            // again subscribes it anew.
            controller.JobExecutor.JobExecutionFinished -= this.HandleJobExecutionFinishedRecevied;
        }

        /// <summary>
        /// Gets the job data to execute.
        /// </summary>
        internal IEnumerable<JobData> JobList
        {
            get
            {
                TerminalController controller = this.Controller;
                if (controller != null)
                {
                    return controller.JobExecutor.JobLists;
                }

                // Null, not empty, when no controller exists, so consumers must check before
                // enumerating.
                return null;
            }
        }


        #endregion

        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_LocalScript;
            }
        }

        /// <summary>
        /// Called when the user presses the Home key on the device.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // Home is ignored while jobs run; Back is not overridden on this screen.
            if (!controller.JobExecutor.IsRunning)
            {
                base.HandleHomeButtonPressed();
            }
        }

        #region Clean up ,Code generate.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
           
        }
        #endregion
        #region interfaces

        /// <summary>
        /// Raised when the error message has changed.
        /// </summary>
        /// <param name="errorMessage">new error message.</param>
        public void OnErrorMessageChanged(string errorMessage)
        {
            TerminalController controller = this.Controller;
            // Unlike the execution screen, empty error messages are not filtered here and still
            // open a dialog.
            if (controller == null)
            {
                return;
            }
            Controller.TerminalShell.RunInUIThread(() =>
            {
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, errorMessage);
            });
        }

        /// <summary>
        /// This method gets called if the status message has changed, e.g. the executor inform the listener
        /// to refresh the job list.
        /// </summary>
        /// <param name="statusMessage">New status message.</param>
        public void OnStatusMessageChanged(string statusMessage)
        {
            this.JobProgressInfo = statusMessage;
            this.OnPropertyChanged(JobListChanged);
        }

        #endregion

        /// <summary>
        /// Exit the job execution page to the 'Local script' screen.
        /// </summary>
        protected void ExitPage()
        {
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }
            // Called twice to leave both this screen and the execution screen before it, which
            // returns to the screen that started the jobs.
            controller.ActivatePreviousScreen();
            controller.ActivatePreviousScreen();
        }
    }

}
