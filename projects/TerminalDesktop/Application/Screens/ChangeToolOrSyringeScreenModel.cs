using System;
using System.Drawing;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using NLog;
using Task = Telbezo.Palplus.PalPlusApi.Task.Task;

using CancellationToken = Telbezo.Palplus.PalPlusApi.Task.CancellationToken;
using CancellationTokenSource = Telbezo.Palplus.PalPlusApi.Task.CancellationTokenSource;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Handles a sequence of actions to move the robot to the eject-position and a sequence of actions to change the currently mounted 
    /// tool manually.
    /// 
    /// 1. If the robot is not already in the eject-position, it will be moved there.
    /// 2. Then operater gets the instruction to eject the tool (also while the tool being attached to the robot (!) ...).
    /// 3. After pressing enter the robot moves to its home-position.
    /// </summary>
    public class ChangeToolOrSyringeScreenModel : WorkflowScreenModelBase
    {
        /// <summary>
        /// The view compares against this exact string, so both must change together.
        /// </summary>
        public const string TeachingImageChanged = "TeachPicture";

        private Image teachingImage;
        private WorkflowAssistant workflowAssistant;
        private static readonly Logger logger = LogManager.GetLogger(typeof(ChangeToolOrSyringeScreenModel).FullName);
        private readonly string statusText;
        private readonly string titleDescription;
        private IMachineObjectData tool;

        private MountUnmountTool activity;
        /// <summary>
        /// With the default true, Next homes the plunger and then drives the robot home before the
        /// next screen. With false, only the plunger is homed.
        /// </summary>
        bool moveToHome = true;

        public ChangeToolOrSyringeScreenModel(ApplicationWorkflowBase workflowBase, string statusText, string titleDescription) : base(workflowBase)
        {
            // Both texts are required; null or empty throws ArgumentException.
            if (String.IsNullOrEmpty(statusText))
                throw new ArgumentException("statusText");

            if (String.IsNullOrEmpty(titleDescription))
                throw new ArgumentException("titleDescription");

            // Move is offered at all times but only executes while the machine is idle or waiting
            // and no utility activity runs. Next additionally stays blocked in edit mode.
            MoveToEjectPositionUserAction = new GenericUserAction(
                "MoveToEjectPosition",
                Resources.TerminalResources.MenuItem_Move,
                MoveToEjectPositionAndChangeToolManuallyAsync, 
                () => true,
                () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning);
            
            ActivateNextScreenUserAction = new GenericUserAction
            {
                Name = "Next",
                Text = Resources.TerminalResources.MenuItem_NextStep,
                ActionMethod = ExecuteNextPage,
                IsAvailableMethod = () => true,
                IsExecutableMethod = () => IsMachineIdleOrWaiting() && !IsUtilityActivityRunning && !IsInEditMode
            };

            this.statusText = statusText;
            this.titleDescription = titleDescription;
        }

        public IMachineObjectData Tool
        {
            get { return tool; }
            set { tool = value; }
        }

        public bool MoveToHome
        {
            get { return moveToHome; }
            set { moveToHome = value; }
        }

        public MountUnmountTool Activity
        {
            get { return activity; }
            set { activity = value; }
        }

        #region IScreenModel Members

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            // No Hardware to release or stop, thus left empty
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            // No parameters to display, thus left empty
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            CanBeEdited = false; // Entering edit mode cancels move task, so prevent it!

            InfoText = Resources.TerminalResources.InfoText_ChangeToolManually;

            // The assistant is rebuilt on every activation with the current arm model. The move,
            // home and plunger tasks all use it, so they rely on an activation having happened
            // first.
            workflowAssistant = new WorkflowAssistant(controller.MachineServices.DataService, RobotArmModel);

            // Get current eject-position of active robot-arm
            var ejectPosition = default(Vector);
            // Only these three arm types expose an eject position. For any other arm type,
            // ejectPosition keeps its default value.
            if (robotArmModel is RobotArmLsiModel)
            {
                ejectPosition = ((RobotArmLsiModel)robotArmModel).EjectPosition;
            }
            else if (robotArmModel is RobotArmDsiModel)
            {
                ejectPosition = ((RobotArmDsiModel)robotArmModel).EjectPosition;
            }
            if (robotArmModel is RobotArmRsiModel)
            {
                ejectPosition = ((RobotArmRsiModel)robotArmModel).EjectPosition;
            }

            // Get current position of active robot-arm
            var headPosition = default(Vector);
            try // Necessary, because the robot arm or its axes can not be available at this point!
            {
                headPosition = controller.MachineServices.ExecutionService.GetHeadPosition(RobotArmModel.GetRobotArm().GetReference());
            }
            catch (Exception){}

            // Do we need to move to the maintenance position?!
            if (headPosition.EpsilonEquals(ejectPosition, 0.001))
            {
                // When the head is already within 0.001 of the eject position, the move starts at
                // once without waiting for the operator. Otherwise the view asks for the Move
                // action.
                MoveToEjectPositionAndChangeToolManuallyAsync();
            }
            else
            {
                SetupMoveToEjectPositionView();
            }

            OnPropertyChanged(WorkflowScreenModelBase.TitleChanged);
        }

        /// <summary>
        /// Pressing both function buttons together does nothing on this screen.
        /// </summary>
        public override void HandleBothFunctionButtonsPressed()
        {
        }

        #endregion

        #region IUserInterfaceModel Members

        public override void HandleCancelEditingRequested()
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            // Has a (robot) task been cancelled?
            if (IsUtilityActivityRunning || controller.IsMessageDialogActive)
            {
                CancellationToken.Source.Cancel();
                return;
            }

            // Entering edit mode?
            if (IsInEditMode)
            {
                OnPropertyChanged(WorkflowScreenModelBase.ParameterEditCancelled);
            }
            
            // Otherwise, prepare clean-up and termination of workflow!
            CleanupAndCloseWorkflowAsync(true);
        }

        public override string StatusText
        {
            get { return statusText; }
        }

        public override void HandleBackButtonPressed()
        {
            if (Controller == null)
            {
                return;
            }
            if (IsUtilityActivityRunning)
            {
                return;
            }

            if (IsInEditMode)
            {
                OnPropertyChanged(WorkflowScreenModelBase.ParameterEditCancelled);
                return;
            }

            // Handle workflow canceling
            UpdateMountingState(ToolMountingState.ModifiedAndMounted);
            HomePlungerDriveAsync(() => CleanupAndCloseWorkflowAsync(true));
        }

        public override void HandleHomeButtonPressed()
        {
            if (Controller == null)
            {
                return;
            }
            if (IsUtilityActivityRunning)
            {
                return;
            }

            if (IsInEditMode)
            {
                OnPropertyChanged(WorkflowScreenModelBase.ParameterEditCancelled);
                return;
            }

            // Home homes the plunger before the robot moves home. Unlike Back, it does not update
            // the mounting state.
            HomePlungerDriveAsync(RunMoveToHomeAndShowHomeScreenAsync);
        }

        public IUserAction ActivateNextScreenUserAction { get; private set; }
        public IUserAction MoveToEjectPositionUserAction { get; private set; }

        public Image TeachingImage
        {
            get { return teachingImage;}
            private set
            {
                teachingImage = value; 
                OnPropertyChanged(TeachingImageChanged);
            }
        }

        public override string TitleDescription
        {
            get { return titleDescription + RobotArmSuffix; }
        }

        public override void ExecuteNextPage()
        {
            // The plunger is always homed first. The next step runs only from that task's
            // termination and only when it was not cancelled.
            if (moveToHome)
            {
                HomePlungerDriveAsync(MoveToHomeAndActivateNextPageAsync);
                return;
            }

            HomePlungerDriveAsync(() => base.ExecuteNextPage());
        }
        #endregion

        #region MoveToEjectPositionAndChangeToolModel-specific

        /// <summary>
        /// Handles the state of displaying that the robot must be moved to its eject position.
        /// </summary>
        private void SetupMoveToEjectPositionView()
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            // This is the waiting state: Move becomes the default action, and the picture shows
            // the robot moving to the exchange position.
            DefaultUserAction = MoveToEjectPositionUserAction;
            TeachingImage = controller.ImageLocator.GetImageByName("MoveExchangePosition");
        }

        /// <summary>
        /// Handles the state of displaying that the current tool must manually changed after move to eject position is successfully executed.
        /// </summary>
        private void SetupChangeToolOrSyringeView(bool isToolMounted)
        {
            var controller = Controller;

            if (controller == null)
            {
                return;
            }
            
            // Only RSI arms get activity-specific text. An activity value with no case here leaves
            // the InfoText set on activation. Mount names the tool only when Tool is set. All
            // other arms always get the simple syringe text.
            if (RobotArmModel is RobotArmRsiModel)
            {
                TeachingImage = controller.ImageLocator.GetImageByName("ChangeToolRsi");

                switch (activity)
                {
                    case MountUnmountTool.Change:
                        InfoText = isToolMounted ? Resources.TerminalResources.InfoText_ChangeToolManuallyBasic : Resources.TerminalResources.InfoText_MountToolManuallyBasic;
                        break;
                    case MountUnmountTool.Mount:
                        InfoText = tool != null ? String.Format(Resources.TerminalResources.InfoText_MountDedicatedToolManuallyBasic, tool.Name) : Resources.TerminalResources.InfoText_MountToolManuallyBasic;
                        break;
                    case MountUnmountTool.Unmount:
                        InfoText = Resources.TerminalResources.InfoText_UnmountToolManuallyBasic;
                        break;
                    case MountUnmountTool.ChangeSyringe:
                        InfoText = Resources.TerminalResources.InfoText_ChangeSyringeBasic;
                        break;
                }
            }
            else
            {
                TeachingImage = controller.ImageLocator.GetImageByName("ChangeSyringeLsi");
                InfoText = Resources.TerminalResources.InfoText_ChangeSyringeSimple;
            }
            
            // After the move, Next becomes the default action, so confirming the swap leads to
            // ExecuteNextPage.
            DefaultUserAction = ActivateNextScreenUserAction;
        }

        /// <summary>
        /// Handle the sequence of actions from moving to the eject-position and displaying the tool-ejecting guides.
        /// 
        /// 1. Moves the robot to its eject-position.
        /// 2. Show tool-ejecting instructions.
        /// </summary>
        private void MoveToEjectPositionAndChangeToolManuallyAsync()
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            try
            {
                // The state stays ModifyingMount after a successful move until the home move ends.
                // A failure, or a cancel seen on success, sets it back to ModifiedAndMounted.
                UpdateMountingState(ToolMountingState.ModifyingMount);

                // Captured before the move, so the instructions reflect whether a tool was mounted
                // when the workflow began.
                bool isToolMounted = robotArmModel.IsToolMounted;

                var activityScheduler = GetAppropriateExecutor(RobotArmModel);

                // Continuations run through the current synchronization context, because they
                // update the view and show dialogs.
                var currentTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var task = workflowAssistant.CreateMoveToEjectPositionTask(RobotArmModel.GetRobotArm().GetReference());

                // The continuation is attached before the task starts, so no outcome is missed.
                task.ContinueWith(new Continuation<IActivityResultData>
                {
                    OnFail = (IncompleteTask) =>
                    {
                        // Do NOT display a message box after the move task was cancelled!
                        if (CancellationToken.IsCancellationRequested == false)
                        {
                            string errorMessage = IncompleteTask.GetLocalizedRuntimeError();
                            if (errorMessage != null)
                            {
                                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, errorMessage);
                            }
                        }

                        UpdateMountingState(ToolMountingState.ModifiedAndMounted);
                    },

                    OnSucceed = (CompletedTask) =>
                    {
                        if (CancellationToken.IsCancellationRequested == false)
                        {
                            // Setup view to tell the user to manually change the tool
                            SetupChangeToolOrSyringeView(isToolMounted);
                        }
                        else
                        {
                            UpdateMountingState(ToolMountingState.ModifiedAndMounted);
                        }
                    },

                    OnTerminate = (TerminatedTask) => { }
                }, currentTaskScheduler);

                // Start task with optimal executor
                if (AcquireResource(RobotArmModel))
                {
                    task.Start(activityScheduler);

                    // User actions may have changed (e.g. releasing resource)
                    OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    controller.AbortWorkflow();
                }
            }
            catch (PalException error)
            {
                logger.ErrorException("An internal error occured: ", error);
                controller.AbortWorkflow();
            }
        }

        /// <summary>
        /// Handle the sequence of actions from moving to the home-position and showing the next screen.
        /// 
        /// 1. Moves the robot to its home-position.
        /// 2. Activate next screen command.
        /// </summary>
        private void MoveToHomeAndActivateNextPageAsync()
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            try
            {
                var activityScheduler = GetAppropriateExecutor(RobotArmModel);

                var currentTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var task = workflowAssistant.CreateMoveToHomeTask();
                // Only cancellation decides between aborting the workflow and showing the next
                // screen. A failure resets the mounting state and reports the error unless it was
                // a cancel.
                task.ContinueWith(new Continuation<IActivityResultData>
                {
                    OnRefuse = (RefusedTask) =>
                    {
                    },

                    OnFail = (IncompleteTask) =>
                    {
                        UpdateMountingState(ToolMountingState.ModifiedAndMounted);

                        if (CancellationToken.IsCancellationRequested == false)
                        {
                            string errorMessage = IncompleteTask.GetLocalizedRuntimeError();
                            if (errorMessage != null)
                            {
                                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, errorMessage);
                            }
                        }
                    },

                    OnSucceed = (CompletedTask) =>
                    {
                        // Idle is set only after a successful home move.
                        UpdateMountingState(ToolMountingState.Idle);
                        
                        if (robotArmModel.IsToolMounted)
                        {
                            // Only the first child whose description name matches a description
                            // with the ITemperatureControl capability is set to standby. Wait
                            // returns only after that task has ended.
                            if (robotArmModel.MountedTool.Children.Any())
                            {
                                // Get descriptions of all machine objects with temperature control
                                var machineObjectDescriptions = MachineServices.DataService.GetMachineObjectDescriptionsByCapability("ITemperatureControl");
                                // Find the first child object of current tool having such a description
                                var child = robotArmModel.MountedTool.Children.FirstOrDefault(realChild => machineObjectDescriptions.Any(description => description.Name.Equals(realChild.DescriptionName)));

                                // Set the child object to its standby temperature
                                if ( child != null)
                                {
                                    var task2 = (Task)workflowAssistant.CreateSetStandbyTemperatureTask(child);
                                    task2.Start(activityScheduler);
                                    task2.Wait();
                                }
                            }
                        }
                    },

                    OnTerminate = (TerminatedTask) =>
                    {
                        if (CancellationToken.IsCancellationRequested)
                        {
                            controller.AbortWorkflow();
                        }
                        else
                        {
                            controller.ActivateNextScreen();
                        }
                    }
                }, currentTaskScheduler);

                // Start task with optimal executor
                if (AcquireResource(RobotArmModel))
                {
                    task.Start(activityScheduler);

                    // User actions may have changed (e.g. releasing resource)
                    OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    controller.AbortWorkflow();
                }
            }
            catch (PalException error)
            {
                logger.ErrorException("An internal error occured: ", error);
                controller.AbortWorkflow();
            }
        }

        /// <summary>
        /// Handle the homing of the pump/syringe, which takes the current tool-mounting with it.
        /// 
        /// 1. Moves the plunger to its home-position.
        /// 2. Executes the <paramref name="nextAction"/> if provided.
        /// </summary>
        /// <param name="nextAction">Action executed after plunger homing is successful, e.g. move to home-position.</param>
        private void HomePlungerDriveAsync(Action nextAction)
        {
            var controller = Controller;
            if (controller == null)
            {
                return;
            }

            // Homing runs for Back, Home and Next alike, so edit mode is switched off before it
            // starts.
            CanBeEdited = false; // Entering edit mode cancels homing task, so prevent it!

            try
            {
                var currentTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                // The C axis of the arm is the plunger drive homed here; a DSI arm has none and homes its V drive (as after calibrating its axes).
                var task = workflowAssistant.CreateHomeDriveUtilityTask(RobotArmModel.GetAxis(RobotArmModel is RobotArmDsiModel ? RobotAxis.V : RobotAxis.C).GetReference());

                task.ContinueWith(new Continuation<IActivityResultData>
                {
                    OnFail = (IncompleteTask) =>
                    {
                        // Do NOT display a message box after the homing was cancelled!
                        if (CancellationToken.IsCancellationRequested == false)
                        {
                            string errorMessage = IncompleteTask.GetLocalizedRuntimeError();
                            if (errorMessage != null)
                            {
                                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, errorMessage);
                            }
                            else
                            {
                                ShowErrorMessage(Resources.MessagesKeys.MessageDriveCalibrationFailed);
                            }
                        }
                    },

                    OnTerminate = (TerminatedTask) =>
                    {
                        if (CancellationToken.IsCancellationRequested)
                        {
                            // A cancelled homing aborts the workflow instead of running
                            // nextAction. A null nextAction simply ends after homing.
                            controller.AbortWorkflow();
                        }
                        else if (nextAction != null)
                        {
                            nextAction();
                        }
                    }
                }, currentTaskScheduler);

                // Start task with optimal executor
                if (AcquireResource(RobotArmModel))
                {
                    task.Start(GetAppropriateExecutor(RobotArmModel));
                }
                else
                {
                    // Inform user about busy device
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageRobotBusy, new object[0]));
                    controller.AbortWorkflow();
                }
            }
            catch (PalException error)
            {
                logger.ErrorException("An internal error occured: ", error);

                // Any PalException here is reported as a missing robot arm, and the terminal
                // returns to the home screen without aborting the workflow.
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(Resources.MessagesKeys.MessageNoRobotArm, new object[0]));
                controller.ActivateHomeScreen();
            }
        }

        private void UpdateMountingState(ToolMountingState state)
        {
            // For an unmount activity, the arm's mounting state is never changed by this screen.
            if (Activity != MountUnmountTool.Unmount)
            {
                robotArmModel.UpdateToolMountingState(state);
            }
        }
        #endregion
    }
}
