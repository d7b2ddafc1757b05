/*
 * Deletes the job selected on a JobListScreenModel, as a menu action whose caption names that job.
 * Text, IsAvailable and IsExecutable all read the current selection. Every role has permission, so
 * availability depends only on a controller being present and a job being selected. Execute asks
 * the user to confirm, checks with the script storage service that the job may be deleted, takes
 * the screen's resource lock and deletes the job. It then ends maintenance and reloads the list.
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
    /// Becomes the user action model for delete job user action.
    /// </summary>
	internal class DeleteJobUserAction : AbstractUserAction
	{
		#region Static fields and constants

		/// <summary>
		/// The logger.
		/// </summary>
		private static readonly Logger logger =
			LogManager.GetLogger(typeof(DeleteJobUserAction).FullName);

		#endregion

		#region Fields

		/// <summary>
		/// The jobListScreenModel.
		/// </summary>
		private readonly JobListScreenModel jobListScreenModel;

		#endregion

        #region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteJobUserAction"/> class.
		/// </summary>
		/// <param name="jobListScreenModel">
		/// The jobListScreenModel.
		/// </param>
		/// <param name="menuPath">
		/// The menu path.
		/// </param>
		public DeleteJobUserAction(JobListScreenModel jobListScreenModel, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_DeleteModule, menuPath)
        {
			if (jobListScreenModel == null)
			{
				throw new ArgumentNullException("jobListScreenModel");
			}

			this.jobListScreenModel = jobListScreenModel;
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
				var jobName = string.Empty;
				if (!string.IsNullOrEmpty(this.jobListScreenModel.SelectedJob))
				{
					// Only the part before the first dot is shown. For example, "Pick.x" gives
					// "Pick", and a name with no dot is used whole.
					jobName = this.jobListScreenModel.SelectedJob.Split('.').ElementAt(0);
				}

				// With no selection, the caption is still formatted, using an empty job name.
				return string.Format(
					CultureInfo.InvariantCulture,
					TerminalResources.MenuItem_DeleteModule,
					jobName);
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
				TerminalController controller = this.jobListScreenModel.Controller;
				if (controller == null)
				{
					return false;
				}

				return this.HasPermission(controller.UserRole) && !string.IsNullOrEmpty(this.jobListScreenModel.SelectedJob);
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
				return this.jobListScreenModel.IsMachineIdleOrWaiting() && !string.IsNullOrEmpty(this.jobListScreenModel.SelectedJob);
            }
        }

        #endregion

        #region Public Methods

		/// <summary>
        /// Executes this object.
        /// </summary>
		public override void Execute()
        {
			TerminalController controller = this.jobListScreenModel.Controller;
			if (controller == null)
			{
				return;
			}
			// Execute expects a non-empty selection, which IsExecutable checks. The short name is
			// used for the dialog text and the CanDeleteJob check, while DeleteJob below receives
			// the full selected string.
			string jobName = this.jobListScreenModel.SelectedJob.Split('.').ElementAt(0);

			// Any answer other than Yes ends Execute with no delete and no reload.
			if (ScreenHelper.ShowConfirmationDialog(
				controller.TerminalShell,
				controller.DefaultDialogTitle,
				string.Format(TerminalResources.DialogText_DeleteJob, jobName)).Action == MessageAction.Yes.Action)
			{
				// The in-use check runs before the lock is taken and returns early, so a refused
				// delete neither locks, stops maintenance nor reloads.
				if (!controller.MachineServices.ScriptStorageService.CanDeleteJob(controller.ClientId.ToString(), jobName))
				{
					logger.Debug("Job {0} cannot be deleted because it is still in use.", jobName);
					ScreenHelper.ShowInfoDialog(
						controller.TerminalShell,
						controller.DefaultDialogTitle,
						string.Format(TerminalResources.DialogText_DeleteJobNotAllowed, jobName));
					return;
				}
				try
				{
					// If the lock is refused, the user sees the busy message, but the finally
					// block and the reload below still run.
					if (this.jobListScreenModel.LockResourceToAccessMachineObjects())
					{
						logger.Debug("try to delete Job {0}.", jobName);
						controller.MachineServices.ScriptStorageService.DeleteJob(this.jobListScreenModel.SelectedJob);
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
					// A failed delete is logged at debug level with its stack trace and shown as
					// an error dialog.
					logger.Debug(string.Format("Delete job failed : {0} \n{1}", exception.Message, exception.StackTrace));
					ScreenHelper.ShowErrorDialog(
							controller.TerminalShell,
							controller.DefaultDialogTitle,
							TerminalResources.DialogText_DeleteJobFailed);
				}
				finally
				{
					// StopMaintenance runs whether the delete succeeded, threw a PalException or
					// never started because the lock was refused.
					this.jobListScreenModel.StopMaintenance();
				}

				// The reload runs after every confirmed attempt that passed the in-use check,
				// whatever its outcome.
				this.jobListScreenModel.Reload();
			}
        }

		#endregion
	}
}
