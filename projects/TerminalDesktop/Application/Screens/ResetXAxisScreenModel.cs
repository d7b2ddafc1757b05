/*
 * Screen step that, when the user picks Next, homes the robot arm and resets its X axis through a
 * WorkflowAssistant task, then moves on to the next screen. The Next action becomes the default
 * user action once the screen is created. The task's continuation is registered on the current
 * synchronization context before the task starts. It resets the right arm's teaching reference on
 * success and activates the next screen however the task ends. If the robot arm resource cannot be
 * acquired, or a PalException is raised, the workflow is aborted instead.
 */
using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using NLog;
using Task = Telbezo.Palplus.PalPlusApi.Task.Task;
using TaskScheduler = Telbezo.Palplus.PalPlusApi.Task.TaskScheduler;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class ResetXAxisScreenModel : InstructionScreenModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ResetXAxisScreenModel).FullName);

        private readonly IUserAction activateNextScreenUserAction;

        public ResetXAxisScreenModel(ApplicationWorkflowBase applicationWorkflowBase, string titleDescription, string statusText, string infoText)
            : base(applicationWorkflowBase, titleDescription, statusText, infoText)
        {
            // The first predicate always returns true; the second returns false while
            // IsUtilityActivityRunning is set.
            activateNextScreenUserAction = new GenericUserAction(
                "Next",
                Resources.TerminalResources.MenuItem_NextStep,
                () => ResetXAxisAndShowNextScreenAsync(),
                () => true,
                () => !IsUtilityActivityRunning);
        }

        public override string TitleDescription
        {
            // Appends RobotArmSuffix to the base title on every read.
            get { return base.TitleDescription + RobotArmSuffix; }
        }

        protected override void HandleScreenCreated(object sender, EventArgs args)
        {
            base.HandleScreenCreated(sender, args);
            DefaultUserAction = activateNextScreenUserAction;
        }

        protected void ResetXAxisAndShowNextScreenAsync()
        {
            // Controller is read once into a local, so the continuation lambdas later use this
            // same instance.
            TerminalController controller = Controller;
            if (controller != null)
            {
                try
                {
                    WorkflowAssistant assistant = new WorkflowAssistant(controller.MachineServices.DataService, RobotArmModel);
                    // Captured on the calling thread, so the continuations run on the
                    // synchronization context of this call.
                    TaskScheduler appropriateTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                    Task<IActivityResultData> homeAndResetAxisTask = assistant.CreateHomeAndResetXAxisTask();
                    // Registered before Start, so the continuation is attached before the task can
                    // run or finish.
                    homeAndResetAxisTask.ContinueWith(new Continuation
                                                    {
                                                        OnSucceed = task => RobotArmModel.ResetTeachingReferenceRightArm(),
                                                        // Activate next screen, independent from complete success or abort of
                                                        // utility workflow.
                                                        OnTerminate = task => controller.ActivateNextScreen(),
                                                    }, appropriateTaskScheduler);

                    // When the resource is not acquired, the task is never started and the
                    // workflow is aborted instead.
                    if (AcquireResource(RobotArmModel))
                    {
                        homeAndResetAxisTask.Start(GetAppropriateExecutor(RobotArmModel));
                    }
                    else
                    {
                        // Concurrency conflict with running utility-workflow.
                        // We cannot start reset-workflow. Perform abort or cancel for current utility-workflow.
                        controller.AbortWorkflow();
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("An internal error occured: ", ex);
                    controller.AbortWorkflow();
                }
            }
        }
    }
}
