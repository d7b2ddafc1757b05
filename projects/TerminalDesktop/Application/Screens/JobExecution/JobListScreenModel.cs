/*
 * Holds the names of the queued jobs, the name currently selected, and the user actions of the job
 * queue screen. Each time the screen is activated, Reload reads the queue from
 * ScriptStorageService and raises PropertyChanged with "JobList". The view then rebuilds its rows
 * and writes the chosen name back into SelectedJob. The action list is built when the screen is
 * created. ShowDetails, which the default Edit action runs, loads the selected job, fills a
 * JobContainer with its sample parameters and opens the parameter edit screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution;
using Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Scheduler.JobExecution;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Provides the logic and properties for <see cref="JobListScreenView"/>
    /// </summary>
    public class JobListScreenModel : ApplicationScreenModelBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(JobListScreenModel).FullName);

        /// <summary>
        /// Name of the property changed event fired if the internal list <see cref="jobList"/> changes
        /// </summary>
        public const string JobListChanged = "JobList";

        /// <summary>
        /// Backing list of job names. Reload clears and refills it in place, and JobList returns
        /// this same instance.
        /// </summary>
        private readonly List<string> jobList = new List<string>();
        /// <summary>
        /// Filled once by CreateActions and returned as it is by UserActions.
        /// </summary>
        private readonly List<IUserAction> actions = new List<IUserAction>();

        /// <summary>
        /// May still hold a name that a later Reload no longer lists. Reload clears it only when
        /// the queue is empty.
        /// </summary>
        private string selectedJob;
        private readonly IUserAction editUserAction;
        public JobListScreenModel()
        {
            // The first delegate runs ShowDetails, the second returns true only while jobList has
            // entries, and the third always returns true. The caption is MenuItem_Edit formatted
            // with an empty argument.
            editUserAction = new GenericUserAction("Edit Job", string.Format(TerminalResources.MenuItem_Edit, string.Empty),
                () => ShowDetails(), () => jobList.Count > 0, () => true);
        }

        /// <summary>
        /// Provides current state of the workArea
        /// </summary>
        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_JobQueue;
            }
        }

        /// <summary>
        /// Provides the walid action in current screen
        /// </summary>
        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                return actions;
            }
        }

        /// <summary>
        /// The edit action returned here is built in the constructor and is not one of the entries
        /// in the actions list.
        /// </summary>
        public override IUserAction DefaultUserAction
        {
            get
            {
                return editUserAction;
            }
        }

        /// <summary>
        /// Provides the names of the jobs in the job queue.
        /// </summary>
        /// <remarks>
        /// Whenever the content of the list changes, the PropertyChanged event is fired
        /// with the argument <see cref="JobListChanged"/>.
        /// </remarks>
        /// <remarks>
        /// This method does not update the content of the list. To update the list, use the <see cref="Reload"/> method.
        /// </remarks>
        public IEnumerable<string> JobList
        {
            get { return jobList; }
            // The setter never stores the value. A non-null value only raises JobListChanged so
            // that listeners read jobList again.
            protected set
            {
                if (value != null)
                {
                    OnPropertyChanged(JobListChanged);
                }
            }
        }


        /// <summary>
        /// Lazily yields the queued names from the selected one to the end of the queue. For
        /// example, with the queue A, B, C, D and B selected, it yields B, C, D. The sequence is
        /// recomputed on each enumeration.
        /// </summary>
        public IEnumerable<string> SelectedJobList
        {
            get
            {
                // If SelectedJob is null or no longer queued, IndexOf returns -1 and nothing
                // is yielded.
                int startIndex = JobList.ToList().IndexOf(SelectedJob);
                if (startIndex < 0) yield break;
                for (int index = startIndex; index < JobList.Count(); index++)
                {
                    yield return JobList.ElementAt(index);
                }
            }
            // Like the JobList setter, it ignores the value and only raises JobListChanged when
            // the value is non-null.
            protected set
            {
                if (value != null)
                {
                    OnPropertyChanged(JobListChanged);
                }
            }
        }

        public string SelectedJob
        {
            get { return selectedJob; }
            set
            {
                // Every assignment raises ScreenChanged, including assigning null or the same name
                // again.
                selectedJob = value;
                OnScreenChanged(EventArgs.Empty);
            }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {

        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            // Activation re-reads the queue, so changes made on other screens appear when this
            // screen comes back.
            Reload();
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {

        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // If Controller is still null at creation, CreateActions leaves the action list empty.
            CreateActions();
        }

        /// <summary>
        /// Replaces the list contents with the stored job queue and then notifies listeners.
        /// Without a controller it returns before touching the list, and no event is raised.
        /// </summary>
        internal void Reload()
        {
            var controller = Controller;
            if (controller == null) return;
            jobList.Clear();
            jobList.AddRange(controller.MachineServices.ScriptStorageService.GetJobQueue());
            // Clearing the selection on an empty queue also raises ScreenChanged through the
            // SelectedJob setter.
            if (!JobList.Any())
                SelectedJob = null;
            // Raised after the selection update, so listeners rebuilding from JobList see the
            // final selection state.
            OnPropertyChanged(JobListChanged);
        }



        private void CreateActions()
        {
            if (Controller == null) return;

            // Each action gets this model and an empty string array, and they are added in this
            // fixed order.
            actions.Add(new StartJobsUserAction(this, new string[0]));
            actions.Add(new StartSingleJobUserAction(this, new string[0]));
            actions.Add(new StartFromSelectedJobUserAction(this, new string[0]));
            actions.Add(new ActivateMethodTypeListScreenUserAction(this, new string[0]));
            actions.Add(new MoveJobUpUserAction(this, new string[0]));
            actions.Add(new MoveJobDownUserAction(this, new string[0]));
            actions.Add(new CopyJobUserAction(this, new string[0]));
            actions.Add(new DeleteJobUserAction(this, new string[0]));
            actions.Add(new EditJobUserAction(this, new string[0]));
        }

        /// <summary>
        /// Does nothing without a controller or without a selected job.
        /// </summary>
        internal void ShowDetails()
        {
            var controller = Controller;
            if (controller == null) return;

            if (SelectedJob != null)
            {
                logger.Debug("Create JobContainer");
                var jobDescription = controller.MachineServices.ScriptStorageService.GetJob(SelectedJob);
                // The container is built from the job's parameter descriptions first. The stored
                // sample parameter values are then applied to it one by one.
                var jobParameterContainer = new JobContainer(new JobDescriptionContainer(jobDescription.SampleParameterDescriptions));
                foreach (var parameter in jobDescription.SampleParameters)
                {
                    jobParameterContainer.SetParameter(parameter);
                }

                // The method and job names passed here are later used to save the job back.
                // JobParameterScreenModel throws ArgumentNullException if either is null.
                controller.ActivateNextScreen(new JobParameterScreenView(), new JobParameterScreenModel(jobParameterContainer, jobDescription.MethodName, jobDescription.JobName));

            }

        }
    }
}
