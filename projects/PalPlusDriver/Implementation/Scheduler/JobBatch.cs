using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// Samples (jobs) that are started together as one sequence of the scheduler. The job
    /// processor runs it and reports its jobs' state changes; the batch passes on those of its own
    /// jobs and its completion to its subscribers.
    /// </summary>
    internal class JobBatch : IJobInfoBatch, IDisposable
    {
        /// <summary>
        /// How the scheduler was asked to run the batch, which says where its sequence id comes
        /// from.
        /// </summary>
        internal enum SequenceIdType
        {
            /// <summary>
            /// Not started yet.
            /// </summary>
            None,
            /// <summary>
            /// One sample executed directly; the id is counted by the driver.
            /// </summary>
            SingleExecute,
            /// <summary>
            /// A sample batch; the id is the scheduler's sequence id.
            /// </summary>
            Batch,
            /// <summary>
            /// Samples queued one by one for schedulers without batches; the id is counted by the
            /// driver.
            /// </summary>
            Compability
        }

        private static readonly TimeSpan StartedFallbackDelay = TimeSpan.FromSeconds(2);
        private static readonly TimeSpan CompletedFallbackDelay = TimeSpan.FromSeconds(5);

        private readonly object sync = new object();
        private readonly List<JobInfo> jobs = new List<JobInfo>();
        private readonly ManualResetEvent startedEvent = new ManualResetEvent(false);
        private readonly ManualResetEvent completedEvent = new ManualResetEvent(false);
        private SequenceIdType sequenceIdType = SequenceIdType.None;
        private bool disposed;

        internal JobBatch(JobProcessor processor)
        {
            if (processor == null)
            {
                throw new ArgumentNullException("processor");
            }

            Processor = processor;
            FinalStartedDelayEvent = new DelayedBatchEvent(StartedFallbackDelay);
            FinalCompleteDelayEvent = new DelayedBatchEvent(CompletedFallbackDelay);
            StateObserver = new SequenceStateObserver(this);

            processor.JobUpdated += ProcessorJobUpdated;
            processor.JobBatchStarted += ProcessorJobBatchStarted;
            processor.JobBatchCompleted += ProcessorJobBatchCompleted;
        }

        public event EventHandler<JobBatchEventArgs> BatchCompleted;

        public event EventHandler<JobEventArgs> JobUpdated;

        internal JobProcessor Processor { get; private set; }

        internal DelayedBatchEvent FinalStartedDelayEvent { get; private set; }

        internal DelayedBatchEvent FinalCompleteDelayEvent { get; private set; }

        internal SequenceStateObserver StateObserver { get; private set; }

        /// <summary>
        /// Run as one directly executed sample (only with exactly one sample).
        /// </summary>
        internal bool SingleSampleBatchMode { get; set; }

        /// <summary>
        /// Run with the overlapping scheduler (a queued method is overlappable).
        /// </summary>
        internal bool QueueNeedsOverlapping { get; set; }

        /// <summary>
        /// 0 until the batch has been started.
        /// </summary>
        internal uint SequenceId { get; private set; }

        /// <summary>
        /// True when the sequence id is the scheduler's own, so its sequence events name it.
        /// </summary>
        internal bool IsRoboBatchId
        {
            get { return sequenceIdType == SequenceIdType.Batch; }
        }

        public string BatchId
        {
            get
            {
                return sequenceIdType == SequenceIdType.Batch
                           ? SequenceId.ToString(CultureInfo.InvariantCulture)
                           : string.Format(CultureInfo.InvariantCulture, "{0}-{1}", sequenceIdType, SequenceId);
            }
        }

        public bool HasSkippedSample
        {
            get { return Jobs.Any(job => job.SkippedSample); }
        }

        public bool IsAborted
        {
            get { return Jobs.Any(job => job.SequenceAborted || job.JobState == PalPlusSampleState.Aborted); }
        }

        public bool HasCompleted
        {
            get { return Jobs.All(job => job.HasCompleted); }
        }

        public IEnumerable<IJobInfo> Jobs
        {
            get
            {
                lock (sync)
                {
                    return jobs.ToArray();
                }
            }
        }

        public IEnumerable<string> JobIDs
        {
            get { return Jobs.Select(job => job.JobId); }
        }

        public int JobCount
        {
            get
            {
                lock (sync)
                {
                    return jobs.Count;
                }
            }
        }

        internal void SetSequencId(SequenceIdType type, uint sequenceId)
        {
            sequenceIdType = type;
            SequenceId = sequenceId;
        }

        internal void AddSample(string sampleId, ISample sample, ISamplePosition location)
        {
            lock (sync)
            {
                if (jobs.Any(job => job.JobId == sampleId))
                {
                    throw new ArgumentException("The batch already contains the sample " + sampleId + ".", "sampleId");
                }
                jobs.Add(new JobInfo(this, sampleId, sample, location));
            }
        }

        internal bool HasSample(string sampleId)
        {
            return GetJobInfo(sampleId) != null;
        }

        public IJobInfo GetJobInfo(string sampleId)
        {
            lock (sync)
            {
                return jobs.FirstOrDefault(job => job.JobId == sampleId);
            }
        }

        /// <summary>
        /// The samples to hand to the scheduler, in the order they were added.
        /// </summary>
        internal IEnumerable<ISample> ToSamples()
        {
            lock (sync)
            {
                return jobs.Select(job => job.JobObject).ToArray();
            }
        }

        /// <summary>
        /// Prepares the batch to be run: its jobs are queued and its events wait anew.
        /// </summary>
        internal void InitializeStart()
        {
            FinalStartedDelayEvent.Reset();
            FinalCompleteDelayEvent.Reset();
            StateObserver = new SequenceStateObserver(this);
            startedEvent.Reset();
            completedEvent.Reset();
            lock (sync)
            {
                foreach (JobInfo job in jobs)
                {
                    job.JobState = PalPlusSampleState.Queued;
                    job.SequenceTerminated = false;
                }
            }
        }

        /// <summary>
        /// Waits until the batch has been reported started; false when the time ran out.
        /// </summary>
        internal bool WaitToBeStarted(int millisecondsTimeout)
        {
            return disposed || startedEvent.WaitOne(millisecondsTimeout);
        }

        /// <summary>
        /// Blocks until the batch has completed.
        /// </summary>
        public void Wait()
        {
            completedEvent.WaitOne();
        }

        public IEnumerator<IJobInfo> GetEnumerator()
        {
            return Jobs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            Processor.JobUpdated -= ProcessorJobUpdated;
            Processor.JobBatchStarted -= ProcessorJobBatchStarted;
            Processor.JobBatchCompleted -= ProcessorJobBatchCompleted;
            FinalStartedDelayEvent.Dispose();
            FinalCompleteDelayEvent.Dispose();
            startedEvent.Set();
            completedEvent.Set();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "[Batch {0}: {1} jobs{2}]", BatchId, JobCount, HasCompleted ? ", completed" : string.Empty);
        }

        private void ProcessorJobUpdated(object sender, JobEventArgs e)
        {
            if (e.JobInfo == null || e.JobInfo.Batch != this)
            {
                return;
            }
            var handler = JobUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void ProcessorJobBatchStarted(object sender, JobBatchEventArgs e)
        {
            if (e.Batch == this)
            {
                startedEvent.Set();
            }
        }

        private void ProcessorJobBatchCompleted(object sender, JobBatchEventArgs e)
        {
            if (e.Batch != this)
            {
                return;
            }
            // A batch that completes before its start was reported has been started as well.
            startedEvent.Set();
            try
            {
                var handler = BatchCompleted;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
            finally
            {
                completedEvent.Set();
            }
        }
    }
}
