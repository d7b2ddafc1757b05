using System;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Base class for Instruction Screen Models
    /// </summary>
    public class InstructionScreenModelBase : WorkflowScreenModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(InstructionScreenModelBase).FullName);
        private readonly string statusText = string.Empty;
        private readonly string titleDescription = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstructionScreenModelBase"/> class.
        /// Will use "Please press ok to confirm..." as default info text.
        /// </summary>
        /// <param name="workflow">The workflow that created this screen.</param>
        /// <param name="title">A string indicating the title as text and description</param>
        /// <param name="statusText">A string indicating the key to use for converting the StatusText into a localized text</param>
        public InstructionScreenModelBase(Main.ApplicationWorkflowBase workflow, string title, string statusText)
            : this(workflow, title, statusText, TerminalResources.InstructionText_FinishWorkflow)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstructionScreenModelBase"/> class.
        /// </summary>
        /// <param name="workflow">The workflow that created this screen.</param>
        /// <param name="title">A string indicating the title as text and description</param>
        /// <param name="statusText">A string indicating the key to use for converting the StatusText into a localized text</param>
        /// <param name="infoText">A string indicating the key to use for converting the InfoText into a localized text</param>
        public InstructionScreenModelBase(Main.ApplicationWorkflowBase workflow, string title, string statusText, string infoText)
            : base(workflow)
        {
            // Null title, status or info text is rejected at construction, so the getters never
            // return null.
            if (statusText == null)
            {
                throw new ArgumentNullException("statusText");
            }

            if (title == null)
            {
                throw new ArgumentNullException("title");
            }

            if (infoText == null)
            {
                throw new ArgumentNullException("infoText");
            }

            this.statusText = statusText;
            this.titleDescription = title;
            this.afx = infoText;
        }

        /// <summary>
        /// ApplicationScreen Shown handler
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ApplicationScreen Activation handler
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Refresh all localized texts, maybe captions have changed with lanugage change etc.
            this.OnPropertyChanged(TitleChanged);
            this.OnPropertyChanged(InfoTextChanged);
        }

        /// <summary>
        /// ApplicationScreen Deactivation handler
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ApplicationScreen Creation handler
        /// </summary>
        protected override void HandleScreenCreated(object sender, EventArgs eventArgs)
        {
            if (this.Controller == null)
            {
                return;
            }

            // The Exit action is visible only while the machine is idle or waiting and no utility
            // activity runs. This prevents a second home move from starting.
            this.ExitWorkflowUserAction = new GenericUserAction(
                actionName: "Exit",
                text: TerminalResources.MenuItem_Ok,
                action: () => this.MoveToHomeAndCloseWorkflowAsync(
                    new TaskListScreenModel.TaskStatus { IsClosed = true }, false),
                isEnabled: () => true,
                isUserActionVisible: () => this.IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning);

            this.WorkflowAssistant = new WorkflowAssistant(this.Controller.MachineServices.DataService, this.RobotArmModel);

            this.DefaultUserAction = this.ExitWorkflowUserAction; // let default be ok
        }

        /// <summary>
        /// Gets a value indicating whether this screen is in edit mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in edit mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsInEditMode
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the StatusText as Key to indicate Grip or UnGrip for RobotArm
        /// </summary>
        public string StatusTitle { get; set; }

        /// <summary>
        /// Gets the exit workflow user action.
        /// </summary>
        /// <value>The exit workflow user action.</value>
        public IUserAction ExitWorkflowUserAction { get; protected set; }

        /// <summary>
        /// Gets or sets the workflow assistant that delivers the tasks required for moving robot arms
        /// </summary>
        protected WorkflowAssistant WorkflowAssistant { get; private set; }

        /// <summary>
        /// Handles the cancel dialog request.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            TerminalController controller = this.Controller;

            // Cancel is also ignored while a message dialog is open, unlike back and home.
            if (controller == null || this.IsUtilityActivityRunning || controller.IsMessageDialogActive)
            {
                return;
            }

            try
            {
                var callBackScheduler = PalPlusApi.Task.TaskScheduler.FromCurrentSynchronizationContext();

                PalPlusApi.Task.Task<PalPlusApi.IActivityResultData> unclampTask = this.WorkflowAssistant.CreateMoveToHomeTask();
                // The continuation runs on the UI context and aborts the workflow once the home
                // move ends, whatever the outcome.
                unclampTask.ContinueWith(new PalPlusApi.Task.Continuation { OnTerminate = task => controller.AbortWorkflow() }, callBackScheduler);

                // If the arm cannot be acquired the workflow is aborted at once and the arm is not
                // moved.
                if (this.AcquireResource(this.RobotArmModel))
                {
                    unclampTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                }
                else
                {
                    controller.AbortWorkflow();
                }

                this.OnActionsChanged(EventArgs.Empty);
            }
            catch (Base.Exceptions.PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
                controller.AbortWorkflow();
            }
        }

        /// <summary>
        /// Handles back button pressed.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            TerminalController controller = this.Controller;

            if (controller == null || this.IsUtilityActivityRunning)
            {
                return;
            }

            try
            {
                var callBackScheduler = PalPlusApi.Task.TaskScheduler.FromCurrentSynchronizationContext();

                PalPlusApi.Task.Task<PalPlusApi.IActivityResultData> unclampTask = this.WorkflowAssistant.CreateMoveToHomeTask();
                // Back behaves like cancel: move home, then abort the workflow.
                unclampTask.ContinueWith(new PalPlusApi.Task.Continuation { OnTerminate = task => controller.AbortWorkflow() }, callBackScheduler);

                if (this.AcquireResource(this.RobotArmModel))
                {
                    unclampTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                }
                else
                {
                    controller.AbortWorkflow();
                }

                this.OnActionsChanged(EventArgs.Empty);
            }
            catch (Base.Exceptions.PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
                controller.AbortWorkflow();
            }
        }

        /// <summary>
        /// Handles home button pressed.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            TerminalController controller = this.Controller;

            if (controller == null || this.IsUtilityActivityRunning)
            {
                return;
            }

            try
            {
                var callBackScheduler = PalPlusApi.Task.TaskScheduler.FromCurrentSynchronizationContext();

                PalPlusApi.Task.Task<PalPlusApi.IActivityResultData> unclampTask = this.WorkflowAssistant.CreateMoveToHomeTask();
                // Home ends on the home screen rather than aborting, after the move or at once
                // when the arm cannot be acquired.
                unclampTask.ContinueWith(new PalPlusApi.Task.Continuation { OnTerminate = task => controller.ActivateHomeScreen() }, callBackScheduler);

                if (this.AcquireResource(this.RobotArmModel))
                {
                    unclampTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                }
                else
                {
                    controller.ActivateHomeScreen();
                }

                this.OnActionsChanged(EventArgs.Empty);
            }
            catch (Base.Exceptions.PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
                controller.ActivateHomeScreen();
            }
        }

        /// <summary>
        /// Gets the status text to display.
        /// </summary>
        public override string StatusText
        {
            get
            {
                return this.statusText;
            }
        }

        /// <summary>
        /// Gets a description indicating the operation. Can be used as header.
        /// </summary>
        public override string TitleDescription
        {
            get
            {
                return this.titleDescription;
            }
        }
    }
}
