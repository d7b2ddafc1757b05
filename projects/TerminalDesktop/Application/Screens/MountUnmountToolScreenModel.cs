/*
 * Drives a screen on which an operator manually mounts or unmounts a tool on a robot arm. When the
 * screen is created, it builds the mount and unmount user actions. It then picks the image, info
 * text and default action depending on whether the arm model reports a mounted tool, and creates
 * the screen's cancellation token. Next it lifts the arm to its minimum retraction height if it is
 * lower, and only then arms it in teaching mode through StartMountingTool, which sets
 * isMountingToolActive. The mount and unmount actions leave teaching mode, run a manual activity
 * on the arm's executor, and re-arm the robot for a retry when the activity fails or the tool
 * state is not the expected one. The cancel, back and home handlers disarm the robot only if that
 * flag is set, and every continuation checks the shared cancellation token before touching the UI.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using NLog;
using Task = Telbezo.Palplus.PalPlusApi.Task.Task;
using TaskScheduler = Telbezo.Palplus.PalPlusApi.Task.TaskScheduler;

using System.Globalization;
using Telbezo.Palplus.PalPlusApi.Task;
using System.Drawing;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Model part of the MountUnmountToolScreen
    /// </summary>
    public class MountUnmountToolScreenModel : WorkflowScreenModelBase
    {
        #region Fields
        /// <summary>
        /// Logger named after the full type name; used for PalException failures in the activity
        /// and position code.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(MountUnmountToolScreenModel).FullName);
        /// <summary>
        /// Identifier for the Teaching Image Changed Event
        /// </summary>
        public const string TeachingImageChanged = "TeachPicture";

        /// <summary>
        /// Backing field for TeachingImage; the setter raises TeachingImageChanged only when a
        /// different image reference is assigned.
        /// </summary>
        private System.Drawing.Image teachingImage;
        private readonly string statusText = string.Empty;
        private readonly string titleDescription = string.Empty;
        /// <summary>
        /// True while this screen holds the robot armed in teaching mode. It is set by
        /// StartMountingTool and by the re-arm paths after a failed mount or unmount, and cleared
        /// in MountToolAsync. The cancel, back and home handlers call LeaveTeachingMode only when
        /// it is true.
        /// </summary>
        private bool isMountingToolActive = false;
        #endregion

        #region Construction
        /// <summary>
        /// Constructor for the MountUnmountToolScreenModel class
        /// </summary>
        /// <param name="workflow">Workflow to which this screen model is associated</param>
        /// <param name="statusText">Static status text which is shown identical for each screen instance</param>
        /// <param name="titleDescription">Description that is appended to the robot arm name to create the title text</param>
        public MountUnmountToolScreenModel(ApplicationWorkflowBase workflow, string statusText, string titleDescription)
            : base(workflow)
        {
            // Both texts are used as given, StatusText returns statusText and TitleDescription
            // concatenates titleDescription, so null is rejected here while empty strings are
            // accepted.
            if (statusText == null)
            {
                throw new ArgumentNullException("statusText");
            }

            if (titleDescription == null)
            {
                throw new ArgumentNullException("titleDescription");
            }

            this.statusText = statusText;
            this.titleDescription = titleDescription;
        }
        #endregion
        /// <summary>
        /// Gets the Tool that has to be mounted or unmounted
        /// </summary>
        public IMachineObjectData Tool {
            get {
                // May stay null. HandleScreenCreated then shows the generic mount instruction
                // instead of one naming a dedicated tool and its park slot. It must be assigned
                // before the screen is created to affect the info text.
                return tool;
            }
            set { tool = value; }
        }

        /// <summary>
        /// Backing field for Tool; read directly by HandleScreenCreated to choose the mount
        /// instruction.
        /// </summary>
        private IMachineObjectData tool;

        #region Overridden Properties
        /// <summary>
        /// Gets the static steptext to be shown in the ScreenHeader
        /// </summary>
        public override String StatusText
        {
            get
            {
                return statusText;
            }
        }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// This method is invoked in the ScreenShown event handler. 
        /// See comments on base implementation for general information.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        /// <seealso cref="ScreenModelBase.ScreenShown"/>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// see base implementation for general information.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // HandleScreenCreated sets InfoText and the title depends on RobotArmSuffix, so these
            // notifications make the view re-read both each time the screen becomes active.
            OnPropertyChanged(TitleChanged);
            OnPropertyChanged(InfoTextChanged);
        }

        /// <summary>
        /// see base implementation for general information.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This method is invoked in the ScreenCreated event handler. 
        /// There is no default behaviour. Overwrite to define custom one.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        /// <seealso cref="ScreenModelBase.ScreenCreated"/>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller != null)
            {
                // The unmount action is always listed but executable only while the machine is
                // idle or waiting and no utility activity is running. Its action runs
                // UnmountToolAsync.
                UnmountToolUserAction = new GenericUserAction()
                                                {
                                                    Name = "Unmount Tool",
                                                    Text = TerminalResources.MenuItem_UnmountTool,
                                                    IsAvailableMethod = delegate()
                                                            {
                                                                return true;
                                                            },
                                                    IsExecutableMethod = delegate()
                                                            {
                                                                return this.IsMachineIdleOrWaiting() &&
                                                                       !this.IsUtilityActivityRunning;
                                                            },
                                                    ActionMethod = () => UnmountToolAsync(),
                                                };
                // Same availability and executability rules as the unmount action; its action runs
                // MountToolAsync.
                MountToolUserAction = new GenericUserAction()
                {
                    Name = "Mount Tool",
                    Text = TerminalResources.MenuItem_MountTool,
                    IsAvailableMethod = delegate()
                            {
                                return true;
                            },
                    IsExecutableMethod = delegate()
                            {
                                return this.IsMachineIdleOrWaiting() &&
                                        !this.IsUtilityActivityRunning;
                            },
                    ActionMethod = () => MountToolAsync(),
                };

                // A park station model assigned before creation is kept; otherwise the
                // controller's is used. GetParkSlotIdx below relies on it being non-null.
                if (ParkstationModel == null) {                    
                    ParkstationModel = controller.ParkStationModel;
                }
                
                // A single-head robot falls back to the controller's default arm model, reloaded
                // so tool state and heights are current. A dual-head robot has no default, so a
                // caller must assign RobotArmModel first or creation throws.
                if (RobotArmModel == null) {
                    if (!controller.RobotResources.IsDualHeadRobot) {
                        RobotArmModel = controller.DefaultRobotArmModel;
                        RobotArmModel.Reload();
                    }
                    else {
                        throw new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Class '{0}': No robot-arm model assigned!", this.GetType().Name));
                    }
                }
                
                // With a tool already on the arm the screen offers unmounting. Otherwise it offers
                // mounting, and the instruction depends on Tool and the slot it is parked in.
                if (RobotArmModel.IsToolAnyhowMounted) {
                    TeachingImage = controller.ImageLocator.GetImageByName("UnmountToolPosition");
                    InfoText = string.Format(TerminalResources.InfoText_EjectToolInstruction, RobotArmModel.GetRobotArm().Name);
                    DefaultUserAction = UnmountToolUserAction;
                } else {
                    TeachingImage = controller.ImageLocator.GetImageByName("MountToolPosition");
                    
                    
                    if (tool == null) {
                        InfoText = string.Format(CultureInfo.InvariantCulture, TerminalResources.InfoText_MountToolInstruction, RobotArmModel.GetRobotArm().Name);
                    } else {
                        // A slot index of 0 means the tool was found in no park slot, so the
                        // operator is asked to place it into one. Otherwise the text passes arm
                        // name, tool name and slot index, e.g. slot 3, and uses the no-plunger
                        // variant when the tool description has the IToolWithoutPlunger
                        // capability.
                        int slotId = GetParkSlotIdx(tool);
                        if (slotId == 0) {
                            InfoText = string.Format(CultureInfo.InvariantCulture, TerminalResources.InfoText_PutDedicatedToolIntoParkslot, tool.Name);
                        } else {
                            string infoText;
                            if (tool.MachineObjectDescription.HasCapability("IToolWithoutPlunger")) {
                                infoText = TerminalResources.InfoText_MountToolwoPlungerInstruction;
                            } else {
                                infoText = TerminalResources.InfoText_MountDedicatedToolInstruction;
                            }
                            InfoText = string.Format(CultureInfo.InvariantCulture, infoText, RobotArmModel.GetRobotArm().Name, tool.Name, slotId);
                        }
                    }
                    
                    DefaultUserAction = MountToolUserAction;
                }
                
                // The screen gets its own token, created from the controller's.
                // HandleCancelEditingRequested cancels through this token's Source, and every
                // activity and continuation below checks it.
                CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;
                // Must run after RobotArmModel and CancellationToken are set, because the lift and
                // StartMountingTool use both.
                CheckToolAndMoveToMinRetractionHeight();
              }
        }

        /// <summary>
        /// Mount Tool screen action.
        /// </summary>
        public IUserAction MountToolUserAction
        {
            get;
            private set;
        }

        /// <summary>
        /// Unmount Tool screen action.
        /// </summary>
        public IUserAction UnmountToolUserAction
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns false, since the automatic transition to an editing screen is not supported
        /// </summary>
        public bool IsInEditMode
        {
            get { return false; }
        }

        /// <summary>
        /// Gets description of what should be mounted on the Screen title
        /// </summary>
        public override string TitleDescription
        {
            get
            {
                // Example: titleDescription "Mount tool" followed by whatever RobotArmSuffix
                // returns for the current arm.
                return this.titleDescription + this.RobotArmSuffix;
            }
        }

        /// <summary>
        /// This method is called if the Dialog has to be canceled.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            // Do nothing if no controller is available
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // A second cancel request returns here, so Cancel and the workflow close happen at
            // most once from this method.
            if (CancellationToken.IsCancellationRequested)
            {
                //the cancellation has been already requested
                //do nothing
                return;
            }

            // Cancels the screen's token. A running mount, unmount or lift task sees it, and its
            // continuations skip dialogs and close the workflow instead.
            CancellationToken.Source.Cancel();

            // No other action is available when cancel was requested
            var isActivityRunning = IsUtilityActivityRunning;
            var isMessageDialogActive = controller.IsMessageDialogActive;
            // While an activity runs or a message dialog is open, closing is left to the
            // continuation: OnTerminate, or the check after the dialog, closes the workflow once
            // it sees the cancellation.
            if (isActivityRunning || isMessageDialogActive)
            {
                return;
            }

            // If there is an activity running it has already been stopped
            // ReSharper disable once CSharpWarnings::CS4014
            if (this.isMountingToolActive)
            {
                //disarm the robot
                LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference());
            }
            // Reached only when nothing is running. The robot was disarmed above if this screen
            // had armed it.
            CleanupAndCloseWorkflowAsync(true);
        }

        /// <summary>
        /// This method is called if the back button has been pressed on the hardware keypad or if the back button on the softkey is pressed in the footer.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            // Do nothing if no controller is available
            if (this.Controller == null)
            {
                return;
            }

            // Unlike cancel, back is ignored entirely while an activity runs; it neither cancels
            // nor closes.
            if (IsUtilityActivityRunning)
            {
                return;
            }

            // After a cancel the continuations own closing the workflow, so back does nothing
            // more.
            if (CancellationToken.IsCancellationRequested)
            {
                //the cancellation has been already requested
                //do nothing
                return;
            }

            // ReSharper disable once CSharpWarnings::CS4014
            if (this.isMountingToolActive)
            {
                //disarm the robot
                LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference());
            }
            // Closes the workflow; the robot has been disarmed first if this screen armed it.
            CleanupAndCloseWorkflowAsync(true);
            OnActionsChanged(EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// This method is called if the home button has been pressed on the hardware keypad or if the home button on the softkey is pressed in the footer.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            // Do nothing if no controller is available
            if (this.Controller == null)
            {
                return;
            }

            // Home follows the same guards as back: ignored while an activity runs or after
            // cancellation.
            if (IsUtilityActivityRunning)
            {
                return;
            }

            if (CancellationToken.IsCancellationRequested)
            {
                //the cancellation has been already requested
                //do nothing
                return;
            }

            // ReSharper disable once CSharpWarnings::CS4014
            if (this.isMountingToolActive)
            {
                //disarm the robot
                LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference());
            }
#pragma warning disable 4014
            // Started without awaiting; it moves the robot home and shows the home screen, while
            // this method returns at once to refresh the actions.
            RunMoveToHomeAndShowHomeScreenAsync();
#pragma warning restore 4014
            OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the TeachingImage to show the TeachingPosition
        /// </summary>
        public Image TeachingImage
        {
            get
            {
                return this.teachingImage;
            }

            set
            {
                // Reference comparison, so re-assigning the same image object raises no event.
                if (this.teachingImage != value)
                {
                    this.teachingImage = value;
                    this.OnPropertyChanged(TeachingImageChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ParkStationModel to know which toolHolders are occupied by tools.
        /// </summary>
        public ParkStationModel ParkstationModel { get; set; }

        /// <summary>
        /// This method enables torque for gravity and Initialises the MountingToolActive flag.
        /// </summary>
        public void StartMountingTool() {
            // Called from CheckToolAndMoveToMinRetractionHeight, either directly or after a
            // successful lift, so the arm is armed only at a safe height.
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // Set the opmode to HAND, so that we can take control of moving the robot from JOG komponent,
            // and arm the robot, so we can switch to 'freeze' position control without any 'jolt'.
            if (this.StartMaintenanceMode() && EnterTeachingMode(TeachingMode.ArmRobot, RobotArmModel.GetRobotArm().GetReference()))
            {
                // The && short-circuits: teaching mode is entered only if maintenance mode
                // started. The flag is set only when both succeed.
                this.isMountingToolActive = true;
            }
            else
            {
                // If either step fails, a robot-busy warning is shown and the workflow closes, so
                // the screen never stays open with an unarmed robot.
                ScreenHelper.ShowWarningDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
                CleanupAndCloseWorkflowAsync(true);
            }
            // Lets the view re-query the mount and unmount actions after the state change.
            OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Executes the MountManuallyTool Activity.
        /// </summary>
        public void MountToolAsync()
        {
            // Runs as MountToolUserAction's action.
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // Disable activity to be able to receive inputs from jog component.
            LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference());
            // Cleared together with leaving teaching mode, so back, home or cancel do not try to
            // disarm a robot that is already disarmed while the activity runs.
            this.isMountingToolActive = false;

            // Subscribe and execute the MountManuallyTool Activity
            try
            {
                // Continuations are scheduled on the synchronization context captured here, so
                // this must be called on the UI thread for the dialogs and screen changes below.
                var controllerScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                var mountManuallyToolActivity = ActivityFactory.Create<MountManuallyTool>();
                mountManuallyToolActivity.MachineObject.Value = RobotArmModel.GetRobotArm().GetReference();
                
                // The activity task uses the screen's CancellationToken, so
                // HandleCancelEditingRequested can stop it.
                Task<IActivityResultData> mountManuallyToolTask = ActivityTaskScheduler.CreateActivityTask(
                        mountManuallyToolActivity, CancellationToken, TaskCreationOptions.AttachedToParent);

                // Continuations: OnFail and OnSucceed handle the outcome and re-arm for a retry,
                // and OnTerminate closes the workflow if a cancel was requested.
                mountManuallyToolTask.ContinueWith(new Continuation<IActivityResultData>
                    {
                        OnFail = delegate(Task<IActivityResultData> task)
                        {
                            // On cancellation no failure dialog is shown; OnTerminate closes the
                            // workflow.
                            if (CancellationToken.IsCancellationRequested) {
                                return;
                            }

                            // A localized runtime error from the activity is shown as an error
                            // dialog; without one, a generic mounting-failed message is shown.
                            var errorMessage = task.GetLocalizedRuntimeError();
                            if (errorMessage != null)
                            {
                                //show unexpected SC error if occurred
                                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, errorMessage);
                            }
                            else
                            {
                                //otherwise show just error what happened
                                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MountManualToolUtility_MountingFailed, new object[0]));
                            }

                            // A cancel can arrive while the dialog is open; then the robot stays
                            // disarmed and OnTerminate closes the workflow.
                            if (CancellationToken.IsCancellationRequested)
                            {
                                return;
                            }

                            // Re-arms the robot and sets the flag so the operator can position the
                            // tool again and retry, or leave with back or cancel.
                            EnterTeachingMode(TeachingMode.ArmRobot, RobotArmModel.GetRobotArm().GetReference());
                            isMountingToolActive = true;
                            OnActionsChanged(EventArgs.Empty);
                        },
                        OnSucceed = delegate(Task<IActivityResultData> task)
                        {
                            if (CancellationToken.IsCancellationRequested)
                            {
                                return;
                            }

                            // Successful completion alone is not enough: the arm model must also
                            // report a mounted tool before the next screen is activated. Otherwise
                            // it is treated like a failure.
                            if(RobotArmModel.IsToolAnyhowMounted) {
                                controller.ActivateNextScreen();
                            } else {
                                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MountManualToolUtility_MountingFailed, new object[0]));
                                // Covers a cancel that arrived while the info dialog was open; the
                                // workflow is closed here instead of re-arming.
                                if (CancellationToken.IsCancellationRequested)
                                {
                                    CleanupAndCloseWorkflowAsync(true);
                                    return;
                                }

                                EnterTeachingMode(TeachingMode.ArmRobot, RobotArmModel.GetRobotArm().GetReference());
                                isMountingToolActive = true;
                                OnActionsChanged(EventArgs.Empty);
                            }
                        },
                        OnTerminate = delegate
                        {
                            // Runs after the outcome handlers. Any cancellation, including one
                            // during a dialog, ends in closing the workflow.
                            if (CancellationToken.IsCancellationRequested) {
                                CleanupAndCloseWorkflowAsync(true);
                            }
                        },
                    }, controllerScheduler);

                // If the arm cannot be acquired, the task is created with its continuations but
                // not started.
                if (AcquireResource(RobotArmModel))
                {
                    mountManuallyToolTask.Start(GetAppropriateExecutor(RobotArmModel));
                }

                // Actions are refreshed whether or not the task was started.
                OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException ex)
            {
                // A PalException from creating or starting the activity is logged, reported as
                // resources not available, and the workflow is closed.
                logger.ErrorException("An internal error occured: ", ex);
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessagePalResourcesNotAvailable, new object[0]));
                CleanupAndCloseWorkflowAsync(true);
                OnActionsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Executes the UnmountManuallyTool Activity.
        /// </summary>
        public void UnmountToolAsync()
        {
            // Runs as UnmountToolUserAction's action; mirrors MountToolAsync with the
            // UnmountManuallyTool activity.
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // Disable jog info flag to be able to receive inputs from jog component.
            LeaveTeachingMode(RobotArmModel.GetRobotArm().GetReference());

            // Subscribe and execute the UnmountManuallyTool Activity
            try
            {
                // Continuations run on the UI synchronization context captured here, as in
                // MountToolAsync.
                var controllerScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                var unmountManuallyToolActivity = ActivityFactory.Create<UnmountManuallyTool>();
                unmountManuallyToolActivity.MachineObject.Value = RobotArmModel.GetRobotArm().GetReference();

                // Uses the screen's token so a cancel stops the unmount.
                Task<IActivityResultData> unmountManuallyToolTask = ActivityTaskScheduler.CreateActivityTask(
                    unmountManuallyToolActivity, CancellationToken, TaskCreationOptions.AttachedToParent);
                unmountManuallyToolTask.ContinueWith(new Continuation<IActivityResultData>
                                                {
                                                    OnFail = delegate(Task<IActivityResultData> task)
                                                    {
                                                        if (CancellationToken.IsCancellationRequested) {
                                                            return;
                                                        }

                                                        // The error dialog shows the activity's localized
                                                        // error if there is one; otherwise the generic
                                                        // unmounting-failed message is shown.
                                                        var errorMessage = task.GetLocalizedRuntimeError();
                                                        if (errorMessage != null)
                                                        {
                                                            //show unexpected SC error if occurred
                                                            ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, errorMessage);
                                                        }
                                                        else
                                                        {
                                                            //otherwise show just error what happened
                                                            ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.UnmountManualToolUtility_UnmountingFailed, new object[0]));
                                                        }

                                                        if (CancellationToken.IsCancellationRequested)
                                                        {
                                                            return;
                                                        }

                                                        // Re-arms for a retry after the failure, unless a
                                                        // cancel arrived while the dialog was open.
                                                        EnterTeachingMode(TeachingMode.ArmRobot, RobotArmModel.GetRobotArm().GetReference());
                                                        this.isMountingToolActive = true;
                                                        OnActionsChanged(EventArgs.Empty);
                                                    },
                                                    OnSucceed = delegate(Task<IActivityResultData> task)
                                                    {
                                                        if (CancellationToken.IsCancellationRequested) {
                                                            return;
                                                        }

                                                        // The mount check is inverted here: success requires
                                                        // the arm model to report no mounted tool before
                                                        // moving to the next screen.
                                                        if(RobotArmModel.IsToolAnyhowMounted == false) {
                                                            controller.ActivateNextScreen();
                                                        } else {
                                                            // The activity completed but a tool is still
                                                            // reported, so it is handled as a failure with the
                                                            // same dialog and re-arm path.
                                                            ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.UnmountManualToolUtility_UnmountingFailed, new object[0]));
                                                            if (CancellationToken.IsCancellationRequested)
                                                            {
                                                                CleanupAndCloseWorkflowAsync(true);
                                                                return;
                                                            }

                                                            EnterTeachingMode(TeachingMode.ArmRobot, RobotArmModel.GetRobotArm().GetReference());
                                                            this.isMountingToolActive = true;
                                                            OnActionsChanged(EventArgs.Empty);
                                                        }
                                                    },
                                                    OnTerminate = delegate
                                                    {
                                                        // Any cancellation ends in closing the workflow, as
                                                        // for mounting.
                                                        if (CancellationToken.IsCancellationRequested)
                                                        {
                                                            CleanupAndCloseWorkflowAsync(true);
                                                        }
                                                    },
                                                }, controllerScheduler);

                // The task starts only if the arm resource is acquired.
                if (AcquireResource(RobotArmModel))
                {
                    unmountManuallyToolTask.Start(GetAppropriateExecutor(RobotArmModel));
                }

                OnActionsChanged(EventArgs.Empty);
            }
            catch (PalException ex)
            {
                // Creation or start failures are reported as resources not available, and the
                // workflow closes.
                logger.ErrorException("An internal error occured: ", ex);
                ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessagePalResourcesNotAvailable, new object[0]));
                CleanupAndCloseWorkflowAsync(true);
                OnActionsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// This Method checks whether there is a tool mounted and moves the robot to minimum retraction 
        /// height to perform taskes.
        /// </summary>
        public void CheckToolAndMoveToMinRetractionHeight() {
            
            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // GetCurrentPosition returns Vector.Zero when the query fails. A Z of 0 is then below
            // any positive minimum height, so a lift is attempted.
            Vector currentPosition = GetCurrentPosition();
            
            // Compares SI values. Example: Z at 0.12 and minimum height 0.25 gives a move to the
            // same X and Y with Z 0.25; Z at 0.30 skips the move.
            if (currentPosition.QuantityZ.ValueSI  < RobotArmModel.MinRetractionHeight.ValueSI) {
                // Only Z changes; X, Y and the unit are taken from the current position.
                Vector nextPosition = new Vector(currentPosition.X, currentPosition.Y, RobotArmModel.MinRetractionHeight.ValueSI, currentPosition.Unit);
                try {
                    // Execute Move activity to position
                    logger.Info("Execute Move activity to position {0}", nextPosition);

                    var executorScheduler = GetAppropriateExecutor(RobotArmModel);
                    var controllerScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                    var moveActivity = ActivityFactory.Create<MoveToMinRetrHeight>();
                    // The task body is empty; the MoveToMinRetrHeight activity passed with it is
                    // what runs when the task is started.
                    var moveActivityTask = new Task(() => { }, moveActivity, TaskCreationOptions.AttachedToParent);
                    moveActivityTask.ContinueWith(new Continuation
                    {
                        OnFail = delegate
                        {
                            // Failures during a cancel are silent; otherwise a general
                            // activity-execution error is shown before OnTerminate closes the
                            // workflow.
                            if (!CancellationToken.IsCancellationRequested)
                            {
                                ShowErrorMessage(MessagesKeys.ActivityExecution_General);
                            }
                        },
                        OnTerminate = delegate(Task task)
                        {
                            // Any outcome other than completion, or any cancel, closes the
                            // workflow, so the robot is armed only after a completed lift.
                            if (CancellationToken.IsCancellationRequested || task.Status != TaskStatus.RanToCompletion)
                            {
                                CleanupAndCloseWorkflowAsync(true);
                                return;
                            }
                            // Arming the robot is deferred until the lift has succeeded, so the arm
                            // is only made free to move once it is at a safe height.
                            StartMountingTool(); 
                        }
                    }, controllerScheduler);

                    // The lift and its continuations need the arm resource; without it the
                    // workflow is aborted and the robot is never armed.
                    if (AcquireResource(RobotArmModel))
                    {
                        moveActivityTask.Start(executorScheduler);
                    }
                    else
                    {
                        controller.AbortWorkflow();
                    }
                }
                catch (PalException ex)
                {
                    // A PalException while setting up the lift is logged and reported as a missing
                    // robot arm, and the workflow is aborted.
                    logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + ex.Message);
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm, new object[0]));
                    controller.AbortWorkflow();
                }
            } else {
                // Already at or above the minimum height, so arming proceeds without a move.
                StartMountingTool();    
            }
        }

        /// <summary>
        /// Reloads the park station model, then scans each park station's slots for the first one
        /// whose parked tool has a reference equal to the tool's. It returns that slot's
        /// ParkSlotIndex, or 0 if no slot holds the tool.
        /// </summary>
        private int GetParkSlotIdx(IMachineObjectData tool)
        {
            ParkstationModel.Reload();
            foreach (var parkStation in ParkstationModel.GetAllParkStations())
            {
                // The tool is cast to object so the null test is a plain reference check. Slots
                // without a tool are skipped before their reference is compared.
                var ctWithMountedTool = ParkstationModel.GetParkSlots(parkStation).FirstOrDefault(ps => (object)ParkstationModel.GetToolInParkSlot(ps as ParkSlot) != null && ParkstationModel.GetToolInParkSlot(ps as ParkSlot).GetReference().Equals(tool.GetReference()));

                if (ctWithMountedTool != null)
                {
                    return (ctWithMountedTool as ParkSlot).ParkSlotIndex.Value;
                }
            }
            return 0;
        }

        /// <summary>
        /// Queries X, Y and Z of the tool centre one axis at a time. If there is no controller or
        /// any query throws a PalException, it logs and returns Vector.Zero, so callers cannot tell
        /// a failed read from the origin.
        /// </summary>
        private Vector GetCurrentPosition() {
            Vector position = Vector.Zero;

            TerminalController controller = this.Controller;
            if (controller == null)
            {
                return position;
            }

            try
            {
                Quantity posX = controller.MachineServices.ExecutionService.GetPosition(RobotArmModel.GetRobotArm().GetReference(), RobotAxis.X, RobotPart.TCentre);
                Quantity posY = controller.MachineServices.ExecutionService.GetPosition(RobotArmModel.GetRobotArm().GetReference(), RobotAxis.Y, RobotPart.TCentre);
                Quantity posZ = controller.MachineServices.ExecutionService.GetPosition(RobotArmModel.GetRobotArm().GetReference(), RobotAxis.Z, RobotPart.TCentre);
                
                // Built only when all three axes were read; otherwise position stays Vector.Zero.
                position = new Vector(posX, posY, posZ);
            }
            catch (PalOperationFailedException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + ex.Message);
            } catch (PalResourceNotAvailableException ex) {
                logger.Error(CultureInfo.InvariantCulture, "Can not access machine resoures: " + ex.Message);
            } catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
            }
            return position;
        }
    }
}
