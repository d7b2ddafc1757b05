/*
 * Runs a screen that checks one robot-arm teach point of a machine object. If the object is an
 * agitator or vortex mixer, that device is homed first; then the check action is offered, which
 * moves the arm to the selected point and stores the measured Y. Each robot motion is a task built
 * by a WorkflowAssistant, with a continuation on the GUI synchronization context, and is started
 * only after the robot-arm resource is acquired; if it cannot be acquired, the screen shows a busy
 * message, goes home or aborts. Leaving the screen runs a leave-teach-position task and navigates
 * when it terminates. The flags teachingChecked and needleGuideRetracted, set in continuations,
 * gate the needle-guide retract action.
 */
using System;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class CheckModuleScreenModel : CheckTeachingScreenModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(CheckModuleScreenModel).FullName);
        /// <summary>
        /// Filled in HandleScreenCreated and returned by UserActions. It is cleared first, so
        /// creating the screen again does not duplicate entries.
        /// </summary>
        private readonly System.Collections.Generic.List<IUserAction> userActions = new System.Collections.Generic.List<IUserAction>();

        /// <summary>
        /// Set when the retract task succeeds and reset when a next- or previous-page leave task
        /// succeeds. While it is true, the retract action is not executable.
        /// </summary>
        private bool needleGuideRetracted;
        /// <summary>
        /// Set only in the success callback of the position check. The retract action stays
        /// disabled until then.
        /// </summary>
        private bool teachingChecked;
        /// <summary>
        /// Created in HandleScreenCreated from the controller's data service and the robot arm.
        /// Every task is created through it, so the task methods need HandleScreenCreated to have
        /// run first.
        /// </summary>
        private WorkflowAssistant workflowAssistant;

        private IMachineObjectData machineObject;
        /// <summary>
        /// Derived together with the agitator field in the MachineObject setter. A non-null value
        /// in either field makes activation home the device before the check action is offered.
        /// </summary>
        private IMachineObjectData vortexMixer;
        private IMachineObjectData agitator;

        public CheckModuleScreenModel(ApplicationWorkflowBase workflowBase)
            : base(workflowBase)
        {
        }

        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_CheckTeaching;
            }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raises change notifications for title, teach point and info text on every activation, so
        /// bound views refresh.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            this.OnPropertyChanged(TitleChanged);
            this.OnPropertyChanged(TeachPointChanged);
            this.OnPropertyChanged(InfoTextChanged);

            // For an agitator or vortex mixer, the check action becomes the default only after
            // homing terminates (see HomePalDriveAsync). For any other object it becomes the
            // default at once.
            if (this.agitator != null || this.vortexMixer != null)
            {
                this.HomePalDriveAsync();
            }
            else
            {
                this.DefaultUserAction = this.CheckTeachPointUserAction;
                this.OnActionsChanged(EventArgs.Empty);
            }
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = this.Controller;
            // Without a controller, no actions, teach point, assistant or token are set up.
            if (controller == null)
            {
                return;
            }

            this.userActions.Clear();

            // The retract action is listed only for an RTC robot arm. It is executable only when
            // the mounted tool is calibrated and lacks the IToolPipette capability, the machine is
            // idle or waiting, no utility activity runs, the point has been checked, and the guide
            // is not already retracted.
            this.userActions.Add(new GenericUserAction
            {
                Name = "RetractNeedleGuide",
                Text = TerminalResources.MenuItem_RetractNeedleGuide,
                ActionMethod = () => { this.ExecuteRetractNeedleGuideAsync(); },
                IsAvailableMethod = () => this.robotArmModel is RobotArmRtcModel,
                IsExecutableMethod =
                    () => (this.robotArmModel != null) &&
                          (this.robotArmModel.IsMountedToolCalibrated &&
                           (this.robotArmModel.MountedTool.MachineObjectDescription.HasCapability("IToolPipette") == false)) &&
                          this.IsMachineIdleOrWaiting() &&
                          !this.IsUtilityActivityRunning && this.teachingChecked &&
                          !this.needleGuideRetracted,

                Group = 1
            });

            // Actions from the base class follow the retract action, which is placed in group 1.
            this.userActions.AddRange(this.CreateUserActions());

            this.SetTeachingImage();

            // Takes the teach point list of the arm side in use and indexes it with
            // SelectedTeachPoint. For example, SelectedTeachPoint 1 selects the second point for
            // that arm.
            this.TeachPoint = this.MachineObject.GetTeachPoints(this.robotArmModel.IsLeftArm ? RobotResources.LeftArm : RobotResources.RightArm).ToArray()[(int)this.SelectedTeachPoint];
            this.workflowAssistant = new WorkflowAssistant(controller.MachineServices.DataService, this.RobotArmModel);
            // A token derived from the controller's token through a linked source.
            // HandleCancelEditingRequested cancels this screen's source, and the check and homing
            // continuations test IsCancellationRequested to decide between closing the workflow
            // and carrying on.
            this.CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;
        }

        public override void HandleCancelEditingRequested()
        {
            // While a utility activity runs, cancelling only signals the token. The check or
            // homing continuation then sees the request and closes the workflow. Otherwise leaving
            // starts immediately.
            if (this.IsUtilityActivityRunning)
            {
                this.CancellationToken.Source.Cancel();
            }
            else
            {
                this.LeaveTeachPositionAndCloseWorkflowAsync();
                this.OnActionsChanged(EventArgs.Empty);
            }
        }

        public override void HandleBackButtonPressed()
        {
            // The back button is ignored while a utility activity runs.
            if (this.IsUtilityActivityRunning) return;

            this.LeaveTeachPositionAndCloseWorkflowAsync();

            this.OnActionsChanged(EventArgs.Empty);
        }
        
        public override void HandleHomeButtonPressed()
        {
            // The home button is ignored while a utility activity runs.
            if (this.IsUtilityActivityRunning) return;

            this.RunLeaveTechPositionAndShowHomeScreenAsync();

            this.OnActionsChanged(EventArgs.Empty);
        }

        public override System.Collections.Generic.IEnumerable<IUserAction> UserActions
        {
            get
            {
                return this.userActions;
            }
        }

        public override string TitleDescription
        {
            get
            {
                // Inserts the machine object's name into the localized title format, using the
                // screen culture.
                return string.Format(this.Culture, TerminalResources.TitleDescription_CheckTeaching, this.MachineObject.Name);
            }
        }

        public override IMachineObjectData MachineObject
        {
            get
            {
                return this.machineObject;
            }

            set
            {
                // The reference comparison skips re-deriving the views when the same object is
                // assigned again. A new object re-derives both the agitator and the vortex mixer
                // views, which are null-checked elsewhere.
                if (this.machineObject != value)
                {
                    this.machineObject = value;

                    this.agitator = value.ToModelObject<IAgitator>();
                    this.vortexMixer = value.ToModelObject<VortexMixer>();

                }
            }
        }

        protected override WorkflowAssistant WorkflowAssistant
        {
            get
            {
                return this.workflowAssistant;
            }
        }
        public override string InfoText
        {
            get
            {
                return TerminalResources.CheckTeachingScreenInstruction;
            }
        }
        protected override void ExecutePreviousPage()
        {
            var controller = this.Controller;
            if (controller != null)
            {
                // On the first workflow page, going back closes the whole workflow. On later
                // pages, the arm leaves the current point and the previous screen is activated
                // afterwards.
                if (this.Workflow.IsFirstWorkflowPageActive)
                {
                    this.LeaveTeachPositionAndCloseWorkflowAsync();
                }
                else
                {
                    try
                    {
                        TaskScheduler guiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                        // True when the selected index is the last entry. For example, with 3
                        // teach points it holds only for SelectedTeachPoint 2.
                        bool lastTeachpoint = this.MachineObject.GetTeachPoints(this.RobotArmModel.IsLeftArm ? RobotResources.LeftArm : RobotResources.RightArm).Count() == (int)this.SelectedTeachPoint + 1;
                        // Passes false as the fourth argument and lastTeachpoint as the fifth. The
                        // home and close paths pass true for both.
                        var leaveTeachPositionTask = this.WorkflowAssistant.CreateLeaveCheckTeachPositionTask(this.MachineObject.GetReference(), (int)this.SelectedTeachPoint, this.SelectedTeachPoint > 0, false, lastTeachpoint);
                        // OnTerminate navigates whatever the outcome, while only success clears
                        // needleGuideRetracted. Both callbacks run on the GUI scheduler, so
                        // navigation happens on the UI thread.
                        leaveTeachPositionTask.ContinueWith(
                            "continuation leaveTeachPosition",
                            new Continuation
                            {
                                OnSucceed = task => { this.needleGuideRetracted = false; },
                                OnTerminate = task => { controller.ActivatePreviousScreen(); }
                            },
                            guiScheduler);
                        // If the arm cannot be acquired, the task is not started. The user is told
                        // the robot is busy and is sent to the home screen.
                        if (this.AcquireResource(this.RobotArmModel))
                        {
                            leaveTeachPositionTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                        }
                        else
                        {
                            ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                            controller.ActivateHomeScreen();
                        }
                    }
                    catch (PalException genException)
                    {
                        // A PalException from building or starting the task is logged, and the
                        // screen does not navigate.
                        logger.ErrorException("An internal error occured: ", genException);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same sequence as the later-page path of ExecutePreviousPage, but activates
        /// the next screen when the leave task terminates.
        /// </summary>
        public override void ExecuteNextPage()
        {
            var controller = this.Controller;
            if (controller != null)
            {
                try
                {
                    TaskScheduler guiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    bool lastTeachpoint = this.MachineObject.GetTeachPoints(this.RobotArmModel.IsLeftArm ? RobotResources.LeftArm : RobotResources.RightArm).Count() == (int)this.SelectedTeachPoint + 1;
                     var leaveTeachPositionTask = this.WorkflowAssistant.CreateLeaveCheckTeachPositionTask(this.MachineObject.GetReference(), (int)this.SelectedTeachPoint, this.SelectedTeachPoint > 0, false,lastTeachpoint);
                     leaveTeachPositionTask.ContinueWith(
                         "continuation leaveTeachPosition",
                         new Continuation
                         {
                             OnSucceed = task => { this.needleGuideRetracted = false; },
                             OnTerminate = task => { controller.ActivateNextScreen(); }
                         },
                         guiScheduler);
                    if (this.AcquireResource(this.RobotArmModel))
                    {
                        leaveTeachPositionTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                    }
                    else
                    {
                        ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                        controller.ActivateHomeScreen();
                    }
                }
                catch (PalException genException)
                {
                    logger.ErrorException("An internal error occured: ", genException);
                }
            }
        }

        /// <summary>
        /// Used by the home button. The arm leaves the point with both trailing flags true. The
        /// home screen is shown when the task terminates, when the arm cannot be acquired, or after
        /// a PalException.
        /// </summary>
        private void RunLeaveTechPositionAndShowHomeScreenAsync()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            try
            {
                TaskScheduler guiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var checkTeachPointTask = this.WorkflowAssistant.CreateLeaveCheckTeachPositionTask(this.MachineObject.GetReference(), (int)this.SelectedTeachPoint, this.SelectedTeachPoint > 0, true, true);
                checkTeachPointTask.ContinueWith(
                    new Continuation
                    {
                        OnTerminate = task => { controller.ActivateHomeScreen(); }
                    },
                    guiScheduler);
                if (this.AcquireResource(this.RobotArmModel))
                {
                    checkTeachPointTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                }
                else
                {
                    controller.ActivateHomeScreen();
                }

                // Refreshes the actions right after starting, so they reflect the task now
                // running.
                this.OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException genException)
            {
                logger.ErrorException("An internal error occured: ", genException);

                controller.ActivateHomeScreen();
            }
        }

        /// <summary>
        /// Used by back, cancel and the first-page previous action. The workflow is closed after
        /// the leave task terminates. If the arm cannot be acquired, or a PalException is thrown,
        /// the workflow is aborted instead of closed.
        /// </summary>
        private void LeaveTeachPositionAndCloseWorkflowAsync()
        {
            var controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            try
            {
                TaskScheduler guiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var checkTeachPointTask = this.WorkflowAssistant.CreateLeaveCheckTeachPositionTask(this.MachineObject.GetReference(), (int)this.SelectedTeachPoint, this.SelectedTeachPoint > 0, true, true);
                 checkTeachPointTask.ContinueWith(
                     new Continuation
                     {
                         OnTerminate = task => { controller.CloseWorkflow(null, false); }
                     },
                     guiScheduler);
                if (this.AcquireResource(this.RobotArmModel))
                {
                    checkTeachPointTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                }
                else
                {
                    controller.AbortWorkflow();
                }

                this.OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException genException)
            {
                logger.ErrorException("An internal error occured: ", genException);

                controller.AbortWorkflow();
            }
        }

        /// <summary>
        /// Moves the arm to the selected teach point. Each outcome callback runs on the GUI
        /// scheduler.
        /// </summary>
        protected override void CheckPositionAsync()
        {
            var controller = this.Controller;
            if (controller != null)
            {
                try
                {
                    TaskScheduler guiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    var checkTeachPointTask = this.WorkflowAssistant.CreateCheckTeachPositionTask(this.MachineObject.GetReference(), (int)this.SelectedTeachPoint, true);

                    checkTeachPointTask.ContinueWith(
                        "continuation checkTeachPosition",
                        new Continuation<IActivityResultData>
                        {
                            OnRefuse = task =>
                                {
                                    // Refusal shows the generic failure only when no cancel was
                                    // requested, so a user cancel raises no error.
                                    if (!this.CancellationToken.IsCancellationRequested)
                                    {
                                        this.ShowErrorMessage(MessagesKeys.MessageCommonCheckPositionFailure);
                                    }
                                },
                            OnFail = task =>
                                {
                                    if (!this.CancellationToken.IsCancellationRequested)
                                    {
                                        // The task's localized runtime error is preferred. The
                                        // generic check-failure message is the fallback when the
                                        // task has none.
                                        string checkTeachPositionFault = task.GetLocalizedRuntimeError();
                                        if (checkTeachPositionFault != null)
                                        {
                                            ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, checkTeachPositionFault);
                                        }
                                        else
                                        {
                                            this.ShowErrorMessage(MessagesKeys.MessageCommonCheckPositionFailure);
                                        }
                                    }
                                },
                            OnSucceed = task =>
                                {
                                    // Only Y is replaced, by the right clamp's current Y; X and Z
                                    // keep their stored values. For example, a stored (10, 20, 30)
                                    // with a clamp Y of 22.5 becomes (10, 22.5, 30).
                                    this.TeachPoint=new Vector(this.TeachPoint.X, this.GetCurrentPosition(RobotPart.ClampRight).Y, this.TeachPoint.Z);
                                    this.teachingChecked = true;
                                },
                            OnTerminate = task =>
                                {
                                    // Runs on every outcome. After a cancel request it leaves the
                                    // point and closes the workflow; otherwise the next-screen
                                    // action becomes the default, even after a failure.
                                    this.alreadyExecuting = true;

                                    if (this.CancellationToken.IsCancellationRequested)
                                    {
                                        this.LeaveTeachPositionAndCloseWorkflowAsync();
                                    }
                                    else
                                    {
                                        this.DefaultUserAction = this.ActivateNextScreenUserAction;
                                        this.OnActionsChanged(EventArgs.Empty);
                                    }
                                }
                        },
                        guiScheduler);

                    // If the arm is busy, the check is never started: a busy message is shown and
                    // the workflow is aborted.
                    if (this.AcquireResource(this.RobotArmModel))
                    {
                        checkTeachPointTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                    }
                    else
                    {
                        ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                        controller.AbortWorkflow();
                    }

                    // Refreshes the actions immediately. The continuation refreshes them again
                    // once the check ends.
                    this.OnActionsChanged(EventArgs.Empty);
                }
                catch (PalException genException)
                {
                    logger.ErrorException("An internal error occured: ", genException);

                    controller.AbortWorkflow();
                }
            }
        }

        /// <summary>
        /// Retracts the needle guide at the current object. Refusal and failure share one handler,
        /// which stays silent after a cancel request. Success sets needleGuideRetracted, which
        /// disables the action.
        /// </summary>
        private void ExecuteRetractNeedleGuideAsync()
        {
            if (this.Controller != null)
            {
                var guiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                void HandleError(Task task)
                {
                    if (!this.CancellationToken.IsCancellationRequested)
                    {
                        this.ShowErrorMessage(MessagesKeys.RetractNeedleGuide_RefusedOrFailed);
                    }
                }

                var retractNeedleGuideTask = this.workflowAssistant.CreateRetractNeedleGuideTask(this.machineObject.GetReference());
                retractNeedleGuideTask.ContinueWith(
                    "continuation retractNeedleGuide",
                    new Continuation
                    {
                        OnRefuse = HandleError,
                        OnFail = HandleError,
                        OnSucceed = task => { this.needleGuideRetracted = true; }
                    },
                    guiScheduler);

                // If the arm cannot be acquired, only a log entry is written; the user sees no
                // message.
                if (this.AcquireResource(this.RobotArmModel))
                {
                    retractNeedleGuideTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                }
                else
                {
                    logger.Error("Acquiring robot-resource failed!");
                }
            }
        }

        /// <summary>
        /// Homes the agitator or, if there is none, the vortex mixer; the agitator takes precedence
        /// when both exist. When homing terminates, a cancel request closes the workflow through
        /// CleanupAndCloseWorkflowAsync(true); otherwise the check action becomes the default.
        /// </summary>
        private void HomePalDriveAsync()
        {
            var controller = this.Controller;
            if (controller != null)
            {
                try
                {
                    TaskScheduler guiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    var checkHomingTask = this.agitator != null
                                        ? this.workflowAssistant.CreateHomeAgitatorTask()
                                        : this.workflowAssistant.CreateHomeVortexMixerTask();

                    checkHomingTask.ContinueWith(
                        new Continuation
                        {
                            OnTerminate = task =>
                                {
                                    if (this.CancellationToken.IsCancellationRequested)
                                    {
                                        this.CleanupAndCloseWorkflowAsync(true);
                                    }
                                    else
                                    {
                                        this.DefaultUserAction = this.CheckTeachPointUserAction;
                                        this.OnActionsChanged(EventArgs.Empty);
                                    }
                                }
                        },
                        guiScheduler);

                    if (this.AcquireResource(this.RobotArmModel))
                    {
                        checkHomingTask.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                    }
                    else
                    {
                        // If the arm cannot be acquired, homing is skipped and the home screen is
                        // shown.
                        controller.ActivateHomeScreen();
                    }
                }
                catch (PalException genException)
                {
                    // A PalException here is logged only at Info level. The check action is made
                    // the default, so the screen stays usable without homing.
                    logger.Info("Could not run HomeAgitator respectively HomeVortexMixer. Exception: " + genException.Message);
                    this.DefaultUserAction = this.CheckTeachPointUserAction;
                }
            }
        }
    }
}
