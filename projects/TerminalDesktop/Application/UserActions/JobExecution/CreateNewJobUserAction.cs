namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Globalization;

	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Exceptions;
	using Telbezo.Palplus.LocalTerminal.Application.Main;
	using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
	using Telbezo.Palplus.LocalTerminal.UIFramework;
	using Telbezo.Palplus.Resources;

	using NLog;

	#endregion

	/// <summary>
    /// Becomes the user action model for create new job user action.
    /// </summary>
	internal class CreateNewJobUserAction : AbstractUserAction
	{
		#region Static fields and constants

		/// <summary>
		/// The logger.
		/// </summary>
		private static readonly Logger logger = LogManager.GetLogger(typeof(CreateNewJobUserAction).FullName);

		#endregion

		#region Fields

		/// <summary>
		/// The method name.
		/// </summary>
		private readonly string methodName;

		/// <summary>
		/// The text screen
		/// </summary>
		private readonly SetJobNameScreenModel textScreen;

		#endregion

        #region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CreateNewJobUserAction"/> class.
		/// </summary>
		/// <param name="setJobNameScreenModel">
		/// The set job name screen model.
		/// </param>
		/// <param name="methodName">
		/// The method name.
		/// </param>
		/// <param name="menuPath">
		/// The menu path.
		/// </param>
		public CreateNewJobUserAction(SetJobNameScreenModel setJobNameScreenModel, string methodName, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_NewOrAdd, menuPath)
        {
			// Both arguments are required. Only null is rejected here, so an empty method name
			// still gets through.
			if (setJobNameScreenModel == null)
			{
				throw new ArgumentNullException("setJobNameScreenModel");
			}

			if (methodName == null)
			{
				throw new ArgumentNullException("methodName");
			}

			this.methodName = methodName;
			this.textScreen = setJobNameScreenModel;
        }

		#endregion

        #region Public Properties

		/// <summary>
		/// Gets a value indicating whether IsExecutable.
		/// </summary>
		public override bool IsExecutable
        {
            get
            {
				// The action is enabled only while the machine is idle or waiting, the name field
				// is not being edited, and a name has been typed. A null or empty Text disables
				// it.
				return this.textScreen.IsMachineIdleOrWaiting() && !this.textScreen.IsInEditMode
					   && !string.IsNullOrEmpty(this.textScreen.Text);
            }
        }

        #endregion

        #region Public Methods

		/// <summary>
        /// Executes this object.
        /// </summary>
		public override void Execute()
        {
			// Without a controller there is no shell to show dialogs on, so the action quietly
			// does nothing.
			TerminalController controller = this.textScreen.Controller;
			if (controller == null)
			{
				return;
			}

			// The name is validated before the lock is requested, so an invalid name never takes
			// the lock or reaches the storage service.
			if (this.textScreen.ValidateChildMachineObjectName())
			{
				// If the lock cannot be taken, the robot is reported busy and no job is created.
				if (this.textScreen.LockResourceToAccessMachineObjects())
				{
					try
					{
						controller.MachineServices.ScriptStorageService.CreateJob(
							this.methodName,
							this.textScreen.Text);
						// Maintenance is stopped on success and on a PalException alike. The
						// screen is left only after the job exists, so after a failure the user
						// stays on the name screen to retry.
						this.textScreen.StopMaintenance();
						controller.ActivatePreviousScreen();
					}
					catch (PalException exception)
					{
						logger.Error(
							CultureInfo.InvariantCulture,
							"could not create job with method {0}. Reason: {1}",
							this.methodName,
							exception.Message);
						this.textScreen.StopMaintenance();
						ScreenHelper.ShowErrorDialog(
							controller.TerminalShell,
							controller.DefaultDialogTitle,
							TerminalResources.DialogText_CreateJobFailed);
					}
				}
				else
				{
					ScreenHelper.ShowInfoDialog(
						controller.TerminalShell,
						controller.DefaultDialogTitle,
						ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
				}
			}
			else
			{
				logger.Error(CultureInfo.InvariantCulture, "wrong module name selected: " + this.textScreen.Text);
				ScreenHelper.ShowErrorDialog(
							controller.TerminalShell,
							controller.DefaultDialogTitle,
							ModelTranslations.FormatMessage(MessagesKeys.MessageFormatOfNameInvalid, new object[0]));
			}
		}

        #endregion
    }
}
