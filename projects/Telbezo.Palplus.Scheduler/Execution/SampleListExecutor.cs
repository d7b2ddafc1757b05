/*
 * Runs the samples of a local sample list one after another on a background worker thread. The
 * worker polls the list with TakeNext. The first sample after an idle spell starts a queue run:
 * the robot lock is taken and the signal collector started. The first empty poll after that ends
 * the run: the collector stops, the robot is reset if the settings ask for it, the lock is
 * returned and SampleQueueFinished is raised. Each sample waits for its trigger, runs, and is then
 * handed to the scheduler controller, the SampleFinished subscribers and the list, in that order.
 * Nothing runs until Startup is called.
 */
using System;
using System.Threading;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Runs the samples of the <see cref="LocalSampleList"/> one after the other on its own thread (the
    /// non-scheduled execution). While samples run it holds the robot lock of the scheduler.
    /// </summary>
    internal sealed class SampleListExecutor : IDisposable
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(SampleListExecutor).FullName);

        /// <summary>
        /// Milliseconds, used both as the TakeNext timeout and as the sleep between trigger checks,
        /// so a shutdown request is seen within about one interval.
        /// </summary>
        private const int PollInterval = 500;

        private readonly LocalSampleList sampleList;
        private readonly SchedulerController schedulerController;
        /// <summary>
        /// Written by the caller's thread and read by the worker; it is volatile so the loop sees
        /// the change.
        /// </summary>
        private volatile bool shutdownRequested;
        private Thread thread;
        /// <summary>
        /// True between BeginOfQueue and EndOfQueue; only the worker thread reads or writes it.
        /// </summary>
        private bool busy;

        public SampleListExecutor(LocalSampleList sampleList, SchedulerController schedulerController)
        {
            if (sampleList == null)
            {
                throw new ArgumentNullException("sampleList");
            }

            if (schedulerController == null)
            {
                throw new ArgumentNullException("schedulerController");
            }

            this.sampleList = sampleList;
            this.schedulerController = schedulerController;
        }

        /// <summary>
        /// Raised when the last waiting sample has run.
        /// </summary>
        public event EventHandler SampleQueueFinished;

        /// <summary>
        /// Raised when a sample has run (or left the list without running); its execution log is closed.
        /// </summary>
        public event EventHandler<SampleEventArgs> SampleFinished;

        /// <summary>
        /// Gets or sets the collector of the signal events the samples wait for; it runs while samples run.
        /// </summary>
        public SignalEventCollector SignalEventCollector { get; set; }

        /// <summary>
        /// Gets the running sample; null if none runs.
        /// </summary>
        public ISample CurrentSample
        {
            get { return sampleList.RunningSample; }
        }

        /// <summary>
        /// Aborts the running sample.
        /// </summary>
        public void AbortCurrentlyRunningSample(ISample sample)
        {
            if (sample == null)
            {
                throw new ArgumentNullException("sample");
            }

            // The sample passed in gets the abort request whether or not it is the one running
            // now.
            logger.Info("Aborting the running Sample.{0}.", sample.SampleId);
            sample.RequestAbort();
        }

        public void Startup()
        {
            // A second Startup while a worker thread exists does nothing.
            if (thread != null)
            {
                return;
            }

            shutdownRequested = false;
            thread = new Thread(DoWork) { Name = "Sample List Executor", IsBackground = true };
            thread.Start();
        }

        public void Shutdown()
        {
            shutdownRequested = true;
            // Waits up to five seconds for the worker to see the flag. The field is cleared
            // afterwards, so a later Startup creates a new thread.
            if (thread != null && !thread.Join(5000))
            {
                thread.Abort();
            }

            thread = null;
        }

        public void Dispose()
        {
            Shutdown();
        }

        private void DoWork()
        {
            while (!shutdownRequested)
            {
                try
                {
                    // With A and B queued, the first call returns A and starts the queue run, and
                    // the next returns B. The first call that times out with null ends the run
                    // once; later empty polls do nothing because busy is false.
                    var sample = sampleList.TakeNext(PollInterval);
                    if (sample == null)
                    {
                        if (busy)
                        {
                            EndOfQueue();
                        }

                        continue;
                    }

                    if (!busy)
                    {
                        BeginOfQueue();
                    }

                    RunSample(sample);
                }
                catch (ThreadAbortException)
                {
                    // A thread abort is passed on without logging; the catch-all below would
                    // otherwise report it as an error.
                    throw;
                }
                catch (Exception ex)
                {
                    // One failing sample must not stop the executor of all clients.
                    logger.ErrorException("Unexpected error in the sample list executor.", ex);
                }
            }
        }

        private void BeginOfQueue()
        {
            busy = true;
            var locking = schedulerController.Locking;
            // The lock is taken only when it is not already held. If it cannot be got, the run
            // still goes on and only a warning is logged.
            if (!locking.HasRobotLock(SchedulerKind.StandardScheduler) && !locking.AcquireLock(SchedulerKind.StandardScheduler))
            {
                logger.Warn("The robot lock is held by another client; the samples run without it.");
            }

            if (SignalEventCollector != null)
            {
                SignalEventCollector.Start();
            }
        }

        private void EndOfQueue()
        {
            // Teardown follows a fixed order: the collector stops, and the robot is reset while
            // the lock is still held. Only after that is the lock returned and SampleQueueFinished
            // raised.
            busy = false;
            if (SignalEventCollector != null)
            {
                SignalEventCollector.Stop();
            }

            if (schedulerController.SettingsProvider.ReadSettings().ResetRobotWhenGoingIdle)
            {
                schedulerController.Cleanup.ResetRobot(null);
            }

            var locking = schedulerController.Locking;
            if (locking.HasRobotLock(SchedulerKind.StandardScheduler))
            {
                locking.ReturnLock(SchedulerKind.StandardScheduler);
            }

            var handler = SampleQueueFinished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void RunSample(ISample sample)
        {
            try
            {
                // A sample already in a final state skips the trigger wait and goes straight to
                // EndExecution.
                if (!sample.State.IsFinal())
                {
                    WaitForTrigger(sample);
                }

                // Checked again because the trigger wait also ends when the sample reaches a final
                // state.
                if (!sample.State.IsFinal())
                {
                    schedulerController.PrepareExecution(sample);
                    sample.Context.ExecutionStartTime = DateTime.Now;
                    sample.Execute();
                    sample.Context.ExecutionEndTime = DateTime.Now;
                }
                else
                {
                    sample.EndExecution();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException(string.Format("Sample.{0} failed.", sample.SampleId), ex);
                // A failure refuses the sample only if it is not already final; its execution is
                // ended in either case.
                if (!sample.State.IsFinal())
                {
                    sample.Refuse(ex.Message);
                }

                sample.EndExecution();
            }
            finally
            {
                // Runs after success and failure alike. The list is told last, after the
                // controller and the subscribers have seen the finished sample.
                schedulerController.SampleExecuted(sample);
                var handler = SampleFinished;
                if (handler != null)
                {
                    handler(this, new SampleEventArgs(sample));
                }

                sampleList.SampleFinished(sample);
            }
        }

        /// <summary>
        /// Waits until the sample may start (its chromatograph or data system is ready) or it is aborted.
        /// </summary>
        private void WaitForTrigger(ISample sample)
        {
            // A sample without a trigger starts at once.
            if (!sample.HasTrigger())
            {
                return;
            }

            logger.Info("Sample.{0} waits for its trigger.", sample.SampleId);
            // Polls every PollInterval ms until shutdown, an abort request, a final state or the
            // trigger. None of these takes more than one interval to be noticed.
            while (!shutdownRequested && !sample.IsAbortRequested && !sample.State.IsFinal() && !sample.IsTriggered())
            {
                Thread.Sleep(PollInterval);
            }
        }
    }
}
