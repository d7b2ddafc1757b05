/*
 * Groups samples into a numbered batch that owns their job list and script cache and is linked
 * back from each sample through its Batch property. Identifiers come from a static counter guarded
 * by a lock, so every constructor call, including the two static sentinel batches, takes the next
 * number. State properties derive finish and timing outcomes from the samples and the timing
 * fields, while Dispose releases samples, jobs and script cache together. The terminate sentinel
 * is recognised by reference, the empty batch by its values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Types;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    using Implementation;
    using static SampleHelperMethods;

    public class BatchEventArgs:EventArgs
    {
        public BatchEventArgs(Batch batch)
        {
            Batch = batch;
        }

        public Batch Batch { get; private set; }
    }

    public sealed class Batch : ISampleBatch, IOptimizationTargets
    {
        /// <summary>
        /// Starts at int.MaxValue so the first increment wraps to 1: 2147483647 + 1 = 2147483648,
        /// and 2147483648 % 2147483647 = 1.
        /// </summary>
        private static volatile uint _id = int.MaxValue;
        /// <summary>
        /// Declared before the static batches because their constructors call NextId and static
        /// initializers run in text order; placed after them, the lock would still be null when
        /// EmptyBatch is built.
        /// </summary>
        private static readonly object IdLock = new object();
        public static Batch EmptyBatch = new Batch(string.Empty, new ISample[0],ExecutionMode.NonScheduled);
        /// <summary>
        /// Sentinel detected only by reference in IsTerminateRequest; it has no samples and
        /// Scheduled mode, so IsEmptyBatch is false for it.
        /// </summary>
        public static Batch TerminateBatch = new Batch();
        private readonly SafeList<ISample> samples;

        /// <summary>
        /// Erzeugt eine laufende Nummer. Problem: nextId++ erzeugt 52 MSR.
        /// </summary>
        private static int NextId
        {
            get
            {
                // Increment and modulo are two separate steps on a volatile field; volatile does
                // not make the pair atomic, so the lock keeps them together.
                lock (IdLock)
                {
                    // From 2147483646 the next step gives 2147483647 % 2147483647 = 0, so ids
                    // cycle through 0 to int.MaxValue - 1 and never reach int.MaxValue itself.
                    _id++;
                    // ReSharper disable once RedundantAssignment
                    _id %= int.MaxValue;
                    return (int)_id;
                }
            }
        }

        /// <summary>
        /// Volatile so a value set through CleanupAfterBatchDone on one thread is seen by readers
        /// on another.
        /// </summary>
        private volatile bool cleanupAfterBatchDone;
        private bool disposed;

        private Batch() : this(string.Empty, new ISample[] { }, ExecutionMode.Scheduled)
        {
        }

        public Batch(string clientId, IEnumerable<ISample> samples, ExecutionMode executionMode)
        {
            BatchId = NextId;
            ClientId = clientId;
            ExecutionMode = executionMode;
            // A batch is dated by its first sample's creation time; with no samples the current
            // time is used instead.
            Created = samples.Any() ? samples.First().Created : DateTime.Now;

            this.samples = new SafeList<ISample>();
            this.samples.AddRange(samples);

            ScriptCache = new ScriptCache();
            Jobs = new JobList();

            // attach each sample to this batch
            foreach (var sample in this.samples)
            {
                // The back-reference lets each sample reach its owning batch; a sample passed to
                // two batches ends up pointing at the later one.
                sample.Batch = this;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // The disposed flag makes a second Dispose call do nothing, so samples, jobs and the
            // script cache are released once.
            if (!disposed)
            {
                if (disposing)
                {
                    if (samples != null)
                    {
                        foreach (var sample in samples)
                        {
                            sample.Dispose();
                        }
                        samples.Dispose();
                    }

                    if (Jobs != null)
                        Jobs.Dispose();

                    if (ScriptCache != null)
                        ScriptCache.Dispose();

                    // Clears the executor reference so the disposed batch no longer holds it.
                    Executor = null;
                }
                disposed = true;
            }
        }

        public string ClientId { get; private set; }
        public ExecutionMode ExecutionMode { get; set; }

        /// <summary>
        /// Die zu bearbeitenden Samples, 1..n
        /// </summary>
        public IList<ISample> Samples => samples;

        /// <summary>
        /// Die erwarteten Abläufe auf den Maschinen-Teilen. 
        ///
        /// Aus den scha-Dateien ermittelt.
        /// </summary>
        public JobList Jobs { get; private set; }

        /// <summary>
        /// Das Geburtsdatum des Auftrags.
        /// </summary>
        public DateTime Created { get; private set; }

        public IScriptCache ScriptCache { get; private set; }

        public DateTime StartTime { get; set; }

        public bool TimingRun { get; set; }
        public bool TimingRunFinished { get; set; }
        public TimeSpan TimingRunTime { get; set; }
        internal TimeSpan TimingRunJobTime { get; set; }

        public IActivityScheduler ActivityScheduler { get; set; }

        /// <summary>
        /// Falls der Batch aborted wird während er für uns noch läuft
        /// </summary>
        public bool CleaningUp { get; set; } = false;

        public bool HasOptimizationTargets
        {
            get
            {
                // Null targets count as none instead of throwing.
                if (OptimizationTargets == null)
                    return false;
                return OptimizationTargets.Any();
            }
        }

        public IEnumerable<Telbezo.Palplus.Base.Types.Tuple<string, IEnumerable<WaitOverlapActionBlock>>> OptimizationTargets { get; internal set; }

        /// <summary>
        /// Gets the next, unique batch identifier. [0; Int32.Max]
        /// </summary>
        public int BatchId { get; private set; }

        #region States
        public bool IsDone { get; set; }

        public bool IsTerminateRequest => ReferenceEquals(this, TerminateBatch);

        /// <summary>
        /// Was the timing run started but not yet finished?
        /// </summary>
        public bool TimingRunFailed
        {
            get
            {
                // True while a timing run is flagged but no run time has been recorded, including
                // a run that ended with a recorded time of zero.
                return TimingRun && TimingRunTime == TimeSpan.Zero;
            }
        }

        public bool TimingRunSucceeded
        {
            get
            {
                // Requires both the finished flag and a positive recorded time; a finished run
                // with zero time is not a success.
                return TimingRunFinished && TimingRunTime > TimeSpan.Zero;
            }
        }

        internal BatchExecutor Executor { get; set; }

        public bool IsFinished
        {
            get
            {
                // Every sample must be in a final state, and those that ended as Aborted, Stopped
                // or Terminated must also report IsTerminated; a batch with no samples counts as
                // finished because All is true on an empty set.
                if (samples.All(sample => sample.State.IsFinal()))
                {
                    return samples.Where(sample => (sample.State == SampleState.Aborted) || (sample.State == SampleState.Stopped) || (sample.State == SampleState.Terminated)).All(sample => sample.IsTerminated);
                }
                return false;
            }
        }

        public bool CleanupAfterBatchDone
        {
            get { return cleanupAfterBatchDone; }
            set { cleanupAfterBatchDone = value; }
        }

        #endregion

        /// <summary>
        /// AbortBySupervision - Sample aborted with AbortOrigin= ComplexToolchang , AbortOrigin= OperationalContext , AbortOrigin=ToolExchangeClamp
        /// </summary>
        public bool ComplexToolChangeScenario { get; set; } = false;

        /// <summary>
        /// Compared by value, so any batch with an empty client id, no samples and NonScheduled
        /// mode matches, not only EmptyBatch.
        /// </summary>
        public bool IsEmptyBatch => (ClientId.Equals(string.Empty) && Samples.Count == 0) && ExecutionMode == ExecutionMode.NonScheduled;
    }
}
