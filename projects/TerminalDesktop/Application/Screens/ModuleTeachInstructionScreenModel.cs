using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// A screen that gives teaching instructions to the touch panel user
    /// with the option of closing the workflow.
    /// </summary>
    public class ModuleTeachInstructionScreenModel : InstructionScreenModelBase
    {
        /// <summary>
        /// Every exit path below moves the arm out of the teach position first, then runs its
        /// follow-up step.
        /// </summary>
        private static readonly NLog.Logger logger =
            NLog.LogManager.GetLogger(typeof(ModuleTeachInstructionScreenModel).FullName);

        private readonly IMachineObjectData machineObject;

        private int teachPoint;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="screenWorkflowBase">The associated screen workflow base.</param>
        /// <param name="statusText">The status text.</param>
        /// <param name="titleDescription">The title description</param>
        /// <param name="lastModule">the last module used by the workflow</param>
        /// <param name="lastTeachPoint">the last point used by the workflow</param>
        public ModuleTeachInstructionScreenModel(ApplicationWorkflowBase screenWorkflowBase,
                                                 string statusText,
                                                 string titleDescription,
                                                 IMachineObjectData lastModule,
                                                 int lastTeachPoint)
            : base(screenWorkflowBase, titleDescription, statusText,
                   TerminalResources.InstructionText_FinishWorkflow)
        {
            // The module reference is needed later by every leave-teach-position task, so null is
            // rejected here rather than on exit.
            if (lastModule == null)
            {
                throw new ArgumentNullException("lastModule");
            }

            this.machineObject = lastModule;
            this.teachPoint = lastTeachPoint;

            // The exit action is enabled only while the machine is idle or waiting and no utility
            // activity runs.
            this.ExitWorkflowUserAction = new GenericUserAction
                                          (
                "Exit",
                TerminalResources.MenuItem_Ok,
                () => { this.ExecuteCloseWorkflowUserActionAsync(); },
                () => true,
                () => this.IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning);
        }

        #region UserActionExecuteHandling

        /// <summary>
        /// Handles the cancel editing requested.
        /// </summary>
        public override void HandleCancelEditingRequested()
        {
            var executor = this.Controller;
            if (executor == null)
            {
                //// should not happen...
                return;
            }

            // Unlike back and home, cancel is also ignored while a message dialog is open.
            if (this.IsUtilityActivityRunning || executor.IsMessageDialogActive)
            {
                //// if we are already running an utility activity. do not allow to run another one or in case a message dialog is open
                return;
            }

            try
            {
                // The continuation runs on the UI context so that aborting the workflow touches
                // screens from the UI thread.
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

                // The third argument is true only for a positive teach point; zero or negative
                // passes false.
                var task = this.WorkflowAssistant.CreateLeaveTeachPositionTask(
                    this.machineObject.GetReference(),
                    this.teachPoint,
                    this.teachPoint > 0,
                    true);

                // The workflow is aborted once the task terminates, after the arm has left the
                // teach position.
                task.ContinueWith(
                    new Continuation
                    {
                        OnTerminate = delegate { executor.AbortWorkflow(); }
                    },
                    scheduler);

                // Without the robot arm resource the task is never started and the workflow is
                // aborted at once, so the arm is not moved here.
                if (this.AcquireResource(this.RobotArmModel))
                {
                    task.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                    this.OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    //// Resource was not acquired. close the workflow because one of teh module based activities might be running.
                    executor.AbortWorkflow();
                }
            }
            catch (PalException e)
            {
                // Any failure while building or starting the task still ends in aborting the
                // workflow.
                logger.ErrorException("An internal error occured: ", e);
                executor.AbortWorkflow();
            }
        }

        /// <summary>
        /// Handles the back button pressed.
        /// </summary>
        public override void HandleBackButtonPressed()
        {
            var executor = this.Controller;
            if (executor == null)
            {
                //// should not happen...
                return;
            }

            if (this.IsUtilityActivityRunning)
            {
                //// if we are already running an utility activity. do not allow to run another one
                return;
            }

            try
            {
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

                // Same leave sequence as cancel; back also ends by aborting the workflow.
                var task = this.WorkflowAssistant.CreateLeaveTeachPositionTask(
                    this.machineObject.GetReference(),
                    this.teachPoint,
                    this.teachPoint > 0,
                    true);

                task.ContinueWith(
                    new Continuation
                    {
                        OnTerminate = delegate { executor.AbortWorkflow(); }
                    },
                    scheduler);

                // Started through this screen's executor, while home and close use the
                // controller's executor.
                if (this.AcquireResource(this.RobotArmModel))
                {
                    task.Start(this.GetAppropriateExecutor(this.RobotArmModel));
                    this.OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    //// Resource was not acquired. close the workflow because one of teh module based activities might be running.
                    executor.AbortWorkflow();
                }
            }
            catch (PalException e)
            {
                logger.ErrorException("An internal error occured: ", e);
                executor.AbortWorkflow();
            }
        }

        /// <summary>
        /// Handles the Home button pressed.
        /// </summary>
        public override void HandleHomeButtonPressed()
        {
            var executor = this.Controller;

            if (executor == null)
            {
                //// should not happen...
                return;
            }

            if (this.IsUtilityActivityRunning)
            {
                //// if we are operating an utility activity... don't go home and don't show any message dialog.
                return;
            }

            //// start the leave teach position activity before going home
            try
            {
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

                //// Go to the home screen after the leave teach position activity has terminated.
                var task = this.WorkflowAssistant.CreateLeaveTeachPositionTask(
                    this.machineObject.GetReference(),
                    this.teachPoint,
                    this.teachPoint > 0,
                    true);

                // Home is shown only after the arm has left the teach position; the task outcome
                // does not change this.
                task.ContinueWith(
                    new Continuation
                        {
                            OnTerminate = delegate { executor.ActivateHomeScreen(); }
                        },
                    scheduler);

                //// start the utility activity (leave teach position)
                if (this.AcquireResource(this.RobotArmModel))
                {
                    task.Start(executor.GetAppropriateExecutor(this.RobotArmModel));
                    this.OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    // Resource was not acquired.
                    executor.ActivateHomeScreen();
                }
            }
            catch (PalException e)
            {
                logger.ErrorException("An internal error occured: ", e);
                executor.ActivateHomeScreen();
            }
        }

        #endregion

        /// <summary>
        /// Closes the workflow after leaving the teach position; a failed move shows its error
        /// before the close.
        /// </summary>
        protected void ExecuteCloseWorkflowUserActionAsync()
        {
            var executor = this.Controller;
            if (executor == null)
            {
                //// should not happen...
                return;
            }

            //// start the leave teach position activity for the next call
            try
            {
                var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

                var task = this.WorkflowAssistant.CreateLeaveTeachPositionTask(
                    this.machineObject.GetReference(),
                    this.teachPoint,
                    this.teachPoint > 0,
                    true);

                task.ContinueWith(
                    new Continuation<IActivityResultData>
                    {
                        OnFail = failedTask =>
                        {
                            string localizedRuntimeError = failedTask.GetLocalizedRuntimeError();
                            // A failed task with no localized error shows no dialog but still
                            // closes.
                            if (localizedRuntimeError != null)
                            {
                                ScreenHelper.ShowErrorDialog(executor.TerminalShell, executor.DefaultDialogTitle, localizedRuntimeError);
                            }
                        },
                        OnTerminate = delegate
                        {
                            // Second argument is false on the normal path and true when the task
                            // could not run or threw.
                            executor.CloseWorkflow(new TaskListScreenModel.TaskStatus { IsClosed = true }, false);
                        }
                    },
                    scheduler);

                //// start the utility activity (if any, otherwise try again to execute workflow)
                if (this.AcquireResource(this.RobotArmModel))
                {
                    task.Start(executor.GetAppropriateExecutor(this.RobotArmModel));
                    this.OnActionsChanged(EventArgs.Empty);
                }
                else
                {
                    // Resource was not acquired.
                    executor.CloseWorkflow(new TaskListScreenModel.TaskStatus { IsClosed = true }, true);
                }
            }
            catch (PalException e)
            {
                logger.ErrorException("An internal error occured: ", e);
                executor.CloseWorkflow(new TaskListScreenModel.TaskStatus { IsClosed = true }, true);
            }
        }
    }
}
