using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// This class is the model for the "Change tool" screen.
    /// </summary>
    public class ChangeToolScreenModel
        : ApplicationScreenModelBase, IScreenModelRunningWorkflow
    {
        #region public members

        /// <summary>
        /// Defines the navigation to be done from here in the referenced workflow
        /// </summary>
        public enum WorkflowNavigation
        {
            /// <summary>
            /// Don't navigate in the referenced workflow
            /// </summary>
            None,
            /// <summary>
            /// Activate the next screen in the referenced workflow
            /// </summary>
            Next,
            /// <summary>
            /// Activate the previous screen in the referenced workflow
            /// </summary>
            Previous
        }

        /// <summary>
        /// These values are the property names sent through OnPropertyChanged, so the view must
        /// compare against the same strings.
        /// </summary>
        public const string TitleChanged           = "Title";
        public const string InstructionTextChanged = "InfoText";
        public const string TeachingImageChanged   = "TeachingImage";
        /// <summary>
        /// Prefix of the log message written when building a task fails.
        /// </summary>
        public const string ErrorDuringTaskCreation = "Error during creation of a task encountered: ";

        #endregion

        #region private fields

        /// <summary>
        /// Logger for this class
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof (ChangeToolScreenModel).FullName);

        /// <summary>
        /// Indicates if the user has stopped the operation before its regular end. Prevents StopCurrentTask being 
        /// called more than once.
        /// </summary>
        private volatile bool userAbortRequest;

        /// <summary>
        /// A string describing the current station status.
        /// </summary>
        private readonly string statusText;

        /// <summary>
        /// The instruction text.
        /// </summary>
        private string instructionText;

        /// <summary>
        /// The workflow object executing this screen model's occurrence.
        /// </summary>
        private ApplicationWorkflowBase workflow;

        /// <summary>
        /// Caches the result whether an ParkStation object is present in the current configuration. Do never access this
        /// value directly but only use the property's accessor.
        /// </summary>
        private bool? hasParkStation;

        /// <summary>
        /// Caches the result whether an ChangeStation object is present in the current configuration. Do never access this
        /// value directly but only use the property's accessor.
        /// </summary>
        private bool? hasChangeStation;

        /// <summary>
        /// List of this ScreenModel's user actions
        /// </summary>
        private List<IUserAction> userActions = new List<IUserAction>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeToolScreenModel"/> class.
        /// <paramref name="statusText"/> is kept for further usages.
        /// </summary>
        public ChangeToolScreenModel(string statusText)
        {
            // A null status text is rejected up front because StatusText returns the field
            // unchanged.
            if (statusText == null) throw new ArgumentNullException("statusText");
            this.statusText = statusText;
            // The instruction text starts from the change-tool resource; setting InstructionText
            // later raises no notification by itself.
            instructionText = TerminalResources.InfoText_ChangeTool;
        }

        /// <summary>
        /// This readonly property returns a string representing a station status.
        /// </summary>
        public override string StatusText
        {
            get { return statusText; }
        }

        /// <summary>
        /// This property gets or sets the instruction text.
        /// </summary>
        public string InstructionText
        {
            get { return instructionText; }
            set
            {
                instructionText = value;
            }
        }

        /// <summary>
        /// Returns the current robot arm model
        /// </summary>
        public IRobotArmModel RobotArmModel { get; set; }

        /// <summary>
        /// Returns the user actions of this screen model.
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get { return userActions; }
        }

        /// <summary>
        /// Represents the tool to be changed. It has to be set to NULL if there is no change station present.
        /// </summary>
        public IMachineObjectData Tool { get; set; }

        /// <summary>
        /// Consumes the Activation event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Both notifications are raised on every activation so a cached, reused model
            // refreshes its view.
            OnPropertyChanged(InstructionTextChanged);
            OnPropertyChanged(TitleChanged);
        }

        /// <summary>
        /// Frees resources and settings when this view model is deactivated.
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Is called when the screen has been created and its associated controller has been set.
        /// This event is called before the screen is shown.
        /// </summary>
        /// <remarks>
        /// ScreenModels are created once and cached. Thus, changes in configuration like changing the station type has to
        /// be managed in this screen's activation, but NOT in its creation.
        /// </remarks>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Without a controller no actions are built; the screen then has no default action.
            if (Controller == null)
                return;

            userActions = new List<IUserAction>();

            // With no tool set, the same action reads as "next step" and still runs
            // RunChangeToolAsync, which then parks the current tool if that activity exists.
            DefaultUserAction =
                new GenericUserAction
                    {
                        Name = "ChangeTool",
                        Text = (Tool != null) ? TerminalResources.MenuItem_ChangeTool : TerminalResources.MenuItem_NextStep,
                        ActionMethod = () => { RunChangeToolAsync(); },
                        IsExecutableMethod =
                            () =>
                                IsMachineIdleOrWaiting() && !IsUtilityActivityRunning &&
                                !CancellationToken.IsCancellationRequested,
                        IsAvailableMethod = () => true
                    };
        }

        /// <summary>
        /// Is called in order to perform some action defines by deriving class whenever a screen is shown.
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This event handles that the associated screen has requested
        /// canceling of the current teaching action.
        /// <remarks>
        /// The default implementation will stop the current machine action and return to the previous screen.
        /// Override this method if you have to customize it. Since not all the screens want to activate the previous
        /// screen after this event has been called, you may have to call <code>GetPreviousScreen().Activate();</code> 
        /// explicitly when overwriting this method.
        /// You should also unsubscribe from all dialogs you've
        /// subscribed to from within this method.
        /// If you want to add new subscriptions to dialogs, you should do this in the overridden
        /// <code>HandleScreenActivated</code> method.
        /// </remarks>
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            logger.Info("HandleCancelEditingRequested() called.");
            base.HandleCancelEditingRequested();
        }

        /// <summary>
        /// The abort flag is set only while the executor for this arm is busy, so failure dialogs
        /// and navigation of the running task are suppressed for an operator stop.
        /// </summary>
        public override void HandleStopButtonPressed()
        {
            var controller = Controller;
            if (controller != null)
            {
                // Requires a controller; without one the stop is only passed to the base class.
                if (controller.GetAppropriateExecutor(RobotArmModel).IsBusy)
                {
                    userAbortRequest = true;
                }
            }
            base.HandleStopButtonPressed();
        }

        public override void HandleBackButtonPressed()
        {
            var controller = Controller;
            if (controller != null)
            {
                // Back and Home are ignored while a message is shown or the arm is busy, so homing
                // never overlaps a running task.
                if (!controller.TerminalShell.IsShowingMessage && !controller.GetAppropriateExecutor(RobotArmModel).IsBusy)
                {
                    RunMoveToHomeAndAbortWorkflowAsync();
                }
            }
        }

        public override void HandleHomeButtonPressed()
        {
            var controller = Controller;
            if (controller != null)
            {
                if (!controller.TerminalShell.IsShowingMessage && !controller.GetAppropriateExecutor(RobotArmModel).IsBusy)
                {
                    RunMoveToHomeAndAbortWorkflowAsync();
                }
            }
        }

        /// <summary>
        /// Pressing both function buttons has no effect on this screen.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
            // no operation for this model
        }

        /// <summary>
        /// This property gets or sets the title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the title description.
        /// </summary>
        public string TitleDescription { get; set; }

        /// <summary>
        /// Defines the navigation in the referenced screen
        /// </summary>
        public WorkflowNavigation NextNavigation { get; set; }
        public ApplicationWorkflowBase Workflow
        {
            get { return workflow; }
            set { workflow = value; }
        }

        #endregion
        // --------------------------------------------------------------------------------------
        #region private members

        /// <summary>
        /// Use this method to get the ParkStation object if there is one in the current configuration.
        /// </summary>
        private bool HasParkStation
        {
            // The result is cached on first read and never reset, so a configuration change after
            // that is not seen by this model.
            get
            {
                if (!hasParkStation.HasValue)
                {
                    // Controller is checked with ?. but the service is used directly, so the first
                    // read requires a controller.
                    IMachineDataService machineDataService = Controller?.MachineServices.DataService;

                    hasParkStation = machineDataService.GetMachineObjects(MachineObjectReference.FromDescription("ParkStationDescription")).Any();
                }

                return hasParkStation.Value;
            }
        }

        /// <summary>
        /// Use this method to get the ChangeStation object if there is one in the current configuration.
        /// </summary>
        private bool HasChangeStation
        {
            get
            {
                if (!hasChangeStation.HasValue)
                {
                    IMachineDataService machineDataService = Controller?.MachineServices.DataService;

                    hasChangeStation = machineDataService.GetMachineObjects(MachineObjectReference.FromDescription("ChangeStationDescription")).Any();
                }

                return hasChangeStation.Value;
            }
        }

        /// <summary>
        /// This method creates an asynchronous task to do the specified activity of the machine
        /// </summary>
        private void RunChangeToolAsync()
        {
            // The controller is read once so the continuations use the same instance even if the
            // property changes later.
            TerminalController controller = Controller;
            // The tool name is captured before the task runs for the error messages; a placeholder
            // resource is used without a tool.
            var toolName = (Tool != null) ? Tool.Name : TerminalResources.FieldContent_NullReference;

            if (controller != null)
            {
                IMachineDataService machineDataService = controller.MachineServices.DataService;

                try
                {
                    ActivityData moveToolActivity = null;

                    // With a tool, a park station takes precedence: it swaps to the tool. Without
                    // a park station, a change station only picks a tool for the arm.
                    if (Tool != null)
                    {
                        if (HasParkStation)
                        {
                            var changeToolActivity = ActivityFactory.Create<ChangeToolUtility>();
                            changeToolActivity.Tool.Value = Tool.GetReference();
                            changeToolActivity.MachineObject.Value = RobotArmModel.GetRobotArm().GetReference();
                            moveToolActivity = changeToolActivity;
                        }
                        else if (HasChangeStation)
                        {
                            var pickToolActivity = ActivityFactory.Create<PickToolUtility>();
                            pickToolActivity.RobotArm.Value = RobotArmModel.GetRobotArm().GetReference();
                            moveToolActivity = pickToolActivity;
                        }
                    }
                    else if (machineDataService.CheckActivityAvailability("ChangeToolUtility"))
                    {
                        var changeToolActivity = ActivityFactory.Create<ChangeToolUtility>();
                        changeToolActivity.MachineObject.Value = RobotArmModel.GetRobotArm().GetReference();
                        moveToolActivity = changeToolActivity;
                    }

                    // Neither case applies, for example a tool but no park or change station; the
                    // exception leads to the catch below, which homes and aborts.
                    if (moveToolActivity == null)
                    {
                        throw new PalInvalidResourceException("No pick- or park-tool activity available!");
                    }

                    // The task waits for the terminal activation task and is not cancellable
                    // through a token.
                    var moveToolTask = ActivityTaskScheduler.CreateActivityTask(moveToolActivity, CancellationToken.None, TaskCreationOptions.WaitForTerminalActivationTask);

                    // Continuations run on the UI scheduler set below, so they may show dialogs
                    // and change screens directly.
                    var configuredChangeoverTaskContinuation = new Continuation<IActivityResultData>
                                                                        {
                                                                            OnRefuse = (task) =>
                                                                                            {
                                                                                                // A refused task shows a failure message, naming the
                                                                                                // tool and arm only on dual-head robots; the
                                                                                                // workflow continues.
                                                                                                ScreenHelper.ShowErrorDialog(
                                                                                                    controller.TerminalShell,
                                                                                                    controller.DefaultDialogTitle,
                                                                                                    controller.RobotResources.IsDualHeadRobot
                                                                                                           ? ModelTranslations
                                                                                                                 .FormatMessage(
                                                                                                                     MessagesKeys
                                                                                                                         .MessageDualHeadChangeToolFailed,
                                                                                                                     toolName,
                                                                                                                     RobotArmModel
                                                                                                                         .GetRobotArm()
                                                                                                                         .Name)
                                                                                                           : ModelTranslations
                                                                                                                 .FormatMessage(
                                                                                                                     MessagesKeys
                                                                                                                         .MessageChangeToolFailed)
                                                                                                    );
                                                                                            },
                                                                            OnFail = (task) =>
                                                                                            {
                                                                                                // After an operator stop no error dialog is shown,
                                                                                                // but the workflow is still aborted below.
                                                                                                if (!userAbortRequest)
                                                                                                {
                                                                                                    var errorMessage = task.GetLocalizedRuntimeError();
                                                                                                    // Without a runtime error text the generic message
                                                                                                    // is shown; dual-head robots always get the message
                                                                                                    // naming tool and arm, others get the runtime error.
                                                                                                    if (errorMessage == null)
                                                                                                    {
                                                                                                        ScreenHelper.ShowErrorDialog(
                                                                                                            controller.TerminalShell,
                                                                                                            controller.DefaultDialogTitle,
                                                                                                            controller.RobotResources.IsDualHeadRobot
                                                                                                                ? ModelTranslations
                                                                                                                      .FormatMessage(
                                                                                                                          MessagesKeys
                                                                                                                              .MessageDualHeadChangeToolFailed,
                                                                                                                          toolName,
                                                                                                                          RobotArmModel
                                                                                                                              .GetRobotArm()
                                                                                                                              .Name)
                                                                                                                : ModelTranslations
                                                                                                                      .FormatMessage(
                                                                                                                          MessagesKeys
                                                                                                                              .MessageChangeToolFailed)
                                                                                                        );
                                                                                                    }
                                                                                                    else if (controller.RobotResources.IsDualHeadRobot)
                                                                                                    {
                                                                                                        ScreenHelper.ShowErrorDialog(
                                                                                                            controller.TerminalShell,
                                                                                                            controller.DefaultDialogTitle,
                                                                                                            ModelTranslations
                                                                                                            .FormatMessage(
                                                                                                                MessagesKeys
                                                                                                                    .MessageDualHeadChangeToolFailed, toolName, RobotArmModel.GetRobotArm().Name));
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        ScreenHelper.ShowErrorDialog(
                                                                                                            controller.TerminalShell,
                                                                                                            controller.DefaultDialogTitle,
                                                                                                            errorMessage);
                                                                                                    }
                                                                                                }

                                                                                                // Every failure aborts the workflow, whether or not
                                                                                                // a dialog was shown.
                                                                                                controller.AbortWorkflow();
                                                                                            },
                                                                            OnSucceed = (task) =>
                                                                                            {
                                                                                                // move to next screen
                                                                                                if (!userAbortRequest)
                                                                                                {
                                                                                                    // Previous goes back two screens to return past the
                                                                                                    // completion screen to the location screen; None
                                                                                                    // goes back one.
                                                                                                    if (NextNavigation == WorkflowNavigation.Next)
                                                                                                    {
                                                                                                        controller.ActivateNextScreen();
                                                                                                    }
                                                                                                    else if (NextNavigation == WorkflowNavigation.Previous)
                                                                                                    {
                                                                                                        controller.ActivatePreviousScreen();
                                                                                                        // from completion screen return to previous location screen
                                                                                                        controller.ActivatePreviousScreen();
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        controller.ActivatePreviousScreen();
                                                                                                    }
                                                                                                }
                                                                                            },
                                                                            OnTerminate = (task) =>
                                                                                              {
                                                                                                  // Runs after every outcome: clears the abort flag
                                                                                                  // for the next run and lets the view reevaluate
                                                                                                  // which actions can be executed.
                                                                                                  userAbortRequest = false;
                                                                                                  OnActionsChanged(EventArgs.Empty);
                                                                                              }
                                                                        };

                    // The continuation is attached before Start so no outcome can be missed.
                    moveToolTask.ContinueWith(configuredChangeoverTaskContinuation,
                        TaskScheduler.FromCurrentSynchronizationContext());

                    // The task only starts if the arm could be acquired; otherwise the operator is
                    // told the robot is busy and the actions are reevaluated.
                    if (AcquireResource(RobotArmModel))
                    {
                        moveToolTask.Start(controller.GetAppropriateExecutor(RobotArmModel));
                    }
                    else
                    {
                        ScreenHelper.ShowInfoDialog(controller.TerminalShell,
                                                    controller.DefaultDialogTitle,
                                                    ModelTranslations.FormatMessage(
                                                        MessagesKeys.MessageRobotBusy)
                            );
                        OnActionsChanged(EventArgs.Empty);
                    }
                }
                catch (PalException ex)
                {
                    // Any failure while building the task is logged and handled by sending the arm
                    // home and aborting.
                    logger.ErrorException(ErrorDuringTaskCreation, ex);
                    RunMoveToHomeAndAbortWorkflowAsync();
                }
            }
        }


        /// <summary>
        /// Sends the arm home and aborts the workflow in every outcome: after the move ends, when
        /// the arm cannot be acquired, or when task creation fails.
        /// </summary>
        private void RunMoveToHomeAndAbortWorkflowAsync()
        {
            TerminalController controller = Controller;

            if (controller != null)
            {
                try
                {
                    var workflowAssistant = new WorkflowAssistant(controller.MachineServices.DataService, RobotArmModel);

                    TaskScheduler mainScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                    var moveToHomeTask = workflowAssistant.CreateMoveToHomeTask();
                    // OnTerminate runs for success, failure and refusal alike, so the workflow is
                    // aborted however the move ends.
                    moveToHomeTask.ContinueWith(new Continuation()
                                                    {
                                                        OnTerminate = (task) => { controller.AbortWorkflow(); }
                                                    },
                                                mainScheduler);

                    if (AcquireResource(RobotArmModel))
                    {
                        moveToHomeTask.Start(controller.GetAppropriateExecutor(RobotArmModel));
                    }
                    else
                    {
                        controller.AbortWorkflow();
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException(ErrorDuringTaskCreation, ex);
                    controller.AbortWorkflow();
                }
            }
        }

        #endregion
        // --------------------------------------------------------------------------------------
    }
}
