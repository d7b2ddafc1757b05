/*
 * Menu action that runs only the selected job. It wraps SelectedJob in a one-item list and opens
 * the job execution screen with it. It is offered when a job is selected and is executable while
 * the machine is idle or waiting.
 */
using System;

using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.Resources;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using System.Linq;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
	internal class StartSingleJobUserAction : AbstractUserAction
	{
		public StartSingleJobUserAction(JobListScreenModel jobListScreenModel, IEnumerable<string> menuPath)
			: base(TerminalResources.MenuItem_DeleteModule, menuPath)
		{
			if (jobListScreenModel == null)
			{
				throw new ArgumentNullException("jobListScreenModel");
			}
			this.jobListScreenModel = jobListScreenModel;
		}

		public override string Text
		{
			get
			{
				string menuLable = string.Empty;
				if (!string.IsNullOrEmpty(jobListScreenModel.SelectedJob))
				{
					// The text before the first dot names the job in the caption; for example,
					// "Test.job" shows "Test".
					menuLable = jobListScreenModel.SelectedJob.Split('.').ElementAt(0);
				}
				return string.Format(TerminalResources.MenuItem_StartJob, menuLable);
			}
		}

		/// <summary>
		/// Every role is permitted, so IsAvailable reduces to a controller being present and a job
		/// being selected.
		/// </summary>
		public override bool HasPermission(AccessLevels role)
		{
			return true;
		}

		public override bool IsAvailable
		{
			get
			{
				var controller = jobListScreenModel.Controller;
				if (controller == null)
					return false;

				return HasPermission(controller.UserRole)
					&& !string.IsNullOrEmpty(jobListScreenModel.SelectedJob);
			}
		}

		public override bool IsExecutable
		{
			get
			{
				return jobListScreenModel.IsMachineIdleOrWaiting()
					&& !string.IsNullOrEmpty(jobListScreenModel.SelectedJob);
			}
		}

		public override void Execute()
		{
			try {
				var controller = jobListScreenModel.Controller;
				if (controller == null)
					return;

				// A new one-item list, so the execution screen receives just this job even if more
				// are listed.
				controller.ActivateNextScreen(new JobExecutionScreenView(), new JobExecutionScreenModel(new List<string> { jobListScreenModel.SelectedJob }));
			} catch (Exception ex) {
				logger.Debug(ex.Message);
				logger.Debug(ex.StackTrace);
			}
		}

		private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(StartSingleJobUserAction).FullName);
		private readonly JobListScreenModel jobListScreenModel;
    }
}
