namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Exceptions;
	using Telbezo.Palplus.LocalTerminal.Application.Main;
	using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
	using Telbezo.Palplus.LocalTerminal.UIFramework;
	using Telbezo.Palplus.Resources;

	using NLog;

	#endregion

	/// <summary>
    /// Becomes the user action model for the move job up user action.
    /// </summary>
	internal class MoveJobUpUserAction : AbstractUserAction
	{
		#region Static fields and constants

		/// <summary>
		/// The logger.
		/// </summary>
		private static readonly Logger logger =
			LogManager.GetLogger(typeof(MoveJobUpUserAction).FullName);

		#endregion

		#region Fields

		/// <summary>
		/// The jobListScreenModel.
		/// </summary>
		private readonly JobListScreenModel jobListScreenModel;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="MoveJobUpUserAction"/> class.
		/// </summary>
		/// <param name="jobListScreenModel">
		/// The jobListScreenModel.
		/// </param>
		/// <param name="menuPath">
		/// The menu path.
		/// </param>
		public MoveJobUpUserAction(JobListScreenModel jobListScreenModel, IEnumerable<string> menuPath)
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
					// Only the part before the first dot is shown in the menu text.
					jobName = this.jobListScreenModel.SelectedJob.Split('.').ElementAt(0);
				}

				return string.Format(TerminalResources.MenuItem_MoveJobUp, jobName);
			}
		}

		/// <summary>
		/// Determines whether the given role has permission.
		/// </summary>
		public override bool HasPermission(AccessLevels role)
		{
			// Every access level may use this action.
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

				// The item is visible only when a controller exists and a job is selected.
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
				// IndexOf > 0 disables the first entry, and also a selection missing from the list
				// (IndexOf returns -1). Together these keep the target index computed in Execute
				// at 0 or above.
				return this.jobListScreenModel.IsMachineIdleOrWaiting() && !string.IsNullOrEmpty(this.jobListScreenModel.SelectedJob) && this.jobListScreenModel.JobList.ToList().IndexOf(this.jobListScreenModel.SelectedJob) > 0;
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

			// If the lock cannot be taken, the move is skipped without any dialog.
			if (this.jobListScreenModel.LockResourceToAccessMachineObjects())
			{
                try
                {
					// The target is the current position minus one. For example, the job at index
					// 2 is moved to index 1. The index is read again here, after the lock is held.
					int matchingIndex = this.jobListScreenModel.JobList.ToList().IndexOf(
						this.jobListScreenModel.SelectedJob) - 1;
					logger.Debug(
						"try to move Job {0} to index {1} in queue.",
						this.jobListScreenModel.SelectedJob,
						matchingIndex);
					controller.MachineServices.ScriptStorageService.MoveJob(this.jobListScreenModel.SelectedJob, matchingIndex);
					this.jobListScreenModel.Reload();
                }
				catch (PalException exception)
				{
					logger.Debug(string.Format("Delete job failed : {0} \n{1}", exception.Message, exception.StackTrace));
					ScreenHelper.ShowErrorDialog(
						controller.TerminalShell,
						controller.DefaultDialogTitle,
						TerminalResources.DialogText_MoveJobFailed);
				}
				finally
				{
					// The lock is released whether or not MoveJob succeeded.
					this.jobListScreenModel.StopMaintenance();
				}

				// The list is reloaded after every locked attempt, so a failed move still
				// refreshes the view.
				this.jobListScreenModel.Reload();
			}
        }

		#endregion
	}
}
