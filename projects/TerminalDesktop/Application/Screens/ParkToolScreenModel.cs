using System;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{

	/// <summary>
	/// Instruction screen whose Next action parks the robot arm's tool, optionally moves the arm
	/// home, and then activates the next workflow screen.
	/// </summary>
	public class ParkToolScreenModel : InstructionScreenModelBase
	{
		#region Attributes and Properties

		private static readonly Logger logger = LogManager.GetLogger(typeof(ParkToolScreenModel).FullName);

		/// <summary>
		/// The activate next screen user action.
		/// </summary>
		private IUserAction activateNextScreenUserAction;

		/// <summary>
		/// Gets or sets a value indicating whether the Next User Action has a local
		/// Screen as action method or the Park Tool functionality.
		/// </summary>
		/// <value><c>true</c> if omit parking tool; otherwise, <c>false</c>.</value>
		public bool OmitMoveToHome
		{
			// Write-only switch: true parks only, false parks and then moves home. Each write also
			// replaces the current default action.
			set
			{
				if (value)
				{
					this.activateNextScreenUserAction = new GenericUserAction(
				   "Next", TerminalResources.MenuItem_NextStep, ParkToolAndShowNextScreenAsync, () => true, () => !IsUtilityActivityRunning);
				}
				else
				{
				 this.activateNextScreenUserAction = new GenericUserAction(
				   "Next", TerminalResources.MenuItem_NextStep, ParkToolMoveToHomeAndShowNextScreenAsync, () => true, () => !IsUtilityActivityRunning);
				}

				DefaultUserAction = this.activateNextScreenUserAction;
			}
		}

		/// <summary>
		/// Gets the title description.
		/// </summary>
		/// <value>The title description.</value>
		public override string TitleDescription
		{
			get
			{
				return base.TitleDescription + RobotArmSuffix;
			}
		}

		#endregion

		#region InstructionScreenModelBase Members

		protected override void HandleScreenCreated(object sender, EventArgs args)
		{
			base.HandleScreenCreated(sender, args);

			// Set after the base call so that the Next action chosen by the constructor or by
			// OmitMoveToHome is the default once the screen exists.
			DefaultUserAction = this.activateNextScreenUserAction;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ParkToolScreenModel"/> class.
		/// </summary>
		/// <param name="applicationWorkflowBase">
		/// A <see cref="ApplicationWorkflowBase"/> .
		/// </param>
		/// <param name="title">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="statusText">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="infoText">
		/// A <see cref="System.String"/>
		/// </param>
		public ParkToolScreenModel(ApplicationWorkflowBase applicationWorkflowBase, string title, string statusText, string infoText)
			: base(applicationWorkflowBase, title, statusText, infoText)
		{
			// Until OmitMoveToHome is set, Next parks the tool and then moves home.
			this.activateNextScreenUserAction = new GenericUserAction(
			   "Next", TerminalResources.MenuItem_NextStep, () => { ParkToolMoveToHomeAndShowNextScreenAsync(); }, () => true, () => !IsUtilityActivityRunning);
		}


		#endregion

		#region Methods

		/// <summary>
		/// Performs the Tool Park sequence and activates the next screen afterward.
		/// </summary>
		private void ParkToolAndShowNextScreenAsync()
		{
			TerminalController terminalController = Controller;

			if (terminalController != null)
			{
				try
				{
					WorkflowAssistant workflowAssistant = new WorkflowAssistant(terminalController.MachineServices.DataService, RobotArmModel);
					Task<IActivityResultData> parkToolTask = workflowAssistant.CreateParkToolTask();

					// Continuations run on the caller's synchronization context, so this must be
					// called on the UI thread; without a context,
					// FromCurrentSynchronizationContext throws.
					TaskScheduler ctFromCurrentSynchronizationContext = TaskScheduler.FromCurrentSynchronizationContext();
					parkToolTask.ContinueWith(new Continuation()
					{
						OnTerminate = task => { terminalController.ActivateNextScreen(); },
						OnFail = task =>
						{
							// A failure caused by cancellation shows no message.
							if (!CancellationToken.IsCancellationRequested)
							{
								ShowErrorMessage(MessagesKeys.MessageParkToolFailed);
							}
						},
					}, ctFromCurrentSynchronizationContext);

					// If the arm cannot be acquired, the task is never started, no continuation
					// runs and the workflow is aborted.
					if (AcquireResource(RobotArmModel))
					{
						parkToolTask.Start(GetAppropriateExecutor(RobotArmModel));
					}
					else
					{
						terminalController.AbortWorkflow();
					}
				}
				catch (PalException pe)
				{
					// Any PalException while building or starting the task aborts the workflow.
					logger.ErrorException("An internal error occured: ", pe);
					terminalController.AbortWorkflow();
				}
			}
		}

		/// <summary>
		/// Performs the Move To Home and Tool Park sequence and activates the next screen afterward.
		/// </summary>
		private void ParkToolMoveToHomeAndShowNextScreenAsync()
		{
			TerminalController terminalController = Controller;

			if (terminalController != null)
			{
				try
				{
					WorkflowAssistant workflowAssistant = new WorkflowAssistant(terminalController.MachineServices.DataService, RobotArmModel);
					Task<IActivityResultData> parkToolTask = workflowAssistant.CreateParkToolTask();
					Task<IActivityResultData> moveToHomeTask = workflowAssistant.CreateMoveToHomeTask();

					TaskScheduler ctFromCurrentSynchronizationContext = TaskScheduler.FromCurrentSynchronizationContext();
					// The next screen is activated only after the home move terminates; a failed
					// home move shows an error message.
					moveToHomeTask.ContinueWith(new Continuation()
					{
						OnTerminate = task => { terminalController.ActivateNextScreen(); },
						OnFail = task =>
						{
							if (!CancellationToken.IsCancellationRequested)
							{
								ShowErrorMessage(MessagesKeys.MessageParkToolFailed);
							}
						},
					}, ctFromCurrentSynchronizationContext);

					// The home move starts only after parking terminates and reuses the arm
					// acquired below. If parking fails, neither the home move nor the next screen
					// follows.
					parkToolTask.ContinueWith(new Continuation()
					{
						OnTerminate = task => { moveToHomeTask.Start(GetAppropriateExecutor(RobotArmModel)); },
						OnFail = task =>
						{
							if (!CancellationToken.IsCancellationRequested)
							{
								ShowErrorMessage(MessagesKeys.MessageParkToolFailed);
							}
						},
					}, ctFromCurrentSynchronizationContext);

					if (AcquireResource(RobotArmModel))
					{
						parkToolTask.Start(GetAppropriateExecutor(RobotArmModel));
					}
					else
					{
						terminalController.AbortWorkflow();
					}
				}
				catch (PalException pe)
				{
					logger.ErrorException("An internal error occured: ", pe);
					terminalController.AbortWorkflow();
				}
			}
		}

		#endregion
	}
}
