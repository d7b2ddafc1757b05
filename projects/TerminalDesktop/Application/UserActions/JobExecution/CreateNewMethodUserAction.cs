/*
 * Creates a new method under a script from the name typed on a SetMethodNameScreenModel, as a menu
 * action. IsExecutable allows the action only when the screen's machine is idle or waiting, the
 * screen is not in edit mode and the text is non-empty. Execute then validates the name, takes the
 * screen's resource lock, asks the controller to create the method under the stored script name
 * and returns to the previous screen. Each failure is reported through a dialog on the
 * controller's shell and leaves the current screen open.
 */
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
    /// Becomes the user action model for create new method user action.
    /// </summary>
    internal class CreateNewMethodUserAction : AbstractUserAction
    {
		#region Static fields and constants

		/// <summary>
		/// The logger.
		/// </summary>
		private static readonly Logger logger = LogManager.GetLogger(typeof(CreateNewMethodUserAction).FullName);

		#endregion

		#region Fields

		/// <summary>
		/// The script name.
		/// </summary>
		private readonly string scriptName;

		/// <summary>
		/// The set Name screen
		/// </summary>
		private readonly SetMethodNameScreenModel textScreen;

		#endregion

        #region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CreateNewMethodUserAction"/> class.
		/// </summary>
		/// <param name="setModuleNameScreenModel">
		/// The set module name screen model.
		/// </param>
		/// <param name="scriptName">
		/// The script name.
		/// </param>
		/// <param name="menuPath">
		/// The menu path.
		/// </param>
		public CreateNewMethodUserAction(SetMethodNameScreenModel setModuleNameScreenModel, string scriptName, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_NewOrAdd, menuPath)
        {
            // Both arguments are required, because Execute reads the controller, the typed name
            // and the lock from this screen model.
            if (setModuleNameScreenModel == null)
            {
                throw new ArgumentNullException("setModuleNameScreenModel");
            }

			if (scriptName == null)
			{
				throw new ArgumentNullException("scriptName");
			}

			this.scriptName = scriptName;
            this.textScreen = setModuleNameScreenModel;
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
				// All three conditions must hold. For example, an idle machine with an empty text
				// box still leaves the action not executable.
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
			TerminalController controller = this.textScreen.Controller;
			// With no controller there is no shell for dialogs and no service to call, so the
			// action returns without doing anything.
			if (controller == null)
			{
				return;
			}

			// An invalid name is logged and reported before any lock is taken, so this path has no
			// maintenance to stop.
			if (this.textScreen.ValidateChildMachineObjectName())
			{
				// If the lock cannot be taken, the user is told the robot is busy and nothing is
				// created.
				if (this.textScreen.LockResourceToAccessMachineObjects())
				{
					// Once the lock is held, StopMaintenance runs on success and in both handlers.
					// Only success returns to the previous screen, so a failed create keeps the
					// name screen open for another try.
					try
					{
						controller.CreateNewMethod(this.scriptName, this.textScreen.Text);
						this.textScreen.StopMaintenance();
						controller.ActivatePreviousScreen();
					}
					catch (PalOperationFailedException exception)
					{
						// PalOperationFailedException is caught by its own handler and reported as
						// the method already existing. Any other PalException falls to the next
						// handler and gets the generic creation-failed dialog.
						logger.Error(
							CultureInfo.InvariantCulture,
							"Method {0} already exists. Reason: {1}",
							this.scriptName,
							exception.Message);

						this.textScreen.StopMaintenance();
						ScreenHelper.ShowErrorDialog(
							controller.TerminalShell,
							controller.DefaultDialogTitle,
							TerminalResources.DialogText_MethodExists);
					}

					catch (PalException exception)
					{
						logger.Error(
							CultureInfo.InvariantCulture,
							"could not create method with script {0}. Reason: {1}",
							this.scriptName,
							exception.Message);
						this.textScreen.StopMaintenance();
						ScreenHelper.ShowErrorDialog(
							controller.TerminalShell,
							controller.DefaultDialogTitle,
							TerminalResources.DialogText_CreateMethodFailed);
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
