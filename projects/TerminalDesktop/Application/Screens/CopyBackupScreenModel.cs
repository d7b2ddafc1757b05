using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.Resources;
using NLog;
using TaskScheduler = Telbezo.Palplus.PalPlusApi.Task.TaskScheduler;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// Screen model for copying a chosen user backup to a USB stick, with input locked while the
	/// copy runs.
	/// </summary>
	public class CopyBackupScreenModel : ApplicationScreenModelBase
	{
		private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.CopyBackupScreenModel");

		/// <summary>
		/// Identifier of the PropertyChanged event for the infos text.
		/// </summary>
		public const string InstructionInfoChanged = "InstructionText";
		  /// <summary>
		/// Identifier of the PropertyChanged event for the help text.
		/// </summary>
		public const string HelpTextChanged = "HelpText";

		/// <summary>
		/// Identifier of the PropertyChanged event for the back up archives.
		/// </summary>
		public const string BackupArchivesChanged = "BackupArchives";

		private bool isCopyingRunning;

		private string instructionInfo = string.Empty;

		private readonly List<BackupArchiveData> backupArchives = new List<BackupArchiveData>();

		/// <summary>
		/// These objects only serve as keys, so UpdateStorageDeviceState can close the matching
		/// dialog when the stick is inserted or removed.
		/// </summary>
		private readonly object usbRemoveDialog = new object();

		private readonly object usbInsertDialog = new object();

		private List<IUserAction> userActions = new List<IUserAction>();

		/// <summary>
		/// Initializes a new instance of the <see cref="CopyBackupScreenModel"/> class.
		/// </summary>
		public CopyBackupScreenModel()
		{
			InitializeInternal();
		}

		/// <summary>
		/// Inits the copy backup screen model.
		/// </summary>
        private void InitializeInternal()
		{
			this.CopyUserBackupAction = new GenericUserAction
			{
				Name = "Copy",
				Text = TerminalResources.MenuItem_Start,
				ActionMethod = this.CopyBackup,
				IsAvailableMethod = () => true,
				IsExecutableMethod = () => this.SelectedArchive != null && !this.IsCopyingRunning
			};

			this.ExitScreenUserAction = new GenericUserAction
						  {
							  Name = "Exit",
							  Text = TerminalResources.MenuItem_Exit,
							  ActionMethod = this.HandleBackButtonPressed,
							  IsAvailableMethod = () => true,
							  IsExecutableMethod = () => this.CanExitScreen && !this.IsCopyingRunning
						  };

			// Copy is the default action, while the action list holds only Exit; after a success
			// the two swap.
			this.DefaultUserAction = this.CopyUserBackupAction as IUserAction;


			this.userActions = new List<IUserAction> { this.ExitScreenUserAction };
		}

		/// <summary>
		/// Text describing the status displayed in the title bar.
		/// </summary>
		public override string StatusText
		{
			get { return TerminalResources.StatusText_CopyBackup; }
		}

		/// <summary>
		/// Gets the help text.
		/// </summary>		
		public string HelpText
		{
			get { return TerminalResources.HelpText_CopyBackup; }
		}

		/// <summary>
		/// Gets or sets the Selected archive.
		/// </summary>
		/// <value>The Selected archive.</value>
		public BackupArchiveData SelectedArchive { get; set; }

		/// <summary>
		/// Gets the copy user action.
		/// </summary>
		public IUserAction CopyUserBackupAction { get; private set; }

		/// <summary>
		/// Gets the exit screen user action.
		/// </summary>
		public IUserAction ExitScreenUserAction { get; private set; }

		/// <summary>
		/// Gets the available user actions.
		/// </summary>
		public override IEnumerable<IUserAction> UserActions
		{
			get { return this.userActions; }
		}

		/// <summary>
		/// Gets the information text.
		/// </summary>
		/// <value>The infos text.</value>
		public string InstructionText
		{
			get
			{
				return this.instructionInfo;
			}

			protected set
			{
				// An unchanged text raises no notification.
				if (this.instructionInfo == null || !this.instructionInfo.Equals(value))
				{
					this.instructionInfo = value;
					this.OnPropertyChanged(InstructionInfoChanged);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the coping process is running.
		/// </summary>
		/// <value><c>true</c> if this instance is copying user backup is Running; otherwise, <c>false</c>.</value>
		public bool IsCopyingRunning
		{
			get
			{
				return this.isCopyingRunning;
			}

			protected set
			{
				this.isCopyingRunning = value;
				// Raising ActionsChanged makes the UI re-evaluate the IsExecutableMethod checks
				// that depend on this flag.
				this.OnActionsChanged(EventArgs.Empty);
			}
		}
		/// <summary>
		/// Gets the back up archives.
		/// </summary>
		/// <value>The back up archives.</value>
		public IEnumerable<BackupArchiveData> BackupArchives
		{
			get { return this.backupArchives; }
			protected set
			{
				// A null value is ignored and keeps the current list; the list object itself is
				// reused and refilled.
				if (value != null)
				{
					this.backupArchives.Clear();
					this.backupArchives.AddRange(value);
					this.OnPropertyChanged(BackupArchivesChanged);
				}
			}
		}

		/// <summary>
		/// Coppies the backup.
		/// </summary>
		public void CopyBackup()
		{
			// Without a stick, only the insert prompt is shown; it is keyed so that inserting a
			// stick closes it.
			if (Controller.StorageDevicePresent == false)
			{
				ScreenHelper.ShowInfoDialog(usbInsertDialog, Controller.TerminalShell, TerminalResources.DialogTitle_CopyBackup,
					ModelTranslations.FormatMessage(MessagesKeys.MessageInsertUsbDeviceForCopyingBackup));
				return;
			}

			// With no selected archive nothing is started, so the running flag is not set.
			if (this.SelectedArchive == null)
			{
				return;
			}

			this.IsCopyingRunning = true;
			this.InstructionText = ModelTranslations.FormatMessage(MessagesKeys.MessageCopyBackupInProgress);

			// The scheduler is taken on the calling UI thread so that the continuations below
			// update properties and dialogs on that thread.
			var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

			// The copy runs as a long-running task so the terminal stays responsive during the
			// transfer.
			var task = new Telbezo.Palplus.PalPlusApi.Task.Task(() =>
			{
				// SelectedArchive is read when the task runs, not when it is created.
				Controller.MachineServices.MaintenanceService.CopyBackup(Controller.MachineServices.ControlService.ClientId, this.SelectedArchive);
			}, null, TaskCreationOptions.LongRunning);

			task.ContinueWith(new Continuation
			{
				OnFail = _ =>
				{
					logger.ErrorException("Error while coping: ", _.Exception);
					ScreenHelper.ShowErrorDialog(Controller.TerminalShell, TerminalResources.DialogTitle_CopyBackup,
						ModelTranslations.FormatMessage(MessagesKeys.MessageCopyBackupFailed));
					// On failure the instruction text goes back to the initial prompt and copying
					// is allowed again.
					this.InstructionText = TerminalResources.InfoText_CopyBackup;
					this.IsCopyingRunning = false;
				},

				OnSucceed = _ =>
				{
					logger.Info("User backup has successfully been copied to memory stick.");

					ScreenHelper.ShowInfoDialog(Controller.TerminalShell, TerminalResources.DialogTitle_CopyBackup,
						ModelTranslations.FormatMessage(MessagesKeys.MessageRemoveUsbAfterCopyBackup));

					this.InstructionText = ModelTranslations.FormatMessage(MessagesKeys.MessageCopyBackupFinished);
					this.IsCopyingRunning = false;

					// After a success the actions swap: Exit becomes the default, and Copy stays
					// on offer for another copy.
					this.userActions = new List<IUserAction> { this.CopyUserBackupAction };
					this.DefaultUserAction = this.ExitScreenUserAction;
				}
			}, scheduler);

			task.Start();
		}

		public override void UpdateStorageDeviceState(bool attached)
		{
			if (attached)
			{
				// Inserting a stick closes the insert prompt, and removing it closes the remove
				// prompt; the success dialog is not keyed to either object.
				Controller.TerminalShell.CloseDialog(usbInsertDialog);
			}

			if (!attached)
			{
				Controller.TerminalShell.CloseDialog(usbRemoveDialog);
			}
		}

		/// <summary>
		/// Handles the back button pressed.
		/// </summary>
		public override void HandleBackButtonPressed()
		{
			// The Back, Home, both-function and Stop buttons are ignored while a copy runs, so the
			// screen cannot be left mid-copy.
			if (this.IsCopyingRunning)
			{
				return;
			}
			
			base.HandleBackButtonPressed();
		}

		/// <summary>
		/// Handles the home button pressed.
		/// </summary>
		public override void HandleHomeButtonPressed()
		{
			if (this.IsCopyingRunning)
			{
				return;
			}

			base.HandleHomeButtonPressed();
		}


		/// <summary>
		/// Handles the both function buttons pressed.
		/// </summary>
		public override void HandleBothFunctionButtonsPressed()
		{
			if (this.IsCopyingRunning)
			{
				return;
			}
		}

		/// <summary>
		/// Handles the stop button pressed.
		/// </summary>
		public override void HandleStopButtonPressed()
		{
			if (this.IsCopyingRunning)
			{
				return;
			}
		}

		/// <summary>
		/// Called when the model is activated.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void HandleScreenActivated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Called when the model is deactivated.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void HandleScreenDeactivated(object sender, EventArgs e)
		{
		}
		

		/// <summary>
		/// Called when the model is created.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void HandleScreenCreated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Called when the model is shown.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void HandleScreenShown(object sender, EventArgs e)
		{			
			// Each time the screen is shown, the selection is cleared and the list reloaded, so a
			// stale archive cannot be copied.
			this.SelectedArchive = null;
			this.LoadBackupArchives();
		    this.SetInstructionInfo();
            this.OnPropertyChanged(HelpTextChanged);

		}

		/// <summary>
		/// Sets the instruction info.
		/// </summary>
		private void SetInstructionInfo()
		{
			// With no user backups, the text tells the user that none is available instead of
			// prompting for a choice.
			this.InstructionText = this.backupArchives.Count > 0 ?
				TerminalResources.InfoText_CopyBackup : ModelTranslations.FormatMessage(MessagesKeys.MessageNoUserBackupAvailable);
		}

		/// <summary>
		/// Creates the list of backup archives.
		/// </summary>
		private void LoadBackupArchives()
		{
			try
			{
				// Only user backups are offered; other backup types are filtered out.
				BackupArchives = MachineServices.MaintenanceService.GetBackupArchives().Where(x => x.BackupType == BackupArchiveData.BackupTypes.User).ToList();
			}
			catch (PalOperationFailedException ex)
			{
				logger.Error(CultureInfo.InvariantCulture, "Can not get backup archives: " + ex.Message);
				// A failed query shows an empty list, which leads to the no-backup message,
				// instead of an error.
				BackupArchives = new List<BackupArchiveData>();
			}
		}
	}
}
