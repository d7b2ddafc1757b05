/*
 * Menu action that starts the whole job list by opening the job execution screen with JobList
 * rather than the selection. A selected job is still needed for the action to be offered and to
 * run. It is executable only while the machine is idle or waiting.
 */
using System;

using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.Resources;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
	internal class StartJobsUserAction : AbstractUserAction
	{
		public StartJobsUserAction(JobListScreenModel jobListScreenModel, IEnumerable<string> menuPath)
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
				// The placeholder always receives an empty value, so the caption never names a
				// job.
				string menuLable = string.Empty;
				return string.Format(TerminalResources.MenuItem_StartJob, menuLable);
			}
		}

		/// <summary>
		/// Every role is permitted, so availability rests on the controller and a selected job.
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
			var controller = jobListScreenModel.Controller;
			if (controller == null)
				return;

			// There is no try/catch here, so exceptions from opening the screen reach the caller.
			controller.ActivateNextScreen(new JobExecutionScreenView(), new JobExecutionScreenModel(jobListScreenModel.JobList));
		}

		private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(StartJobsUserAction).FullName);
		private readonly JobListScreenModel jobListScreenModel;
    }
}
