/*
 * Handles how the robot leaves a needle-penetration check screen. Each exit path (cancel, back,
 * home and the Exit action) first builds a task that moves the robot out of its teach position
 * relative to the rack. On success, it homes the needle guide drive when the arm is an RTC model,
 * and then closes the workflow. Each robot task gets a continuation bound to the caller's
 * synchronization context before it starts. It starts only after AcquireResource succeeds for the
 * robot arm. The paths differ in how they react to failure and in the showHomeScreen and result
 * flags they pass on to HomePalDriveAsync and CloseWorkflow.
 */
using System;
using System.Windows;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusApi;
using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.LocalTerminal.Application.Exceptions;
using Telbezo.Palplus.Resources;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// This class represents the screen model for instruction screens.
    /// </summary>
    public class CheckNeedlePenetrationInstructionScreenModel : InstructionScreenModelBase
    {
        /// <summary>
        /// Rack whose reference every leave-teach-position task is built from; the constructor
        /// guarantees it is never null.
        /// </summary>
        private readonly Rack rack;
        private static readonly Logger logger = LogManager.GetLogger(typeof(CheckNeedlePenetrationInstructionScreenModel).FullName);

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckNeedlePenetrationInstructionScreenModel"/> class.
        /// </summary>
        /// <param name="screenWorkflowBase">The screen workflow base.</param>
        /// <param name="statusText">The status text.</param>
        /// <param name="titleDescription">The title.</param>
        /// <param name="rack">The rack.</param>
        /// <exception cref="ArgumentNullException">
        /// rack is null.
        /// </exception>
        public CheckNeedlePenetrationInstructionScreenModel(ApplicationWorkflowBase screenWorkflowBase, String statusText, String titleDescription, Rack rack)
            : base(screenWorkflowBase, titleDescription, statusText)
        {
            // The rack is needed by every exit path, so a missing rack is rejected here rather
            // than when the user leaves the screen.
            if (rack == null)
                throw new ArgumentNullException("rack");

            this.rack = rack;

            // The Exit action is always shown but can run only while the machine is idle or
            // waiting and no utility activity is running. This keeps a second robot move from
            // starting while one is still in progress.
            ExitWorkflowUserAction = new GenericUserAction
            {
                Name = "Exit",
                Text = TerminalResources.MenuItem_Ok,
                ActionMethod = ExecuteCloseWorkflowUserActionAsync,
                IsAvailableMethod = () => { return true; },
                IsExecutableMethod = () => { return IsMachineIdleOrWaiting() && !IsUtilityActivityRunning; }
            };
        }

        /// <summary>
        /// Handles the needle test cancel button pressed.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            // The controller is read once into a local, so the null check and the lambdas captured
            // below all use the same instance.
            TerminalController controller = Controller;
            if (controller == null)
                return;

            // Cancel is ignored while a utility activity runs or while a message dialog is open,
            // so the robot is not commanded twice.
            if (IsUtilityActivityRunning || controller.IsMessageDialogActive)
                return;

            try
            {
                // Captured on the calling thread so the continuation's callbacks, which touch the
                // controller and screens, run back on that context.
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

                var moveUpTask = WorkflowAssistant.CreateLeaveTeachPositionTask(rack.GetReference(), 0, true, true);
                // The continuation is attached before Start so completion cannot be missed. For
                // cancel, failure aborts the workflow, and success homes the drive with
                // showHomeScreen true and result false.
                moveUpTask.ContinueWith(new Continuation
                {
                    OnFail = (task) => controller.AbortWorkflow(),
                    OnSucceed = (task) => HomePalDriveAsync(showHomeScreen: true, result: false),
                }, scheduler);

                // The robot arm must be reserved before the move starts; if it cannot be acquired,
                // nothing moves and the workflow is aborted.
                if (AcquireResource(this.RobotArmModel))
                {
                    TaskScheduler executor = GetAppropriateExecutor(this.RobotArmModel);
                    moveUpTask.Start(executor);

                    // Raised after the task starts so bound user actions re-evaluate whether they
                    // can execute.
                    OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    controller.AbortWorkflow();
                }
            }
            catch (PalException exc)
            {
                // A PalException thrown while creating, scheduling or starting the move is logged
                // and ends the workflow through an abort.
                logger.ErrorException("An internal error occured: ", exc);

                controller.AbortWorkflow();
            }
        }

        /// <summary>
        /// Handles the needle test back button pressed.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            TerminalController controller = Controller;
            if (controller == null)
                return;

            // Unlike cancel, back does not check for an active message dialog before moving the
            // robot.
            if (IsUtilityActivityRunning)
                return;

            try
            {
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var moveUpTask = WorkflowAssistant.CreateLeaveTeachPositionTask(rack.GetReference(), 0, true, true);
                // For back, failure aborts the workflow, and success homes the drive with
                // showHomeScreen false and result false, so the screen stack is left as it is.
                moveUpTask.ContinueWith(new Continuation
                {
                    OnFail = (task) => controller.AbortWorkflow(),
                    OnSucceed = (task) => HomePalDriveAsync(showHomeScreen: false, result: false),
                }, scheduler);

                if (AcquireResource(this.RobotArmModel))
                {
                    TaskScheduler executor = GetAppropriateExecutor(this.RobotArmModel);
                    moveUpTask.Start(executor);

                    OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    controller.AbortWorkflow();
                }
            }
            catch (PalException exc)
            {
                logger.ErrorException("An internal error occured: ", exc);

                controller.AbortWorkflow();
            }
        }

        /// <summary>
        /// Handles the needle test home button pressed.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            TerminalController controller = Controller;
            if (controller == null)
                return;

            if (IsUtilityActivityRunning)
                return;

            try
            {
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var moveUpTask = WorkflowAssistant.CreateLeaveTeachPositionTask(rack.GetReference(), 0, true, true);
                // For home, failure only activates the home screen instead of aborting. Success
                // homes the drive with both showHomeScreen and result set to true.
                moveUpTask.ContinueWith(new Continuation
                {
                    OnFail = (task) => controller.ActivateHomeScreen(),
                    OnSucceed = (task) => HomePalDriveAsync(showHomeScreen: true, result: true),
                }, scheduler);

                if (AcquireResource(this.RobotArmModel))
                {
                    // This path and the Exit action ask the controller for the executor, while
                    // cancel, back and the homing step use the model's own GetAppropriateExecutor.
                    TaskScheduler executor = controller.GetAppropriateExecutor(this.RobotArmModel);
                    moveUpTask.Start(executor);

                    OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    controller.ActivateHomeScreen();
                }

            }
            catch (PalException exc)
            {
                logger.ErrorException("An internal error occured: ", exc);

                controller.ActivateHomeScreen();
            }
        }

        /// <summary>
        /// Executes the user action to close workflow asynchronously.
        /// </summary>
        protected void ExecuteCloseWorkflowUserActionAsync()
        {
            TerminalController controller = Controller;
            if (controller == null)
                return;

            try
            {
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                var moveUpTask = WorkflowAssistant.CreateLeaveTeachPositionTask(rack.GetReference(), 0, true, true);
                // Uses the generic continuation so the failure callback can read the task's
                // localized runtime error.
                moveUpTask.ContinueWith(new Continuation<IActivityResultData>
                {
                    OnFail = (task) =>
                    {
                        string failReason = task.GetLocalizedRuntimeError();
                        // The error dialog appears only when the task reports localized error
                        // text. Either way the workflow is then closed as IsClosed true without
                        // showing the home screen.
                        if (failReason != null)
                        {
                            ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, failReason);
                        }

                        controller.CloseWorkflow(new TaskListScreenModel.TaskStatus
                        {
                            IsClosed = true
                        }, showHomeScreen: false);
                    },
                    OnSucceed = (task) => HomePalDriveAsync(showHomeScreen: false, result: true),
                }, scheduler);

                if (AcquireResource(this.RobotArmModel))
                {
                    TaskScheduler executor = controller.GetAppropriateExecutor(this.RobotArmModel);
                    moveUpTask.Start(executor);

                    OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    // If the robot arm cannot be reserved, the workflow is closed at once as
                    // IsClosed true and the home screen is shown, without moving the robot.
                    controller.CloseWorkflow(new TaskListScreenModel.TaskStatus
                    {
                        IsClosed = true
                    }, showHomeScreen: true);
                }
            }
            catch (PalException exc)
            {
                logger.ErrorException("An internal error occured: ", exc);

                // The exception path closes the workflow the same way as a failed resource
                // acquisition.
                controller.CloseWorkflow(new TaskListScreenModel.TaskStatus
                {
                    IsClosed = true
                }, showHomeScreen: true);
            }
        }

        /// <summary>
        /// Executes a utility task that asynchronously homes the needle guide drive and finally closes this workflow.
        /// </summary>
        /// <param name="showHomeScreen">
        /// A value indicating whether the home screen should be activated.
        /// When true, the home screen will be shown directly after the task has finished. If false, the screen stack will
        /// remain unchanged.
        /// </param>
        /// <param name="result">A task result indicating whether a needle test was successful or not.</param>
        private void HomePalDriveAsync(bool showHomeScreen, bool result)
        {
            var controller = Controller;
            if (controller == null)
                return;

            // Only an RTC robot arm has a pal drive that needs homing; other arms skip straight to
            // closing the workflow.
            if (RobotArmModel is RobotArmRtcModel)
            {
                try
                {
                    IMachineObjectData drive = RobotArmModel.GetAxis(RobotAxis.PalDrive);
                    var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    var driveHomeTask = WorkflowAssistant.CreateHomeDriveUtilityTask(drive.GetReference());
                    // OnTerminate closes the workflow with the flags passed in when the homing
                    // task terminates. For example, after the home button this is
                    // CloseWorkflow(true, true).
                    driveHomeTask.ContinueWith(new Continuation<IActivityResultData>
                    {
                        OnTerminate = all => CloseWorkflow(showHomeScreen, result),
                    }, scheduler);

                    // The arm is acquired a second time here for the homing task, separately from
                    // the acquisition made before the leave-teach-position move.
                    if (AcquireResource(this.RobotArmModel))
                    {
                        TaskScheduler executor = GetAppropriateExecutor(this.RobotArmModel);
                        driveHomeTask.Start(executor);
                    }
                    else
                    {
                        // When the arm is busy, the user is told and the home screen is activated;
                        // the workflow itself is not closed on this path.
                        ScreenHelper.ShowInfoDialog(controller.TerminalShell, controller.DefaultDialogTitle, MessagesKeys.MessageRobotBusy.FormatMessage());
                        controller.ActivateHomeScreen();
                    }
                }
                catch (PalException exc)
                {
                    // A PalException here is only logged, so the workflow stays open and no screen
                    // change follows.
                    logger.ErrorException("Could not home needle guide drive.", exc);
                }
            }
            else
            {
                // no RTC robot; we can close the workflow directly.
                CloseWorkflow(showHomeScreen, result);
            }
        }

        /// <summary>
        /// The close workflow.
        /// </summary>
        /// <param name="showHomeScreen">
        /// The show home screen.
        /// </param>
        /// <param name="result">
        /// The result.
        /// </param>
        private void CloseWorkflow(bool showHomeScreen, bool result)
        {
            var controller = Controller;
            if (controller == null)
                return;

            // The result flag becomes the task's IsClosed status, and the controller never
            // switches screens itself. For example, with showHomeScreen true and result true, the
            // workflow is closed as IsClosed true, and only then is the home screen activated by
            // the next line.
            controller.CloseWorkflow(new TaskListScreenModel.TaskStatus { IsClosed = result }, showHomeScreen: false);
            if (showHomeScreen)
                controller.ActivateHomeScreen();
        }
    }
}
