/*
 * Runs an update action over and over on a thread-pool thread until the worker is aborted or
 * disabled, pausing SleepTime between cycles. Start queues the loop, Abort signals an event that
 * cuts the pause short, and completion and unexpected errors are handed to DispatchCallback.
 */
using System;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.Task;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    public class UpdaterBackgroundWorker : BackgroundWorker
    {
        private static readonly Logger logger =
            LogManager.GetLogger(typeof (UpdaterBackgroundWorker).FullName);

        /// <summary>
        /// Set by Abort and reset at the start of each RunAsync, so only an abort during the
        /// current loop ends the wait early.
        /// </summary>
        private readonly ManualResetEvent aborted = new ManualResetEvent(false);
        private readonly Action updateAction;
        public event EventHandler UpdateCompleted;
        /// <summary>
        /// Captured on the constructing thread so the pool thread runs updates under the same UI
        /// culture.
        /// </summary>
        private readonly System.Globalization.CultureInfo uiCulture;

        public UpdaterBackgroundWorker(SynchronizationContext synchronizationContext, Action updateAction)
            :
                base(synchronizationContext)
        {
            if (updateAction == null)
            {
                throw new ArgumentNullException("updateAction");
            }
            SleepTime = TimeSpan.FromSeconds(1);
            this.updateAction = updateAction;
            uiCulture = AppEnvironment.CurrentUICulture;
        }

        protected override void Start(object state)
        {
            // If an abort is already pending, no new run is queued.
            if (IsAbortPending)
            {
                return;
            }
            Running = true;
            ThreadPool.QueueUserWorkItem(Run, state);
        }

        /// <summary>
        /// Defines the time to sleep between update actions
        /// </summary>
        public TimeSpan SleepTime { get; set; }

        protected override void SetState(bool enabled)
        {
            // A new loop starts only when none is busy; disabling just lets the running loop exit
            // at its next Enabled check.
            if (enabled && !IsBusy)
            {
                Start(null);
            }
        }

        /// <summary>
        /// Aborts the background process.
        /// </summary>
        public override void Abort()
        {
            base.Abort();
            aborted.Set();
        }

        protected override void RunAsync(object state)
        {
            Thread.CurrentThread.CurrentUICulture = uiCulture;

            aborted.Reset();

            while (!IsAbortPending && Enabled)
            {
                // PalOperationFailedException and InvalidOperationException are swallowed, and the
                // loop tries again after the pause.
                try
                {
                    updateAction();
                    if (UpdateCompleted != null)
                    {
                        DispatchCallback(o => UpdateCompleted(this, EventArgs.Empty), state);
                    }
                }
                catch (PalOperationFailedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                catch (Exception e)
                {
                    logger.ErrorException("Background update terminated with an error that was not handled.", e);

                    // Rethrowing inside a dispatched callback makes the error surface where
                    // DispatchCallback runs, while this loop goes on to the wait.
                    DispatchCallback(o => { throw e; }, state);
                }
                // With the default SleepTime this waits 1000 ms; a true result means Abort fired,
                // so the loop ends without rechecking its condition.
                if (aborted.WaitOne((int)SleepTime.TotalMilliseconds,false))
                {
                    break;
                }
            }
        }
    }
}
