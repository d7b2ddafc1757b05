using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{


    /// <summary>
    /// This is the base class for all models which belong to workflow screens.
    /// </summary>
    public abstract class WorkflowScreenModelBase : ApplicationScreenModelBase, IScreenModelRunningWorkflow
    {
        #region PropertyName

        /// <summary>
        /// This is the string for the TeachPointChanged Property
        /// </summary>
        public const string TeachPointChanged = "TeachPoint";

        /// <summary>
        /// This is the string for the InfoTextChanged Property
        /// </summary>
        public const string InfoTextChanged = "InfoText";

        /// <summary>
        /// This is the string for the TitleChanged Property
        /// </summary>
        public const string TitleChanged = "TitleText";

        /// <summary>
        /// This is the string for the ParameterEditCancelled Property
        /// </summary>
        public const string ParameterEditCancelled = "ParameterEdit";

        #endregion PropertyName

        /// <summary>
        /// This is is the logger for this class
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(WorkflowScreenModelBase).FullName);

        /// <summary>
        /// This is the workflow object that belongs to the called workflow.
        /// </summary>
        private readonly ApplicationWorkflowBase workflow;

        /// <summary>
        /// This is the robot arm model.
        /// </summary>
        protected IRobotArmModel robotArmModel;

        /// <summary>
        /// This is the user action to activate the next screen.
        /// </summary>
        private IUserAction activateNextScreenUserAction;

        /// <summary>
        /// Indicates whether the user uses a parameter editor.
        /// </summary>
        private bool isInEditMode;

        #region fields

        /// <summary>
        /// This is the culture object.
        /// </summary>
        protected readonly System.Globalization.CultureInfo Culture = AppEnvironment.CurrentUICulture;

        /// <summary>
        /// This is the info text to be displayed in the constant window.
        /// </summary>
        protected string afx = string.Empty;

        /// <summary>
        /// This is the title text to be displayed in the constant window as headline.
        /// </summary>
        protected string title = string.Empty;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the WorkflowScreenModelBase class.
        /// </summary>
        /// <param name="workflow">Value for workflow.</param>
        /// <exception cref="ArgumentNullException">Throws when workflow is null.</exception>
        protected WorkflowScreenModelBase(ApplicationWorkflowBase workflow)
        {
            if (workflow == null)
            {
                throw new ArgumentNullException("workflow");
            }

            this.workflow = workflow;

            // Next and Back share one enabling rule: disabled while the machine is busy, while a
            // utility activity runs, or while a parameter editor is open. Setting IsInEditMode
            // raises ActionsChanged so the buttons re-evaluate this rule at once.
            this.ActivateNextScreenUserAction = new GenericUserAction(
                "Next",
                TerminalResources.MenuItem_NextStep,
                this.ExecuteNextPage,
                () => true,
                () => IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && !this.IsInEditMode);

            // Sets the display text for ActivatePreviousScreenUserAction to "Back" instead of "Cancel".
            // This appears when the command "cancel" is not possible.
            this.ActivatePreviousScreenUserAction = new GenericUserAction(
                "Previous",
                 TerminalResources.MenuItem_Back,
                this.ExecutePreviousPage,
                 () => true,
                 () => IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && !this.IsInEditMode);

            // Workflow screens start with no cancellation; a derived screen may assign its own
            // token through the protected setter.
            this.CancellationToken = CancellationToken.None;
        }

        /// <summary>
        /// Handle behaviour in main area when both function buttons are pressed.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
        }

        /// <summary>
        /// Handle behaviour in main area when stop button is pressed.
        /// </summary>
        public override void HandleStopButtonPressed()
        {
        }

        #region IScreenModelRunningWorkflow properties

        /// <summary>
        /// Gets or sets info text to be displayed on constant window as description.
        /// </summary>
        public virtual string InfoText
        {
            get
            {
                // The info text is kept in the protected field afx, so derived screens may write
                // it directly, but only a write through this property raises InfoTextChanged.
                return this.afx;
            }

            set
            {
                // A notification is raised only on an actual change, so assigning the same text
                // again does not make the view redraw.
                if (this.afx != value)
                {
                    this.afx = value;
                    this.OnPropertyChanged(InfoTextChanged);
                }
            }
        }
       
        /// <summary>
        /// Gets or sets title text to be displayed on constant window as title text.
        /// </summary>
        public virtual string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                if (this.title != value)
                {
                    this.title = value;
                    this.OnPropertyChanged(TitleChanged);
                }
            }
        }
       
        /// <summary>
        /// Gets a string containing the title description for the current page.
        /// </summary>
        public virtual string TitleDescription
        {
            get
            {
                // Always empty here; a derived screen overrides this property to supply a
                // description.
                return string.Empty;
            }

            // ReSharper disable once ValueParameterNotUsed
            // This property is use as dummy, we does not want to change a back on a present screen.
            set
            {
            }
        }
       
        /// <summary>
        /// Gets up and left suffix string.
        /// </summary>
        public virtual string RobotArmSuffix
        {
            get
            {
                TerminalController control = this.Controller;
                // The suffix is added only on a dual head robot, giving for example " " plus the
                // left head text. On a single head robot, or when no controller is attached, the
                // result is empty and RobotArmModel is never read.
                if ((control != null) && control.RobotResources.IsDualHeadRobot)
                {
                    return " " + (this.RobotArmModel.IsLeftArm ? TerminalResources.Task_LeftHeadSuffix : TerminalResources.Task_RightHeadSuffix);
                }
                else
                {
                    return string.Empty;
                }
            }
        }
      
        /// <summary>
        /// Gets an object containing all information to describe one user action to activate
        /// the configurated next screen for the current task. The user action is typicaly
        /// visualized as a button in the User Interface.
        /// </summary>
        public virtual IUserAction ActivateNextScreenUserAction
        {
            get
            {
                return this.activateNextScreenUserAction;
            }

            protected set
            {
                this.activateNextScreenUserAction = value;
            }
          }
   
        /// <summary>
        /// Gets an object containing all information to describe one user action to activate
        /// the configurated prevoius screen for the current task. The user action is typicaly
        /// visualized as a button in the User Interface.
        /// </summary>
        public IUserAction ActivatePreviousScreenUserAction { get; private set; }

        /// <summary>
        /// Gets or sets the IRobotArmModel object that the workflow will work with.
        /// </summary>
        public virtual IRobotArmModel RobotArmModel
        {
            get
            {
                return this.robotArmModel;
            }

            set
            {
                this.robotArmModel = value;
            }
        }

        /// <summary>
        /// Gets the CancellationToken for the real-time control.
        /// </summary>
        public CancellationToken CancellationToken { get; protected set; }
     
        /// <summary>
        /// Gets the ApplicationWorkflowBase object that belongs to the object's workflow.
        /// </summary>
        public ApplicationWorkflowBase Workflow
        {
            get
            {
                return this.workflow;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the user uses a parameter editor.
        /// </summary>
        public virtual bool IsInEditMode
        {
            get
            {
                return this.isInEditMode;
            }
            set
            {
                // ActionsChanged is raised only when the flag actually flips, because button
                // availability depends on this flag.
                if (this.isInEditMode != value)
                {
                    this.isInEditMode = value;
                    this.OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        #endregion IScreenModelRunningWorkflow properties

        /// <summary>
        /// Overrite this method when you want to do clean in a special way in any workflow.
        /// </summary>
        /// <param name="isAbortive">when it is true, do abort when cancel</param>
        protected virtual void CleanupAndCloseWorkflowAsync(bool isAbortive)
        {
            // readd the clean-up and Go to the appropriate POI or Move to Home before close workflow.
            if (this.Workflow.LastSavedOrCheckedMachineObject != null)
            {
                // When the workflow saved or checked a machine object, the arm is first driven out
                // of that object's teach position. Otherwise it is simply sent home. In both cases
                // the workflow is closed or aborted only afterwards.
                this.LeaveTeachPositionAndCloseWorkflowAsync(isAbortive);
            }
            else
            {
                this.MoveToHomeAndCloseWorkflowAsync(null, isAbortive);
            }
        }

        /// <summary>
        /// Go to teaching position and the close the workflow.
        /// </summary>
        /// <param name="isAbortive">Value for isAbortive.</param>
        private void LeaveTeachPositionAndCloseWorkflowAsync(bool isAbortive)
        {
            // Without a controller nothing is moved and the workflow is left open.
            TerminalController control = this.Controller;
            if (control == null)
            {
                return;
            }

            try
            {
                var workflowAssistant = new WorkflowAssistant(control.MachineServices.DataService, this.RobotArmModel);

                // The scheduler is taken from the calling thread, so this method must be called on
                // the UI thread; the continuation that closes the workflow then runs there too.
                TaskScheduler ui = TaskScheduler.FromCurrentSynchronizationContext();
                // The third argument is true only for a teach point number above zero, so a teach
                // point of zero or below is passed on as not set.
                var taskleaveTeachPosition = workflowAssistant.CreateLeaveTeachPositionTask(
                    this.Workflow.LastSavedOrCheckedMachineObject.GetReference(), this.Workflow.LastSavedOrCheckedTeachPoint, this.Workflow.LastSavedOrCheckedTeachPoint > 0, true);
                // OnTerminate runs however the move ends, whether it succeeds, fails or is
                // refused, so the workflow is always closed or aborted once the arm stops.
                taskleaveTeachPosition.ContinueWith(
                    new Continuation()
                    {
                        OnTerminate = task =>
                            {
                                if (isAbortive)
                                {
                                    control.AbortWorkflow();
                                }
                                else
                                {
                                    control.CloseWorkflow(null, false);
                                }
                            }
                       },
                     ui);

                // The continuation is attached before Start, so the move cannot finish before its
                // close handler exists. If the arm resource cannot be acquired, the task never
                // starts, the continuation never fires, and the workflow is aborted right away.
                if (this.AcquireResource(this.RobotArmModel))
                {
                    taskleaveTeachPosition.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                }
                else
                {
                    control.AbortWorkflow();
                }

                // The move is now pending, so the Next and Back rules are evaluated again.
                this.OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException e)
            {
                logger.ErrorException("An internal error occured: ", e);
                // Any PalException raised while building or starting the move aborts the workflow,
                // so the screen is never left half closed.
                control.AbortWorkflow();
            }
        }
        
        /// <summary>
        /// Makes the home Task and after the task is done it ask for close the machine with a result data object.
        /// </summary>
        /// <param name="taskStatus">an IResultData Object that should be closed with the machine.</param>
        /// <param name="isAbortive">Value for isAbortive.</param>
        protected void MoveToHomeAndCloseWorkflowAsync(IScreenResult taskStatus, bool isAbortive)
        {
            TerminalController control = this.Controller;
            if (control == null)
            {
                return;
            }

            try
            {
                var workflowAssistant = new WorkflowAssistant(control.MachineServices.DataService, this.RobotArmModel);

                // This must run on the UI thread because the scheduler is captured from the
                // current synchronization context.
                TaskScheduler ui = TaskScheduler.FromCurrentSynchronizationContext();
                var taskHome = workflowAssistant.CreateMoveToHomeTask();
                taskHome.ContinueWith(
                    new Continuation()
                    {
                        OnTerminate = task =>
                            {
                                if (isAbortive)
                                {
                                    control.AbortWorkflow();
                                }
                                else
                                {
                                    // taskStatus is handed to CloseWorkflow only on a normal
                                    // close. An abort drops it.
                                    control.CloseWorkflow(taskStatus, false);
                                }
                            }
                    },
                    ui);

                // If the arm cannot be acquired, the home move is skipped and the workflow is
                // aborted instead of closed, even when isAbortive is false.
                if (this.AcquireResource(this.RobotArmModel))
                {
                    taskHome.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                }
                else
                {
                    control.AbortWorkflow();
                }

                this.OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException e)
            {
                logger.ErrorException("An internal error occured: ", e);
                control.AbortWorkflow();
            }
        }

        /// <summary>
        /// Executes a general abort when Cancel-Button pressed.
        /// </summary>
        public override void AbortTasks()
        {
            TerminalController control = this.Controller;
            if (control == null)
            {
                return;
            }

            // Executors are aborted before the workflow, so the arm's running tasks are stopped
            // before the workflow state is torn down.
            control.AbortExecutors();
            control.AbortWorkflow();
        }

        /// <summary>
        /// Executes moveToHome() after the current Page is done.
        /// </summary>
        protected void RunMoveToHomeAndShowHomeScreenAsync()
        {
            TerminalController control = this.Controller;
            if (control == null)
            {
                return;
            }

            try
            {
                var workflowAssistant = new WorkflowAssistant(control.MachineServices.DataService, this.RobotArmModel);
            
                TaskScheduler ui = TaskScheduler.FromCurrentSynchronizationContext();
                var taskHome = workflowAssistant.CreateMoveToHomeTask();
                // The home screen is shown however the home move ends, and also when the arm
                // cannot be acquired or a PalException occurs, so the user always ends up on the
                // home screen.
                taskHome.ContinueWith(
                    new Continuation() { OnTerminate = task => control.ActivateHomeScreen() },
                    ui);

                // start task
                if (this.AcquireResource(this.RobotArmModel))
                {
                    taskHome.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                }
                else
                {
                    control.ActivateHomeScreen();
                }

                this.OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException e)
            {
                logger.ErrorException("An internal error occured: ", e);
                control.ActivateHomeScreen();
            }
        }

        /// <summary>
        /// Shows a modal error message box using the application's default title.
        /// </summary>
        /// <param name="messagesKey">the displayable message from <see cref="MessagesKeys"/> to describe the error</param>
        /// <param name="arguments">the formatting arguments</param>
        protected void ShowErrorMessage(string messagesKey, params object[] arguments)
        {
            // The key is checked before the controller, so an empty key throws even when no
            // controller is attached.
            if (string.IsNullOrEmpty(messagesKey))
            {
                throw new ArgumentException("string cannot be null or empty", "messagesKey");
            }

            TerminalController control = this.Controller;
            if (control == null)
            {
                return;
            }

            ScreenHelper.ShowErrorDialog(control.TerminalShell, control.DefaultDialogTitle, ModelTranslations.FormatMessage(messagesKey, arguments));
        }

        /// <summary>
        /// Executes <see cref="IScreenModelRunningWorkflow.ExecuteNextPage()"/> via controller.
        /// This is the default behavior for workflows.
        /// </summary>
       public virtual void ExecuteNextPage()
        {
            TerminalController control = this.Controller;
            if (control != null)
            {
                control.ActivateNextScreen();
            }
        }

       /// <summary>
       /// Executes <see cref="IScreenModelRunningWorkflow.ExecutePreviousPage()"/> via controller.
       /// This is the default behavior for workflows.
       /// </summary>
       protected virtual void ExecutePreviousPage()
       {
            TerminalController control = this.Controller;
            if (control != null)
            {
                // When the workflow cannot step back, Back behaves as an abortive cancel: the arm
                // leaves the teach position or goes home, and then the workflow is aborted.
                if (!this.workflow.CanActivatePreviousPage)
                {
                    this.CleanupAndCloseWorkflowAsync(true);
                }
                else
                {
                    control.ActivatePreviousScreen();
                }
            }
        }
    }
}
