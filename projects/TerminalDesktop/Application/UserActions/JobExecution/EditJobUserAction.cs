/*
 * Menu action that opens the details of the selected job. Its label is formatted from the current
 * selection on each read. It is offered only when a controller exists, the job list is non-empty
 * and a job is selected. It can run only while the machine is idle or waiting, and Execute hands
 * off to the job list model's ShowDetails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution
{
    /// <summary>
    /// User Action to Edit a Job
    /// </summary>
    internal class EditJobUserAction : AbstractUserAction
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(EditJobUserAction).FullName);

        /// <summary>
        /// Owning job list, never null after construction; supplies selection, list contents,
        /// controller and machine state.
        /// </summary>
        private readonly JobListScreenModel jobListScreenModel;

        public EditJobUserAction(JobListScreenModel jobListScreenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_Edit, menuPath)
        {
            if (jobListScreenModel == null)
            {
                throw new ArgumentNullException("jobListScreenModel");
            }
            this.jobListScreenModel = jobListScreenModel;
        }

        /// <summary>
        /// Gets the text of the user action.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "Catch run-time exception to provide correct info.")]
        public override string Text
        {
            get
            {
                string jobName = string.Empty;
                // With no selection the MenuItem_Edit placeholder is filled with an empty string;
                // otherwise with the selected name up to its first dot.
                if (!string.IsNullOrEmpty(jobListScreenModel.SelectedJob))
                {
                    jobName = jobListScreenModel.SelectedJob.Split('.').ElementAt(0);
                }

                return string.Format(CultureInfo.InvariantCulture, TerminalResources.MenuItem_Edit, jobName);
            }
        }

        public override bool HasPermission(AccessLevels role)
        {
            // Every role is permitted; the other conditions in IsAvailable decide.
            return true;
        }

        public override bool IsAvailable
        {
            get
            {
                TerminalController controller = jobListScreenModel.Controller;
                if (controller == null)
                {
                    return false;
                }
                // An empty job list makes the action unavailable even if a stale selection string
                // remains.
                if (jobListScreenModel.JobList.Count() == 0)
                {
                    return false;
                }
                return this.HasPermission(controller.UserRole) && (!string.IsNullOrEmpty(jobListScreenModel.SelectedJob));
            }
        }

        public override bool IsExecutable
        {
            get { return jobListScreenModel.IsMachineIdleOrWaiting() && (!string.IsNullOrEmpty(jobListScreenModel.SelectedJob)); }
        }

        public override void Execute()
        {
            // All work is delegated to the list model; no controller check is made here.
            jobListScreenModel.ShowDetails();
        }
    }
}
