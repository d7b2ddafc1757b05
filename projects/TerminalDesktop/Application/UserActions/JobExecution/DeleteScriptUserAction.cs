/*
 * Deletes the script selected on a ScriptListScreenModel, as a menu action whose caption names
 * that script. Text, IsAvailable and IsExecutable all read the current selection. Every role has
 * permission, so availability depends only on a controller being present and a script being
 * selected. Execute asks the user to confirm, asks the script storage service whether the script
 * may be deleted, takes the screen's resource lock and deletes the script. It then ends
 * maintenance and reloads the list.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;

	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Exceptions;
	using Telbezo.Palplus.Base.Messaging;
	using Telbezo.Palplus.LocalTerminal.Application.Main;
	using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
	using Telbezo.Palplus.LocalTerminal.UIFramework;
	using Telbezo.Palplus.Resources;

	using NLog;
	#endregion

	/// <summary>
    /// Becomes the user action model for delete script user action.
    /// </summary>
    internal class DeleteScriptUserAction : AbstractUserAction
    {
		#region Static fields and constants

		/// <summary>
		/// The logger.
		/// </summary>
		private static readonly Logger logger = LogManager.GetLogger(typeof(DeleteScriptUserAction).FullName);

		#endregion

		#region Fields

		/// <summary>
		/// The scriptListScreenModel.
		/// </summary>
		private readonly ScriptListScreenModel scriptListScreenModel;

		#endregion

        #region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteScriptUserAction"/> class.
		/// </summary>
		/// <param name="scriptListScreenModel">
		/// The scriptListScreenModel.
		/// </param>
		/// <param name="menuPath">
		/// The menu path.
		/// </param>
		public DeleteScriptUserAction(ScriptListScreenModel scriptListScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_DeleteModule, menuPath)
        {
            if (scriptListScreenModel == null)
            {
                throw new ArgumentNullException("scriptListScreenModel");
            }

			this.scriptListScreenModel = scriptListScreenModel;
        }

		#endregion

        #region Public Properties

		/// <summary>
		/// Gets the text.
		/// </summary>
		public override string Text
		{
			get
			{
				var scriptName = string.Empty;
				if (!string.IsNullOrEmpty(this.scriptListScreenModel.SelectedScript))
				{
					// Only the part before the first dot is shown. For example, "Main.x" gives
					// "Main", and a name without a dot is used whole.
					scriptName = this.scriptListScreenModel.SelectedScript.Split('.').ElementAt(0);
				}

				// With no selection, the caption is still formatted, using an empty script name.
				return string.Format(
					CultureInfo.InvariantCulture,
					TerminalResources.MenuItem_DeleteModule,
					scriptName);
			}
		}

		/// <summary>
		/// Determines whether the given role has permission.
		/// </summary>
		public override bool HasPermission(AccessLevels role)
		{
			// Every role is permitted, so IsAvailable depends only on the controller and the
			// selection.
			return true;
		}

		/// <summary>
		/// Gets a value indicating whether IsAvailable.
		/// </summary>
		public override bool IsAvailable
		{
			get
			{
				TerminalController controller = this.scriptListScreenModel.Controller;
				if (controller == null)
				{
					return false;
				}

				return this.HasPermission(controller.UserRole) && !string.IsNullOrEmpty(this.scriptListScreenModel.SelectedScript);
			}
		}

		/// <summary>
		/// Gets a value indicating whether IsExecutable.
		/// </summary>
		public override bool IsExecutable
        {
            get
            {
				// Unlike IsAvailable, this also requires the machine to be idle or waiting, so the
				// action can be available but not executable.
				return this.scriptListScreenModel.IsMachineIdleOrWaiting() && !string.IsNullOrEmpty(this.scriptListScreenModel.SelectedScript);
            }
        }

        #endregion

        #region Public Methods

		/// <summary>
        /// Executes this object.
        /// </summary>
		public override void Execute()
        {
			TerminalController controller = scriptListScreenModel.Controller;
			if (controller == null)
			{
				return;
			}
			// Execute expects a non-empty selection, which IsExecutable checks. The short name
			// goes to the dialog and CanDeleteScript, while DeleteScript below receives the full
			// selected string.
			string scriptName = this.scriptListScreenModel.SelectedScript.Split('.').ElementAt(0);

			// Any answer other than Yes ends Execute with nothing deleted and no reload.
			if (ScreenHelper.ShowConfirmationDialog(
				controller.TerminalShell,
				controller.DefaultDialogTitle,
				string.Format(TerminalResources.DialogText_DeleteScript, scriptName)).Action == MessageAction.Yes.Action)
			{
				// The in-use check runs before the lock and returns early, so a refused delete
				// neither locks, stops maintenance nor reloads. It shows the same text as a failed
				// delete.
				if (!controller.MachineServices.ScriptStorageService.CanDeleteScript(controller.ClientId.ToString(), scriptName))
				{
					logger.Debug(
						"Method {0} cannot be deleted because it is still in use.",
						this.scriptListScreenModel.SelectedScript);
					ScreenHelper.ShowInfoDialog(
						controller.TerminalShell,
						controller.DefaultDialogTitle,
						TerminalResources.DialogText_DeleteScriptFailed);
					return;
				}
				try
				{
					// If the lock is refused, the busy message is shown, but the finally block and
					// the reload still run.
					if (this.scriptListScreenModel.LockResourceToAccessMachineObjects())
					{
						controller.MachineServices.ScriptStorageService.DeleteScript(this.scriptListScreenModel.SelectedScript);
					}
					else
					{
						ScreenHelper.ShowInfoDialog(
							controller.TerminalShell,
							controller.DefaultDialogTitle,
							ModelTranslations.FormatMessage(MessagesKeys.MessageRobotBusy, new object[0]));
					}
				}
				catch (PalException exception)
				{
					// A failed delete is logged with its exception and reported with an
					// information dialog rather than an error dialog.
					logger.ErrorException("Delete method failed : ", exception);
					ScreenHelper.ShowInfoDialog(
						controller.TerminalShell,
						controller.DefaultDialogTitle,
						TerminalResources.DialogText_DeleteScriptFailed);
				}
				finally
				{
					// StopMaintenance runs whether the delete succeeded, threw a PalException or
					// was skipped because the lock was refused.
					this.scriptListScreenModel.StopMaintenance();
				}
				
				// The reload runs after every confirmed attempt that passed the in-use check,
				// whatever its outcome.
				this.scriptListScreenModel.Reload();
			}
        }

		#endregion
    }
}
