namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.Application.Utilities;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusApi.Task;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;
    using Telbezo.Palplus.Resources;
    using NLog;

    /// <summary>
    /// A <see cref="IScreenModel"/> class which is responsible for
    /// parkstation teaching.
    /// </summary>
    public class CheckToolSlotScreenModel : CheckTeachingScreenModelBase
    {
        private static readonly Logger logger =
                LogManager.GetLogger(
                typeof(CheckToolSlotScreenModel).FullName);
        private WorkflowAssistant workflowAssistant;

        private readonly List<IUserAction> userActions =
            new List<IUserAction>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckToolSlotScreenModel"/> class.
        /// </summary>
        /// <param name="workflowBase">
        /// A reference to the application workflow.
        /// </param>
        public CheckToolSlotScreenModel(
            ApplicationWorkflowBase workflowBase)
            : base(workflowBase)
        {
        }

        /// <summary>
        /// Gets text common for all members of the group.
        /// </summary>
        /// <value>
        /// The status text.
        /// </value>
        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_CheckTeaching;
            }
        }

        /// <summary>
        /// Handles the <see cref="IScreenModel.ScreenShown"/> event, which occurs
        /// when a screen is completely visible, eg. the animation is finished.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected override void HandleScreenShown(
            object sender,
            EventArgs e)
        {
        }

        /// <summary>
        /// Handles the <see cref="IScreenModel.ScreenActivated"/> event.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected override void HandleScreenActivated(
            object sender,
            EventArgs e)
        {
            // Activation resets the default action to the position check and raises the change
            // notifications so the view rebuilds title, teach point and info text each time the
            // screen becomes active.
            this.DefaultUserAction = CheckTeachPointUserAction;

            this.OnPropertyChanged(TitleChanged);
            this.OnPropertyChanged(TeachPointChanged);
            this.OnPropertyChanged(InfoTextChanged);
            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the <see cref="IScreenModel.ScreenDeactivated"/> event
        /// as soon as the screen is deactivated.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected override void HandleScreenDeactivated(
            object sender,
            EventArgs e)
        {
        }

        /// <summary>
        /// Handles the <see cref="IScreenModel.ScreenCreated"/> event, which occurs
        /// when the view is constructed but not shown, should be used to set up view
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected override void HandleScreenCreated(
            object sender,
            EventArgs e)
        {
            var terminalController = Controller;

            if (terminalController == null)
            {
                return;
            }

            // Cleared first so that a repeated creation does not duplicate actions.
            this.userActions.Clear();
            this.userActions.AddRange(this.CreateUserActions());

            this.SetTeachingImage();

            // The machine object is either a park slot or a change slot; when it is not a park
            // slot the change slot is used, and a change slot that is also null throws here.
            var parkSlot = this.MachineObject.ToModelObject<ParkSlot>();
            var changeSlot = this.MachineObject.ToModelObject<ChangeSlot>();

            // An arm that is neither left nor right leaves TeachPoint unchanged.
            if (this.RobotArmModel.IsLeftArm)
            {
                this.TeachPoint = parkSlot == null
                ? changeSlot.DockingPositionLeftHead.Value
                : parkSlot.DockingPositionLeftHead.Value;
            }
            else if (this.RobotArmModel.IsRightArm)
            {
                this.TeachPoint = parkSlot == null
                ? changeSlot.DockingPositionRightHead.Value
                : parkSlot.DockingPositionRightHead.Value;
            }

            // A linked token is cancelled whenever the controller's token is, so workflow abort
            // also cancels this screen's check.
            this.CancellationToken =
                CancellationTokenSource.CreateLinkedTokenSource(
                    terminalController.CancellationToken).Token;

            // Created last, after the arm model is known; CheckPositionAsync depends on it being
            // set here.
            this.workflowAssistant = new WorkflowAssistant(
                terminalController.MachineServices.DataService,
                this.RobotArmModel);
        }

        /// <summary>
        /// Gets the user actions for userinput like next, previous and selections.
        /// </summary>
        /// <value>
        /// The user actions.
        /// </value>
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return this.userActions;
            }
        }

        /// <summary>
        /// Gets the title description.
        /// </summary>
        /// <value>The title description.</value>
        public override string TitleDescription
        {
            get
            {
                return string.Format(this.Culture,
                    TerminalResources.TitleDescription_CheckTeaching,
                    this.MachineObject.Name)
                    + this.RobotArmSuffix;
            }
        }

        /// <summary>
        /// Gets or sets the machine object data.
        /// </summary>
        /// <value>The machine object data.</value>
        public override IMachineObjectData MachineObject { get; set; }

        protected override WorkflowAssistant WorkflowAssistant
        {
            get { return this.workflowAssistant; }
        }

        protected override void CheckPositionAsync()
        {
            // Without a controller nothing is started and the actions are left unchanged.
            var terminalController = Controller;

            if (terminalController == null)
            {
                return;
            }

            try
            {
                // Continuations run on the UI scheduler captured here, so this must be called from
                // the UI thread for the dialogs and action changes to be safe.
                var mainContextScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                var checkSlotPositionTask =
                    this.WorkflowAssistant.CreateCheckSlotPositionTask(
                        this.MachineObject.GetReference());

                checkSlotPositionTask.ContinueWith(
                    new Continuation<IActivityResultData>
                    {
                        OnRefuse = task =>
                        {
                            // Errors are suppressed after cancellation, since the workflow is
                            // already closing.
                            if (!this.CancellationToken.IsCancellationRequested)
                            {
                                this.ShowErrorMessage(
                                    MessagesKeys.MessageExecuteTaskFailedInfo,
                                    task.Exception.Message);
                            }
                        },
                        OnFail = task =>
                        {
                            if (!this.CancellationToken.IsCancellationRequested)
                            {
                                // A localized runtime error, when present, is preferred over the
                                // raw exception message.
                                var message = task.GetLocalizedRuntimeError();
                                if (message != null)
                                {
                                    ScreenHelper.ShowErrorDialog(terminalController.TerminalShell, terminalController.DefaultDialogTitle, message);
                                }
                                else
                                {
                                    this.ShowErrorMessage(
                                        MessagesKeys.MessageExecuteTaskFailedInfo,
                                        task.Exception.Message);
                                }
                            }
                        },
                        OnTerminate = task =>
                        {
                            // Runs after refuse or fail too, so the next-screen action is offered
                            // whatever the outcome, unless cancelled.
                            this.alreadyExecuting = true;

                            if (this.CancellationToken.IsCancellationRequested)
                            {
                                this.CleanupAndCloseWorkflowAsync(true);
                                return;
                            }

                            this.DefaultUserAction = ActivateNextScreenUserAction;
                            this.OnActionsChanged(EventArgs.Empty);
                        }
                    },
                    mainContextScheduler);

                // The task is started only if the arm can be reserved; otherwise the check is
                // skipped and the user may simply move on.
                if (this.AcquireResource(this.RobotArmModel))
                {
                    checkSlotPositionTask.Start(GetAppropriateExecutor(this.RobotArmModel));
                }
                else
                {
                    this.DefaultUserAction = ActivateNextScreenUserAction;
                }

                // Notifies in both branches so the view reflects the new default action.
                this.OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException ex)
            {
                // Only PalException is caught; any other exception propagates to the caller.
                logger.ErrorException("An internal error occured: ", ex);
                terminalController.AbortWorkflow();
            }
        }

        /// <summary>
        /// Gets the info text of the screen.
        /// </summary>
        /// <value>The info text.</value>
        public override string InfoText
        {
            get
            {
                return TerminalResources.CheckTeachingScreenInstruction;
            }
        }
    }
}
