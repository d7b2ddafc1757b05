using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// Watches the jobs of one batch: it reports each job that completes, and with the last one
    /// that the batch's sequence has terminated.
    /// </summary>
    internal class SequenceStateObserver
    {
        private readonly object sync = new object();
        private readonly Dictionary<string, SampleState> states = new Dictionary<string, SampleState>();
        private readonly HashSet<string> completedJobs = new HashSet<string>();
        private readonly JobBatch batch;

        internal SequenceStateObserver(JobBatch batch)
        {
            if (batch == null)
            {
                throw new ArgumentNullException("batch");
            }
            this.batch = batch;
        }

        /// <summary>
        /// Raised (with this observer as sender) when a job of the batch has completed.
        /// </summary>
        internal event EventHandler<SequenceStateEventArgs> StateChanged;

        /// <summary>
        /// Set once the termination of the sequence has been handled; later changes are ignored.
        /// </summary>
        internal bool Terminated { get; set; }

        /// <summary>
        /// The last scheduler state received for the job, NotAssigned before any.
        /// </summary>
        internal SampleState GetSampleState(string jobId)
        {
            lock (sync)
            {
                SampleState state;
                return states.TryGetValue(jobId, out state) ? state : SampleState.NotAssigned;
            }
        }

        /// <summary>
        /// Records the scheduler state of a job (whose driver state is already updated).
        /// </summary>
        internal void UpdateSampleState(JobInfo jobInfo, SampleState newState)
        {
            if (jobInfo == null)
            {
                throw new ArgumentNullException("jobInfo");
            }

            bool completed;
            bool sequenceTerminated = false;
            lock (sync)
            {
                states[jobInfo.JobId] = newState;
                if (Terminated)
                {
                    return;
                }
                completed = jobInfo.HasCompleted && completedJobs.Add(jobInfo.JobId);
                if (completed)
                {
                    sequenceTerminated = batch.Jobs.All(job => job.HasCompleted);
                }
            }

            if (!completed)
            {
                return;
            }
            if (sequenceTerminated)
            {
                foreach (JobInfo job in batch.Jobs)
                {
                    job.SequenceTerminated = true;
                }
            }

            var handler = StateChanged;
            if (handler != null)
            {
                handler(this, new SequenceStateEventArgs(jobInfo, sequenceTerminated));
            }
        }
    }
}
