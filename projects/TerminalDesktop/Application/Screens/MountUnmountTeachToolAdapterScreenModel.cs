/*
 * Drives a workflow screen that asks the operator to mount or unmount a teaching adapter on the
 * robot's tool while the arm is in teaching mode. The constructor picks the title, info text and
 * picture from the MountUnmountAdapter value, and HandleScreenCreated pushes them to the view
 * through property-change notifications. On activation the screen sends a Do (mount) or Revert
 * (unmount) adapter action and then starts teaching. If the tool tip sits too low, it raises the
 * arm first. The next, back and previous handlers each leave teaching mode and send the paired
 * Undo or Redo action, and deactivation sends that action too.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using TerminalResources = Telbezo.Palplus.Resources.TerminalResources;
using MessagesKeys = Telbezo.Palplus.Resources.MessagesKeys;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class MountUnmountTeachToolAdapterScreenModel : WorkflowScreenModelBase
    {
        /// <summary>
        /// Property name raised so the view reloads TeachingImage; the view compares against this
        /// constant, so both sides stay in step if its value changes.
        /// </summary>
        public const string TeachingImageChanged = "TeachPicture";

        private static readonly NLog.Logger logger =
            NLog.LogManager.GetLogger(typeof(MountUnmountTeachToolAdapterScreenModel).FullName);
        /// <summary>
        /// Set once in the constructor and read by every handler: Mount pairs Do on activation with
        /// Undo on exit, Unmount pairs Revert with Redo.
        /// </summary>
        private readonly MountUnmountAdapter action;
        /// <summary>
        /// Stays null when the action is neither Mount nor Unmount; the view ignores a null image.
        /// </summary>
        private readonly System.Drawing.Image teachingImage;
        /// <summary>
        /// Stays empty for an action other than Mount or Unmount, since only those two branches
        /// assign it.
        /// </summary>
        private readonly string titleDescription = string.Empty;
        private readonly string statusText = string.Empty;

        public MountUnmountTeachToolAdapterScreenModel(ApplicationWorkflowBase workflow, MountUnmountAdapter action)
            : base(workflow)
        {
            TerminalController controller = workflow.Controller;

            this.action = action;

            this.statusText = TerminalResources.StatusText_TeachingAdapter;

            // Only Mount and Unmount set the title, info text and image; any other value keeps the
            // empty defaults and no picture. Nothing is announced here; HandleScreenCreated raises
            // the change notifications afterwards.
            if (action == MountUnmountAdapter.Mount)
            {
                this.titleDescription = TerminalResources.TitleDescription_InstallTeachingAdapter;
                this.InfoText = TerminalResources.InfoText_InstallTeachingAdapter;
                this.teachingImage = controller.ImageLocator.GetImageByName("MountTeachToolAdapter");
            }
            else if (action == MountUnmountAdapter.Unmount)
            {
                this.titleDescription = TerminalResources.TitleDescription_RemoveTeachingAdapter;
                this.InfoText = TerminalResources.InfoText_RemoveTeachingAdapter;
                this.teachingImage = controller.ImageLocator.GetImageByName("UnmountTeachToolAdapter");
            }
        }

        public override IEnumerable<UIFramework.IUserAction> UserActions
        {
            // No screen-specific actions; advancing relies on the default next-screen action set
            // in HandleScreenCreated.
            get { return new UIFramework.IUserAction[] {}; }
        }

        public bool IsInEditMode
        {
            get { return false; }
        }

        public override bool CanBeEdited
        {
            get { return false; }
            // The setter discards the value, so the screen stays non-editable whatever a caller
            // assigns.
            set { }
        }

        public override string TitleDescription
        {
            get { return this.titleDescription; }
        }

        public System.Drawing.Image TeachingImage
        {
            get { return this.teachingImage; }
        }

        public override string StatusText
        {
            get { return this.statusText; }
        }

        /// <summary>
        /// Leaves teaching mode, reverses the adapter action, then navigates. A PalException from
        /// either machine step is only logged, so navigation still happens after a failed call.
        /// With no controller, the machine calls are skipped entirely.
        /// </summary>
        public override void ExecuteNextPage()
        {
            if (this.Controller != null)
            {
                try
                {
                    // Teaching mode is left before the undo/redo is sent; because both share one
                    // try block, an exception here also skips the adapter action.
                    this.StopTeachingByRobotArm();
                    switch (this.action)
                    {
                        case MountUnmountAdapter.Mount:
                            this.ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction.Undo);
                            break;
                        case MountUnmountAdapter.Unmount:
                            this.ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction.Redo);
                            break;
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("An internal error occured: ", ex);
                }
            }

            base.ExecuteNextPage();
            // Raised after the base navigation so the UI re-reads the user actions for the new
            // page.
            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Same teardown as ExecuteNextPage; here the base back handling runs without a following
        /// actions-changed notification.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            if (this.Controller != null)
            {
                try
                {
                    this.StopTeachingByRobotArm();
                    switch (this.action)
                    {
                        case MountUnmountAdapter.Mount:
                            this.ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction.Undo);
                            break;
                        case MountUnmountAdapter.Unmount:
                            this.ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction.Redo);
                            break;
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("An internal error occured: ", ex);
                }
            }

            base.HandleBackButtonPressed();
        }

        /// <summary>
        /// Same teardown as ExecuteNextPage before going back a page.
        /// </summary>
        protected override void ExecutePreviousPage()
        {
            if (this.Controller != null)
            {
                try
                {
                    this.StopTeachingByRobotArm();
                    switch (this.action)
                    {
                        case MountUnmountAdapter.Mount:
                            this.ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction.Undo);
                            break;
                        case MountUnmountAdapter.Unmount:
                            this.ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction.Redo);
                            break;
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("An internal error occured: ", ex);
                }
            }

            base.ExecutePreviousPage();
            this.OnActionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Sends the adapter action for the tool currently mounted on the arm, but only when that
        /// tool converts to IToolTeachingStrategy and its UseTeachingAdapter flag is true.
        /// Otherwise nothing is sent and no error is raised, so tools without an adapter pass
        /// through.
        /// </summary>
        private void ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction action)
        {
            IToolTeachingStrategy tool = this.robotArmModel.MountedTool.ToModelObject<IToolTeachingStrategy>();

            if (tool != null && tool.UseTeachingAdapter.Value)
            {
                Controller.MachineServices.DataService.ExecuteToolTeachingAdapterAction(tool.GetReference(), action);
            }
        }

        /// <summary>
        /// Nothing happens on show; the work starts on activation.
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies the entry adapter action, then starts teaching; if the adapter call throws,
        /// teaching is not started because both calls sit in the same try block.
        /// </summary>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            try
            {
                switch (this.action)
                {
                    case MountUnmountAdapter.Mount:
                        this.ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction.Do);
                        break;
                    case MountUnmountAdapter.Unmount:
                        this.ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction.Revert);
                        break;
                }

                this.StartTeachingByRobotArm();
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
            }
        }

        /// <summary>
        /// Only reverses the adapter action; leaving teaching mode is done by the navigation
        /// handlers.
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
            try
            {
                switch (this.action)
                {
                    case MountUnmountAdapter.Mount:
                        this.ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction.Undo);
                        break;
                    case MountUnmountAdapter.Unmount:
                        this.ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction.Redo);
                        break;
                }
            }
            catch (PalException ex)
            {
                logger.ErrorException("An internal error occured: ", ex);
            }
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // Makes the next-screen action the default and announces that the action list changed.
            this.DefaultUserAction = this.ActivateNextScreenUserAction;
            this.OnActionsChanged(EventArgs.Empty);

            TerminalController controller = this.Controller;
            if (controller != null)
            {
                // Linked to the controller's token so a workflow-wide cancellation shows up here;
                // the continuation callbacks read it to tell a cancel from a real failure.
                this.CancellationToken =
                    CancellationTokenSource.CreateLinkedTokenSource(new[] { controller.CancellationToken })
                        .Token;

                // The constructor filled the backing fields without notifying; these three
                // notifications make the view read the title, info text and image.
                this.OnPropertyChanged(TitleChanged);
                this.OnPropertyChanged(InfoTextChanged);
                this.OnPropertyChanged(TeachingImageChanged);
            }
        }

        /// <summary>
        /// Runs the MoveToMinRetrHeight activity as a task. Its terminate callback enters setup
        /// mode and standard teaching mode, or cleans up and closes the workflow if it was
        /// cancelled. The success callback is empty, so the follow-up lives entirely in
        /// OnTerminate.
        /// </summary>
        private void MoveToMinRetrHeightAsync()
        {
            TerminalController controller = this.Controller;
            if (controller != null)
            {
                try
                {
                    // Captured on the calling thread and handed to ContinueWith so the callbacks
                    // run in this context and may show dialogs.
                    TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    MoveToMinRetrHeight action = this.ActivityFactory.Create<MoveToMinRetrHeight>();
                    // Empty body: the work is carried by the MoveToMinRetrHeight activity passed
                    // with it.
                    Task task = new Task(() => { }, action);

                    task.ContinueWith(new Continuation
                    {
                        OnFail = (Task task1) =>
                        {
                            // No error dialog when the failure came with a cancellation.
                            if (this.CancellationToken.IsCancellationRequested == false)
                            {
                                this.ShowErrorMessage(MessagesKeys.ActivityExecution_General);
                            }
                        },
                        OnTerminate = (Task task1) =>
                        {
                            if (this.CancellationToken.IsCancellationRequested)
                            {
                                this.CleanupAndCloseWorkflowAsync(true);
                            }
                            else
                            {
                                controller.MachineServices.ControlService.EnterOperationSetupMode(controller.ClientId);
                                // If teaching mode cannot be entered, the robot is treated as
                                // busy: a warning is shown and the workflow is closed.
                                if (!this.EnterTeachingMode(TeachingMode.Standard, this.RobotArmModel.GetRobotArm().GetReference()))
                                {
                                    ScreenHelper.ShowWarningDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                                    this.CleanupAndCloseWorkflowAsync(true);
                                }
                            }
                        },
                        OnSucceed = (Task task1) => { }
                    }, scheduler);

                    // The task starts only when the robot arm resource is acquired; otherwise it
                    // is never started and teaching does not begin.
                    if (AcquireResource(this.RobotArmModel))
                    {
                        task.Start(GetAppropriateExecutor(this.RobotArmModel));
                    }
                }
                catch (PalException ex)
                {
                    // Any PalException while building or starting the move is reported as no robot
                    // arm and aborts the whole workflow.
                    logger.ErrorException("'MoveToMinRetrHeight' failed: ", ex);
                    ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage("MessageNoRobotArm"));
                    controller.AbortWorkflow();
                }
            }
        }

        /// <summary>
        /// Compares the tool tip's Z position with the arm's minimum retraction height, both in SI
        /// units. For example, a tip at 0.05 against a minimum of 0.10 is below, so the arm first
        /// moves up and teaching starts from that task's callback. At exactly 0.10 the comparison
        /// is false, and setup and teaching mode are entered at once.
        /// </summary>
        private void StartTeachingByRobotArm()
        {
            TerminalController controller = this.Controller;
            if (controller != null)
            {
                if (controller.MachineServices.ExecutionService.GetToolTipPosition(this.RobotArmModel.GetRobotArm().GetReference()).QuantityZ.ValueSI < RobotArmModel.MinRetractionHeight.ValueSI)
                {
                    this.MoveToMinRetrHeightAsync();
                }
                else
                {
                    // Setup mode is entered before teaching mode, the same order the move callback
                    // uses.
                    controller.MachineServices.ControlService.EnterOperationSetupMode(controller.ClientId);
                    if (!this.EnterTeachingMode(TeachingMode.Standard, this.RobotArmModel.GetRobotArm().GetReference()))
                    {
                        ScreenHelper.ShowWarningDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                        this.CleanupAndCloseWorkflowAsync(true);
                    }
                }
            }
        }

        /// <summary>
        /// Leaves teaching mode for the arm; called first by the next, back and previous handlers.
        /// </summary>
        private void StopTeachingByRobotArm()
        {
            if (this.Controller != null)
            {
                this.LeaveTeachingMode(this.RobotArmModel.GetRobotArm().GetReference());
            }
        }
    }
}
