using System;
using System.Collections.Generic;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi.Task;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// Screen model used to prepare the system for a downgrade to Series 1
	/// </summary>
	public class PrepareForDowngradeToSeries1ScreenModel : ApplicationScreenModelBase
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(PrepareForDowngradeToSeries1ScreenModel).FullName);

		/// <summary>
		/// Constant string propertyName for the InstructionsText property
		/// </summary>
		public const string InstructionTextChanged = "InstructionText";

		/// <summary>
		/// Constant string propertyName for the HelpText property
		/// </summary>
		public const string HelpTextChanged = "HelpText";

		private bool isDowngradeRunning;

		private string instructionText = TerminalResources.InfoText_PrepareForDowngradeToSeries1;

		private string helpText = TerminalResources.HelpText_PrepareForDowngradeToSeries1;

		/// <summary>
		/// Identity of the insert-USB dialog, so UpdateStorageDeviceState can close exactly that
		/// dialog once a stick is attached.
		/// </summary>
		private readonly object usbInsertDialog = new object();

		/// <summary>
		/// List of userActions
		/// </summary>
		private List<IUserAction> userActions = new List<IUserAction>();

		/// <summary>
		/// Initializes a new instance of the <see cref="PrepareForDowngradeToSeries1ScreenModel"/> class
		/// </summary>
		public PrepareForDowngradeToSeries1ScreenModel()
		{
			InitializeInternal();
		}

		/// <summary>
		/// Start is not listed in UserActions; it is reached only as the default action.
		/// </summary>
		private void InitializeInternal()
		{
			DowngradeAction = new GenericUserAction
			{
				Name = "Start",
				Text = TerminalResources.MenuItem_Start,
				ActionMethod = Downgrade,
				IsAvailableMethod = () => true,
				IsExecutableMethod = () => !IsDowngradeRunning
			};

			ExitScreenUserAction = new GenericUserAction
			{
				Name = "Exit",
				Text = TerminalResources.MenuItem_Exit,
				ActionMethod = () => HandleBackButtonPressed(),
				IsAvailableMethod = () => true,
				IsExecutableMethod = () => CanExitScreen && !IsDowngradeRunning
			};

			DefaultUserAction = DowngradeAction;

			this.userActions = new List<IUserAction>
			{
				ExitScreenUserAction
			};
		}


		/// <summary>
		/// Gets the status text
		/// </summary>
		public override string StatusText
		{
			get
			{
				return TerminalResources.StatusText_PrepareForDowngradeToSeries1;
			}
		}

		/// <summary>
		/// Gets the helpText
		/// </summary>
		public string HelpText
		{
			get
			{
				return helpText;
			}

			protected set
			{
				// Raises a change only when the text differs; a null current value always counts
				// as changed.
				if (helpText == null || !helpText.Equals(value))
				{
					helpText = value;
					OnPropertyChanged(HelpTextChanged);
				}
			}
		}

		/// <summary>
		/// Gets the instructions text
		/// </summary>
		public string InstructionText
		{
			get
			{
				return instructionText;
			}

			protected set
			{
				if (instructionText == null || !instructionText.Equals(value))
				{
					instructionText = value;
					OnPropertyChanged(InstructionTextChanged);
				}
			}
		}

		/// <summary>
		/// Gets the downgrade user action
		/// </summary>
		public IUserAction DowngradeAction { get; private set; }

		/// <summary>
		/// Gets the exit screen user action
		/// </summary>
		public IUserAction ExitScreenUserAction { get; private set; }

		/// <summary>
		/// Gets a iterator for the User Actions
		/// </summary>
		public override IEnumerable<IUserAction> UserActions
		{
			get
			{
				return this.userActions;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not a downgrade is currently running
		/// </summary>
		public bool IsDowngradeRunning
		{
			get
			{
				return isDowngradeRunning;
			}

			// Raising ActionsChanged re-evaluates Start and Exit, whose executability depends on
			// this flag.
			protected set
			{
				isDowngradeRunning = value;
				OnActionsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Downgrades the system
		/// </summary>
		public void Downgrade()
		{ 
			// Without a storage device nothing starts; the info dialog shown here is closed by
			// UpdateStorageDeviceState when a stick is attached.
			if (!Controller.StorageDevicePresent)
			{
				ScreenHelper.ShowInfoDialog(this.usbInsertDialog, Controller.TerminalShell, TerminalResources.DialogTitle_PrepareForDowngradeToSeries1,
										ModelTranslations.FormatMessage(MessagesKeys.MessageDowngradeToSeries1NoUsbDevice));
				return;
			}

			ScreenHelper.ShowInfoDialog(Controller.TerminalShell, TerminalResources.DialogTitle_PrepareForDowngradeToSeries1,
										ModelTranslations.FormatMessage(MessagesKeys.MessageDowngradeToSeries1Reboot));

			// Set before the task starts, so Start, Exit and the navigation keys are blocked for
			// the whole run.
			IsDowngradeRunning = true;

			TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
			// LongRunning keeps the blocking maintenance call off the thread pool. Continuations
			// run on the UI context captured above, so Downgrade must be called on the UI thread.
			Task downgradeTask = new Task(() => Controller.MachineServices.MaintenanceService.PrepareSystemForDowngradeToSeries1(), null, TaskCreationOptions.LongRunning);
			downgradeTask.ContinueWith(new Continuation
			{
				OnFail = task =>
				{
					logger.ErrorException("Error while downgrading: ", task.Exception);

								   ScreenHelper.ShowErrorDialog(Controller.TerminalShell, TerminalResources.DialogTitle_PrepareForDowngradeToSeries1,
																ModelTranslations.FormatMessage(MessagesKeys.MessageDowngradeToSeries1Failed));
					// On failure, the texts and the running flag are restored so the user can
					// start again.
					InstructionText = TerminalResources.InfoText_PrepareForDowngradeToSeries1;
					HelpText = TerminalResources.HelpText_PrepareForDowngradeToSeries1;
				IsDowngradeRunning = false;
			},
				OnSucceed = task =>
				{
					IsDowngradeRunning = false;
					// After success only Start is listed and there is no default action, so the
					// screen no longer offers Exit.
					userActions = new List<IUserAction> { DowngradeAction };
					DefaultUserAction = null;

					// On Windows CE the terminal stays up after a successful preparation.
					// Elsewhere the controller is deactivated, forced termination is requested and
					// all services stop.
					if (!AppEnvironment.IsWindowsCE)
					{
						Controller.Deactivate();
						AppEnvironment.RequestedTermination = TerminateState.ForcedTerminate;
						AppEnvironment.Services.StopAll();
					}

					return;
				}
			}, scheduler);

			downgradeTask.Start();
		}
 
		public override void UpdateStorageDeviceState(bool attached)
		{
			// Detach events are ignored.
			if (attached)
			{
				Controller.TerminalShell.CloseDialog(usbInsertDialog);
			}
		}

		/// <summary>
		/// Handle Back Key pressed
		/// </summary>
		public override void HandleBackButtonPressed()
		{
			if (IsDowngradeRunning)
			{
				return;
			}

			base.HandleBackButtonPressed();
		}

		/// <summary>
		/// Handle Home Key pressed
		/// </summary>
		public override void HandleHomeButtonPressed()
		{
			if (IsDowngradeRunning)
			{
				return;
			}

			base.HandleHomeButtonPressed();
		}

		/// <summary>
		/// Handle pressing of &lt; and &gt; keys simultaneously
		/// </summary>
		public override void HandleBothFunctionButtonsPressed()
		{
			if (IsDowngradeRunning)
			{
				return;
			}

			base.HandleBothFunctionButtonsPressed();
		}

		/// <summary>
		/// Handle the pressing of the Stop button
		/// <remarks>Downgrading cannot be terminated using the stop button</remarks>
		/// </summary>
		public override void HandleStopButtonPressed()
		{
			// The base stop handling is never called on this screen, whether or not a downgrade is
			// running.
			if (IsDowngradeRunning)
			{
				return;
			}
		}

		/// <summary>
		/// Called when screen is activated
		/// </summary>
		/// <param name="sender">event Sender</param>
		/// <param name="e">event args</param>
		protected override void HandleScreenActivated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Called when screen is deactivated
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event args</param>
		protected override void HandleScreenDeactivated(object sender, EventArgs e)
		{
		}

		protected override void HandleScreenCreated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Called when screen is shown
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event args</param>
		protected override void HandleScreenShown(object sender, EventArgs e)
		{
			// Raised on every show so the view fills its labels with the current texts, even when
			// they are unchanged.
			OnPropertyChanged(HelpTextChanged);
			OnPropertyChanged(InstructionTextChanged);
		}
	}
}
