using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution
{
    /// <summary>
    /// This class knows how to create samples in the scheduler. In addition, it keeps track of the
    /// samples that are being processed. The JobExecutor also keeps track of all created samples and
    /// their state through the use of the sampleProcessingStates dictionary.
    /// </summary>
    internal class JobExecutor
    {
        private readonly TerminalController controller;
        private readonly SampleListProcessor sampleProcessor = new SampleListProcessor();
        private readonly List<JobData> jobLists = new List<JobData>();

        public event EventHandler<EventArgs> JobExecutionFinished;

        public JobExecutor(TerminalController controller)
        {
            this.controller = controller;
        }

        public string ClientId
        {
            get { return sampleProcessor.ClientId; }
        }

        /// <summary>
        /// Is true as long as at least one sampleList is has a Status that is not 'Done'
        /// </summary>
        public bool IsRunning
        {
            // True while any job is not Done. An empty list gives false.
            get
            {
                if (JobLists != null)
                {
                    if (JobLists.FirstOrDefault(p => (p.JobStatus != JobData.JobStates.Done)) != null)
                        return true;
                }
                return false;
            }
        }

        public IEnumerable<JobData> JobLists
        {
            get { return jobLists; }
        }

        /// <summary>
        /// Deletes all jobLists that are done
        /// </summary>
        public void CheckJobList()
        {
            // Clears only when every job is Done, so a batch that is still partly running keeps
            // its tracking data.
            if(!IsRunning)
                jobLists.Clear();
        }

        /// <summary>
        /// The job execution may be stopped by the user. 
        /// This flag signals that cancellation has been requested to not run the next job in the joblist.
        /// </summary>
        public bool IsStopRequested { get; set; }

        /// <summary>
        /// Appends the samples as new jobs and starts one only if nothing is running. Empty input
        /// raises JobExecutionFinished at once without touching the robot.
        /// </summary>
        public void ExecuteJobs(IEnumerable<SampleData> jobLists)
        {
            if (jobLists == null)
            {
                throw new ArgumentNullException("jobLists");
            }

            var samples = jobLists.ToList();
            if (!samples.Any())
            {
                FireJobExecutionFinishedEvent();
                return;
            }

            // The stop flag is cleared for every new call, even while an earlier job is still
            // running.
            IsStopRequested = false;

            foreach (var sampleData in samples)
            {
                this.jobLists.Add(new JobData(sampleData));
                logger.Debug("{0} created and added to list.", sampleData.AssociatedJobName);
            }

            // Jobs queued while another job runs are started later from UpdateStatus, once the
            // running job completes.
            var activeJobList = JobLists.FirstOrDefault(p => (p.JobStatus == JobData.JobStates.Running));
            if (activeJobList != null)
                return; // return if there is running job

            var createdSampleList = this.jobLists.FirstOrDefault(p => (p.JobStatus == JobData.JobStates.Created));
            if (createdSampleList != null)
            {
                logger.Debug("Start processing of job list {0}", createdSampleList.Name);
                try
                {
                    // The session must be open and the scheduler locked before samples are
                    // started.
                    PrepareRobotForSampleExecution(createdSampleList.ConnectionRole);
                    ExecuteSingleJob(createdSampleList);
                }
                catch (Exception ex)
                {
                    // On failure every job, including earlier queued ones, becomes Done. IsRunning
                    // is then false and UpdateStatus starts none of them. The exception is still
                    // rethrown.
                    foreach (var tempJobList in this.jobLists)
                    {
                        tempJobList.JobStatus = JobData.JobStates.Done;
                    }
                    logger.Debug("Error in ExecuteJobs(..). {0}", ex.Message);
                    try
                    {
                        ReleaseRobotAfterSampleExecution();
                    }
                    catch (Exception releaseEx)
                    {
                        logger.Debug("Error releasing robot in ExecuteJobs(..). {0}", releaseEx.Message);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Order is open session, lock scheduler, reset settings. ReleaseRobotAfterSampleExecution
        /// undoes the first two in reverse order.
        /// </summary>
        private void PrepareRobotForSampleExecution(string connectionRole)
        {
            logger.Debug("Prepare robot for sample processing");

            // Only a terminal on the robot has the local service and opens a session for its job
            // client; a remote terminal runs the jobs in the session it connected with, as that client.
            if (controller.MachineServices.LocalService != null)
            {
                logger.Debug("Open session with connection role {0}", connectionRole);
                sampleProcessor.OpenSession(controller.MachineServices.LocalService, connectionRole);
            }
            else
            {
                sampleProcessor.ClientId = controller.MachineServices.SchedulerAdministrationService.ClientId;
            }

            sampleProcessor.LockScheduler(controller.MachineServices.SchedulerAdministrationService);

            logger.Debug("Set scheduler settings to default values");
            sampleProcessor.ResetSchedulerSettings(controller.MachineServices.SchedulerAdministrationService);
        }

        private void ExecuteSingleJob(JobData job)
        {
            var sampleIds = sampleProcessor.StartSampleExecution(controller.MachineServices.SampleExecutionService, job);
            // Set only after the start call returns, so a failed start leaves the job Created.
            job.JobStatus = JobData.JobStates.Running;
            // The returned ids are registered as Planned so that later state events can be matched
            // to this job.
            job.AddSampleIds(sampleIds);
        }

        private void ReleaseRobotAfterSampleExecution()
        {
            sampleProcessor.UnLockScheduler(controller.MachineServices.SchedulerAdministrationService);
            if (controller.MachineServices.LocalService != null)
            {
                sampleProcessor.CloseSession(controller.MachineServices.LocalService);
            }
        }

        /// <summary>
        /// Updates the internal save for tracked sample state.
        /// Executes the next job list if the current one is finished
        /// </summary>
        /// <param name="e"></param>
        public void UpdateStatus(SampleStateChangedEventArgs e)
        {
            // The processor sees every event, even when no job is running.
            sampleProcessor.UpdateStatus(e);

            var activeJobList = JobLists.FirstOrDefault(p => (p.JobStatus == JobData.JobStates.Running));
            if (activeJobList == null)
                return;

            // Ids that this job did not register are ignored.
            activeJobList.UpdateSampleState(e.SampleId, e.NewState);

            // Sample wurde abgebrochen oder abgelehnt
            if (e.NewState == SampleState.Aborted || e.NewState == SampleState.Refused || IsStopRequested)
            {
                // A stop request is treated like an aborted sample. Once the processor is idle,
                // the active job and all Created jobs become Done, and the finished event fires.
                activeJobList.HasError = true;
            }

            if (!sampleProcessor.IsRunnig)
            {
                if (activeJobList.HasError)
                {
                    activeJobList.JobStatus = JobData.JobStates.Done;

                    // Planned Samples, loesche auf Application-Seite
                    foreach (var jobList in JobLists)
                    {
                        if (jobList.JobStatus == JobData.JobStates.Created)
                            jobList.JobStatus = JobData.JobStates.Done;
                    }
                }

            }

            // warten, soange es laeuft
            if (sampleProcessor.IsRunnig)
                return;

            // Aktiver Job ist durch, reset und starte den naechsten
            if (!sampleProcessor.IsRunnig)
            {
                logger.Debug("job {0} is done.", activeJobList.Name);

                // if there are still jobs left, restart
                if (!activeJobList.AreAllSamplesCreated && activeJobList.JobStatus != JobData.JobStates.Done)
                {
                    ExecuteSingleJob(activeJobList);
                    return;
                }
                else
                {
                    activeJobList.JobStatus = JobData.JobStates.Done;
                }

                // ok, try another jobList
                var createdJobList = this.jobLists.FirstOrDefault(p => (p.JobStatus == JobData.JobStates.Created));
                if (createdJobList != null)
                {
                    logger.Debug("Now It is Sample List {0} turn.", createdJobList.Name);

                    // Since the jobLists processes are of different types a connectionRole switch is likely too required
                    if (createdJobList.ConnectionRole != activeJobList.ConnectionRole)
                    {
                        logger.Debug("ConnectionRole changed from {0} to {1}", activeJobList.ConnectionRole,
                            createdJobList.ConnectionRole);

                        ReleaseRobotAfterSampleExecution();
                        PrepareRobotForSampleExecution(createdJobList.ConnectionRole);
                    }

                    ExecuteSingleJob(createdJobList);
                }
                else
                {
                    // all jobLists have been processed and processing of them finished
                    ReleaseRobotAfterSampleExecution();
                    logger.Debug("Job List execution finished.");
                    // The robot is released before listeners are told that execution has finished.
                    FireJobExecutionFinishedEvent();    
                }
            }
        }

        private void FireJobExecutionFinishedEvent()
        {
            if (JobExecutionFinished != null)
            {
                // The handler is copied to a local before the call, so it cannot become null
                // between the check and the call.
                var handler = JobExecutionFinished;
                if (handler != null) handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Each object reference that no longer resolves is rebound to the first machine object
        /// with the same name, and the value is changed in place. Returns the descriptions of
        /// parameters with no match, which is empty when all resolve.
        /// </summary>
        internal IEnumerable<IParameterDescription> AdjustParameters(IEnumerable<IParameter> parameters)
        {
            var machineDataService = controller.MachineServices.DataService;
            var notFoundParameterList = new List<IParameterDescription>();
            foreach (var parameter in parameters)
            {
                var reference = parameter.Value as MachineObjectReference;

                if (reference != null
                    && machineDataService.GetMachineObject(reference) == null)
                {
                    var machineObject =
                        machineDataService.GetMachineObjectByName(reference.ObjectName).FirstOrDefault();

                    if (machineObject == null)
                    {
                        notFoundParameterList.Add(parameter.ParameterDescription);
                    }
                    else
                    {
                        parameter.Value = machineObject.GetReference();
                    }
                }
            }
            return notFoundParameterList;
        }

        private static readonly Logger logger =
            LogManager.GetLogger(typeof(SampleCreator).FullName);
    }
}
