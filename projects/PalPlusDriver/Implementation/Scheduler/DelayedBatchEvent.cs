using System;
using System.Diagnostics;
using System.Threading;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// The final started or completed event of a batch: it records whether it has been sent, and
    /// can raise it itself after a delay (a fallback for when the scheduler's own sequence event
    /// gets lost). Callers lock on the instance while they test and set the sent flag.
    /// </summary>
    internal class DelayedBatchEvent : IDisposable
    {
        private readonly TimeSpan delay;
        private readonly object sync = new object();
        private Timer timer;
        private Stopwatch sinceInitiated;
        private Stopwatch sinceFinalEventSent;
        private bool finalHasCompletedEventSent;

        internal DelayedBatchEvent(TimeSpan delay)
        {
            this.delay = delay;
        }

        /// <summary>
        /// True once the final event has been sent; setting it starts the time since then.
        /// </summary>
        internal bool FinalHasCompletedEventSent
        {
            get { return finalHasCompletedEventSent; }
            set
            {
                lock (sync)
                {
                    if (value && !finalHasCompletedEventSent)
                    {
                        sinceFinalEventSent = Stopwatch.StartNew();
                    }
                    finalHasCompletedEventSent = value;
                }
            }
        }

        /// <summary>
        /// True once a delayed callback has been set up.
        /// </summary>
        internal bool IsInitiated { get; private set; }

        /// <summary>
        /// True once the callback has been canceled (or the event disposed); no callback runs then.
        /// </summary>
        internal bool IsCanceled { get; private set; }

        internal TimeSpan TimeSinceInitiated
        {
            get { return sinceInitiated == null ? TimeSpan.Zero : sinceInitiated.Elapsed; }
        }

        /// <summary>
        /// Zero while the final event has not been sent.
        /// </summary>
        internal TimeSpan TimeSinceFinalEventSent
        {
            get { return sinceFinalEventSent == null ? TimeSpan.Zero : sinceFinalEventSent.Elapsed; }
        }

        /// <summary>
        /// Runs the callback once after the delay unless it is canceled before; only the first
        /// call sets up a callback.
        /// </summary>
        internal void InitiateDelayedCallback(Action callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            lock (sync)
            {
                if (IsInitiated || IsCanceled)
                {
                    return;
                }
                IsInitiated = true;
                sinceInitiated = Stopwatch.StartNew();
                timer = new Timer(state =>
                    {
                        if (!IsCanceled)
                        {
                            callback();
                        }
                    }, null, delay, TimeSpan.FromMilliseconds(Timeout.Infinite));
            }
        }

        internal void CancelCallBack()
        {
            lock (sync)
            {
                IsCanceled = true;
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        /// <summary>
        /// Makes the event ready for a new start of its batch.
        /// </summary>
        internal void Reset()
        {
            lock (sync)
            {
                CancelCallBack();
                IsCanceled = false;
                IsInitiated = false;
                sinceInitiated = null;
                sinceFinalEventSent = null;
                finalHasCompletedEventSent = false;
            }
        }

        public void Dispose()
        {
            CancelCallBack();
        }
    }
}
