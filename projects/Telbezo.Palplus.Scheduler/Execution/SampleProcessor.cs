/*
 * Base of a processor chain in which each processor handles a sample or batch and then forwards it
 * to the next appended processor. ProcessSample checks for an abort and optionally waits on a
 * signal. If CanProcess allows, it checks preconditions, runs DoProcess and traces the elapsed
 * time. It then checks for an abort again and forwards the sample. A false result at any step
 * stops the chain, and later processors are not called. ProcessBatch follows the same order,
 * judging aborts by the batch's first sample.
 */
using Telbezo.Palplus.SampleLibrary;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Telbezo.Palplus.Scheduler.Execution 
{
    /// <summary>
    /// base class for all sample and batch processors
    /// </summary>
    abstract class SampleProcessor : ISampleProcessor
    {
        protected static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(SampleProcessor).FullName);

        /// <summary>
        /// When set, each call blocks until the event is signaled. An AutoResetEvent lets one
        /// waiter through per signal.
        /// </summary>
        protected AutoResetEvent WaitBeforeProcessingSignal { get; set; }
        private ISampleProcessor NextProcessor { get; set; }

        bool disposed; // to detect redundant calls

        #region disposing
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Repeated calls do nothing, so the signal is closed at most once.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing && WaitBeforeProcessingSignal != null)
            {
                WaitBeforeProcessingSignal.Close();
            }

            disposed = true;
        }
        #endregion

        #region ISchedulerProcessor members implementation
        public bool ProcessSample(ISample sample)
        {
            if (CheckAbortRequested(sample)) { return false; }
            WaitBeforeProcessing();
            if (CanProcess(sample))
            {
                Stopwatch stopWatch = Stopwatch.StartNew();
                // Check preconditions
                CheckPreconditions(sample);
                // Process
                if (!DoProcess(sample))
                {
                    // A failed DoProcess returns without the timing trace and without forwarding.
                    return false;
                }
                stopWatch.Stop();
                logger.Trace(string.Format("Sample.{0} {1} took {2} ms", sample.SampleId, GetType().Name, stopWatch.ElapsedMilliseconds));
            }
            // A second check catches an abort requested while this stage was running, before the
            // next stage starts.
            if (CheckAbortRequested(sample)) { return false; }
            // Delegate to next processor in pipe
            if (NextProcessor != null && !NextProcessor.ProcessSample(sample)) { return false; }
            return true;
        }

        public bool ProcessBatch(ISampleBatch batch)
        {
            // An empty batch returns true without calling any later processor.
            if (!batch.Samples.Any()) { logger.Info("Empty batch - nothing to do."); return true; }
            if (CheckAbortRequested(batch.Samples.First())) { return false; }
            WaitBeforeProcessing();
            // When CanProcess is false, DoProcess is skipped but the batch still goes to the next
            // processor.
            if (CanProcess(batch) && !DoProcess(batch)) { return false; }
            if (CheckAbortRequested(batch.Samples.First())) { return false; }
            // Delegate to next processor in pipe
            if (NextProcessor != null && !NextProcessor.ProcessBatch(batch)) { return false; }
            return true;
        }

        /// <summary>
        /// Walks the chain recursively to its tail, so A.Append(B) followed by A.Append(C) gives A,
        /// then B, then C.
        /// </summary>
        public void AppendProcessor(ISampleProcessor processor)
        {
            if (NextProcessor == null)
            {
                NextProcessor = processor;
            }
            else
            {
                NextProcessor.AppendProcessor(processor);
            }
        }
        #endregion

        protected virtual void WaitBeforeProcessing()
        {
            if (WaitBeforeProcessingSignal != null) { WaitBeforeProcessingSignal.WaitOne(); }
        }

        protected virtual bool CanProcess(ISample sample)
        {
            return true;
        }

        protected virtual bool CanProcess(ISampleBatch batch)
        {
            return true;
        }

        protected virtual void CheckPreconditions(ISample sample)
        {
        }

        // Do Sample specific processing
        protected abstract bool DoProcess(ISample sample);

        // Do Batch specific processing
        protected virtual bool DoProcess(ISampleBatch batch)
        {
            return true;
        }

        // Checks whether an abort was requested outside a critical section
        protected virtual bool CheckAbortRequested(ISample sample)
        {
            // An abort takes effect only when AbortRequested is true and CriticalSection is false.
            // A request made inside a critical section is left for a later check.
            if (bool.Equals(true, sample.Context.Environment.AbortRequested) && bool.Equals(false, sample.Context.Environment.CriticalSection))
            {
                sample.Status.Abort();
                logger.Trace(string.Format("Sample.{0} aborted.", sample.SampleId));
                return true;
            }
            return false;
        }
    }
}
