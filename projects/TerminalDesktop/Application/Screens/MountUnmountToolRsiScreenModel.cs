/*
 * Drives a workflow screen where the operator mounts or unmounts a tool by hand while the robot
 * arm is in teaching mode. HandleScreenCreated builds a WorkflowAssistant and the linked
 * cancellation token that later callbacks check. HandleScreenActivated sets the texts and picture,
 * then starts teaching: it raises the arm to its minimum retraction height if needed, prepares the
 * plunger, and only then enters teaching mode. Back, home, previous and next leave teaching mode;
 * all but next after an unmount then run a home drive of the tool stroke axis through
 * CouplePlungerAsync before the base navigation. The async steps chain through continuation
 * callbacks run on the context captured when each starts.
 */
using System;
using System.Diagnostics;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects.Activities;
using TerminalResources = Telbezo.Palplus.Resources.TerminalResources;
using MessagesKeys = Telbezo.Palplus.Resources.MessagesKeys;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class MountUnmountToolRsiScreenModel : WorkflowScreenModelBase
    {
        /// <summary>
        /// Raised by the TeachingImage setter so a listening view reloads the picture.
        /// </summary>
        public const string TeachingImageChanged = "TeachPicture";

        private static readonly NLog.Logger logger =
            NLog.LogManager.GetLogger(typeof(MountUnmountToolRsiScreenModel).FullName);
        /// <summary>
        /// Assigned only in HandleScreenCreated when a controller exists; CouplePlungerAsync uses
        /// it, so that handler must have run with a controller first.
        /// </summary>
        private WorkflowAssistant workflowAssistant;
        private System.Drawing.Image teachingImage;
        /// <summary>
        /// The constructor always overwrites the Mount default. The value decides the info text,
        /// the title description and whether ExecuteNextPage couples the plunger.
        /// </summary>
        private MountUnmountTool activity = MountUnmountTool.Mount;

        public MountUnmountToolRsiScreenModel(ApplicationWorkflowBase workflowBase, MountUnmountTool activity)
            : base(workflowBase)
        {
            this.activity = activity;
        }

        public bool IsInEditMode
        {
            get { return false; }
        }

        public override bool CanBeEdited
        {
            get { return false; }
        }

        public MountUnmountTool Activity
        {
            get { return this.activity; }
        }

        /// <summary>
        /// Nothing is undone on deactivation; the navigation handlers leave teaching and couple the
        /// plunger instead.
        /// </summary>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller != null)
            {
                this.DefaultUserAction = this.ActivateNextScreenUserAction;
                // Builds the helper that creates the home-drive task used by CouplePlungerAsync.
                this.workflowAssistant = new WorkflowAssistant(controller.MachineServices.DataService, this.RobotArmModel);
                // Linked to the controller's token so continuation callbacks can tell a workflow
                // cancellation from a failure.
                this.CancellationToken =
                    CancellationTokenSource.CreateLinkedTokenSource(new[] { controller.CancellationToken })
                        .Token;
            }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            TerminalController controller = this.Controller;
            if (controller != null)
            {
                // Nested choice: Mount and Unmount get their own manual-tool text, and anything
                // else gets an empty string.
                this.InfoText = (Activity == MountUnmountTool.Mount
                                    ? TerminalResources.InfoText_MountToolManuallyBasic
                                    : (Activity == MountUnmountTool.Unmount
                                           ? TerminalResources.InfoText_UnmountToolManuallyBasic
                                           : string.Empty));
                this.Title = TerminalResources.Title_HandleTool;
                // Assigned through the setter, which raises TeachingImageChanged; the same picture
                // serves both mount and unmount.
                this.TeachingImage = controller.ImageLocator.GetImageByName("ChangeToolRsi");

                try
                {
                    // A PalException here is only logged, leaving the screen shown without
                    // teaching mode.
                    this.StartTeachingByRobotArm();
                }
                catch (PalException ex)
                {
                    logger.ErrorException("An internal error occured: ", ex);
                }
            }
        }

        public override string StatusText
        {
            get { return string.Empty; }
        }

        public System.Drawing.Image TeachingImage
        {
            get { return this.teachingImage; }
            // Private, so only activation changes the picture, and always with a change
            // notification.
            private set
            {
                this.teachingImage = value;
                this.OnPropertyChanged(TeachingImageChanged);
            }
        }

        public override string TitleDescription
        {
            get
            {
                return (this.Activity == MountUnmountTool.Mount
                            ? TerminalResources.TitleDescription_MountTool
                            : (this.Activity == MountUnmountTool.Unmount
                                   ? TerminalResources.TitleDescription_UnmountTool
                                   : string.Empty));
            }
        }

        /// <summary>
        /// Leaves teaching mode, couples the plunger, and only then runs the base back handling. If
        /// coupling cannot start or the workflow is cancelled, the base handler does not run.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            if (this.Controller != null)
            {
                try
                {
                    this.StopTeachingByRobotArm();
                }
                catch (PalException ex)
                {
                    logger.ErrorException("An internal error occured: ", ex);
                }
            }

            this.CouplePlungerAsync(() => base.HandleBackButtonPressed());
        }

        /// <summary>
        /// Same sequence as back: teaching is left, the plunger coupled, and the base home handling
        /// runs from the coupling callback.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            if (this.Controller != null)
            {
                try
                {
                    this.StopTeachingByRobotArm();
                }
                catch (PalException ex)
                {
                    logger.ErrorException("An internal error occured: ", ex);
                }
            }

            this.CouplePlungerAsync(() => base.HandleHomeButtonPressed());
        }

        public override void ExecuteNextPage()
        {
            if (this.Controller != null)
            {
                try
                {
                    this.StopTeachingByRobotArm();
                }
                catch (PalException ex)
                {
                    logger.ErrorException("An internal error occured: ", ex);
                }
            }

            // An unmount navigates at once without coupling; Mount and any other value couple the
            // plunger first and navigate from its callback.
            if (this.Activity == MountUnmountTool.Unmount)
            {
                base.ExecuteNextPage();
                this.OnActionsChanged(EventArgs.Empty);
            }
            else
            {
                this.CouplePlungerAsync(() =>
                {
                    base.ExecuteNextPage();
                    this.OnActionsChanged(EventArgs.Empty);
                });
            }
        }

        protected override void ExecutePreviousPage()
        {
            if (this.Controller != null)
            {
                try
                {
                    this.StopTeachingByRobotArm();
                }
                catch (PalException ex)
                {
                    logger.ErrorException("An internal error occured: ", ex);
                }
            }

            this.CouplePlungerAsync(() =>
            {
                base.ExecutePreviousPage();
                this.OnActionsChanged(EventArgs.Empty);
            });
        }

        /// <summary>
        /// Runs a home drive of the RobotToolStroke axis and calls nextAction from the terminate
        /// callback unless the workflow is cancelled. If the arm resource is unavailable, a busy
        /// message is shown and the workflow is aborted. A PalException closes the workflow. In
        /// both those cases nextAction never runs, so callers must not rely on it running.
        /// </summary>
        private void CouplePlungerAsync(System.Action nextAction)
        {
            TerminalController controller = this.Controller;
            if (controller != null)
            {
                try
                {

                    TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();

                    Task<IActivityResultData> coupleTask =
                        this.workflowAssistant.CreateHomeDriveUtilityTask(
                            this.RobotArmModel.GetAxis(RobotAxis.RobotToolStroke).GetReference());
                    coupleTask.ContinueWith(
                        new Continuation<IActivityResultData>
                            {
                                OnFail = task =>
                                         {
                                             // Stays quiet on cancellation; the terminate callback
                                             // aborts the workflow then.
                                             if (!this.CancellationToken.IsCancellationRequested)
                                             {
                                                 // The task's own localized error is preferred;
                                                 // without one the generic drive calibration message
                                                 // is shown.
                                                 string error = task.GetLocalizedRuntimeError();
                                                 if (error == null)
                                                 {
                                                     this.ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed);
                                                 }
                                                 else
                                                 {
                                                     ScreenHelper.ShowErrorDialog(controller.TerminalShell,
                                                                                  controller.DefaultDialogTitle, error);
                                                 }
                                             }
                                         },
                                OnTerminate = (task) =>
                                {
                                    if (this.CancellationToken.IsCancellationRequested)
                                    {
                                        // A cancelled workflow is aborted instead of continuing
                                        // the navigation.
                                        controller.AbortWorkflow();
                                    }
                                    else
                                    {
                                        // Only the cancellation flag is checked here, not the task
                                        // outcome.
                                        if (nextAction != null)
                                        {
                                            nextAction();
                                        }
                                    }
                                }
                            },
                        scheduler);

                    // The callbacks are already attached at this point, so they are in place when
                    // the task starts.
                    if (this.AcquireResource(this.RobotArmModel))
                    {
                        coupleTask.Start(GetAppropriateExecutor(this.RobotArmModel));
                    }
                    else
                    {
                        ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle,
                                                    ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                        controller.AbortWorkflow();
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("An internal error occured: ", ex);
                    this.CleanupAndCloseWorkflowAsync(true);
                }
            }
        }

        /// <summary>
        /// Same height check as the adapter screen. For example, a tip Z of 0.02 against a minimum
        /// of 0.08 (both SI) first raises the arm; otherwise the plunger is prepared directly.
        /// Teaching mode itself is entered only after plunger preparation succeeds.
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
                    this.PreparePlungerForToolExchangeAsync();
                }
            }
        }

        /// <summary>
        /// Leaves teaching mode for the arm; called first by the back, home, next and previous
        /// handlers.
        /// </summary>
        private void StopTeachingByRobotArm()
        {
            if (Controller != null)
            {
                this.LeaveTeachingMode(this.RobotArmModel.GetRobotArm().GetReference());
            }
        }

        /// <summary>
        /// Raises the arm and, only on success, continues to PreparePlungerForToolExchangeAsync. If
        /// the arm resource is not acquired, the task is never started. A PalException is only
        /// logged.
        /// </summary>
        private void MoveToMinRetrHeightAsync()
        {
            if (this.Controller != null)
            {
                try
                {
                    TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();

                    MoveToMinRetrHeight action = this.ActivityFactory.Create<MoveToMinRetrHeight>();
                    // Empty body; the activity passed with it does the moving.
                    Task task = new Task(() => { }, action);

                    task.ContinueWith(new Continuation
                        {
                            OnFail = (task1) =>
                            {
                                if (!CancellationToken.IsCancellationRequested)
                                {
                                    this.ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed);
                                }
                                // Cleanup and close happen even on cancellation, unlike the error
                                // message above.
                                this.CleanupAndCloseWorkflowAsync(true);
                            },
                            OnSucceed = (task1) =>
                            {
                                this.PreparePlungerForToolExchangeAsync();
                            },
                            OnTerminate = (task1) => { }
                        }, scheduler);

                    if (AcquireResource(this.RobotArmModel))
                    {
                        task.Start(GetAppropriateExecutor(this.RobotArmModel));
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("MoveToMinRetrHeightAsync failed: ", ex);
                }
            }
        }

        /// <summary>
        /// Prepares the plunger for the tool exchange; on success it enters setup mode and then
        /// standard teaching mode. A refused teaching mode is shown as robot busy and closes the
        /// workflow. On failure the calibration message is shown unless cancelled, and the workflow
        /// is closed either way.
        /// </summary>
        private void PreparePlungerForToolExchangeAsync()
        {
            TerminalController controller = Controller;
            if (controller != null)
            {
                try
                {
                    TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();

                    PreparePlungerForToolExchange action =
                        this.ActivityFactory.Create<PreparePlungerForToolExchange>();
                    Task task = new Task(() => { }, action);

                    task.ContinueWith(new Continuation
                        {
                            OnFail = (task1) =>
                            {
                                if (CancellationToken.IsCancellationRequested == false)
                                {
                                    this.ShowErrorMessage(MessagesKeys.MessageDriveCalibrationFailed);
                                }
                                this.CleanupAndCloseWorkflowAsync(true);
                            },
                            OnSucceed = (task1) =>
                            {
                                controller.MachineServices.ControlService.EnterOperationSetupMode(
                                    controller.ClientId);
                                // Setup mode first, then teaching mode, the same order as the
                                // adapter screen.
                                if (!this.EnterTeachingMode(TeachingMode.Standard, this.RobotArmModel.GetRobotArm().GetReference()))
                                {
                                    ScreenHelper.ShowWarningDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy));
                                    this.CleanupAndCloseWorkflowAsync(true);
                                }
                            }
                        }, scheduler);

                    // Not started when the arm resource is unavailable; no message is shown then.
                    if (AcquireResource(RobotArmModel))
                    {
                        task.Start(GetAppropriateExecutor(this.RobotArmModel));
                    }
                }
                catch (PalException ex)
                {
                    // Only logged; the screen stays up without teaching mode.
                    logger.ErrorException("PreparePlungerForToolExchangeAsync failed: ", ex);
                }
            }
        }
    }
}
