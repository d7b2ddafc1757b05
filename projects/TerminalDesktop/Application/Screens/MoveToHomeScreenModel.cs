using System;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.PalPlusApi;
using NLog;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Instruction screen model that moves the robot arm to its home position
    /// before the next screen is activated.
    /// </summary>
    public class MoveToHomeScreenModel : InstructionScreenModelBase
	{
		private static readonly Logger logger = LogManager.GetLogger (typeof(MoveToHomeScreenModel).FullName);
		readonly IUserAction activateNextScreenUserAction;

		
		/// <summary>
		/// Initializes a new instance of the MoveToHomeScreenModel class.
		/// </summary>
		/// <param name="applicationWorkflowBase">An ApplicationWorkflowBase.</param>		
		/// <param name="title">A String.</param>
		/// <param name="statusText">A String.</param>
		/// <param name="infoText">A String.</param>
		public MoveToHomeScreenModel (ApplicationWorkflowBase applicationWorkflowBase, string title, string statusText, string infoText)
            : base (applicationWorkflowBase, title, statusText, infoText)
		{

			// Pressing Next runs the move-home sequence. The last predicate depends on
			// IsUtilityActivityRunning, so the step is gated while a utility activity runs.
			this.activateNextScreenUserAction = new GenericUserAction ("Next", TerminalResources.MenuItem_NextStep, () => this.MoveToHomeAndShowNextScreenAsync (), () => true, () => !this.IsUtilityActivityRunning);
		}
        /// <summary>
        /// Handles the screen created action. Specifically, sets the default user action
        /// that moves to home and activates the next screen.
        /// </summary>
        /// <param name="sender">An object that has send the event.</param>
        /// <param name="args">Event arguments.</param>
        protected override void HandleScreenCreated(object sender, EventArgs args)
        {
            base.HandleScreenCreated(sender, args);
            // Assigned after the base handler so that this action is the final default.
            this.DefaultUserAction = activateNextScreenUserAction;
        }

		/// <summary>
		/// Moves to home and show next screen async.
		/// </summary>		
		protected void MoveToHomeAndShowNextScreenAsync ()
		{
			TerminalController controller = Controller;

			// Without a controller nothing happens: no task is created and the workflow is not
			// aborted.
			if (controller != null) {
				try {

					WorkflowAssistant workflowAssistant = new WorkflowAssistant(controller.MachineServices.DataService, this.RobotArmModel);

					// Captured here, on the calling UI thread, so the continuation below can run
					// back on that thread.
					var synchronizationScheduler = TaskScheduler.FromCurrentSynchronizationContext ();

					var moveToHomeTask = workflowAssistant.CreateMoveToHomeTask ();

					// The continuation is attached before the task starts, so it cannot miss the
					// task's termination.
					moveToHomeTask.ContinueWith (new Continuation () {
						OnTerminate = (Task task) => controller.ActivateNextScreen () //screen must be activated on UI thread for thread affinity.
					}, synchronizationScheduler);


					// If the robot arm cannot be acquired, the task is never started and the
					// workflow is aborted instead.
					if(AcquireResource (RobotArmModel)) {
						
						moveToHomeTask.Start (GetAppropriateExecutor(RobotArmModel));
					} else {
						controller.AbortWorkflow();
					}

				} catch (PalException ex) {
					// Only PalException is caught and turned into an abort; other exceptions
					// propagate to the caller.
					logger.ErrorException ("An internal error occured: ", ex);
					controller.AbortWorkflow ();
				}
			}

		}
	}
}
