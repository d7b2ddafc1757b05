namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Threading;

    /// <summary>
    /// A timer that calls its callback once, after a due time in whole seconds. The due time can be
    /// changed while the timer waits, and the timer can be disabled before it fires.
    /// </summary>
    internal sealed class SingleShotTimer
    {
        private readonly object syncRoot = new object();
        private readonly AsyncCallback callback;
        private Timer timer;

        /// <summary>
        /// Starts the timer; a due time of zero or less fires at once (on a pool thread).
        /// </summary>
        public SingleShotTimer(AsyncCallback callback, int dueTimeSeconds)
        {
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            this.callback = callback;
            lock (this.syncRoot)
            {
                // Started only once it is assigned: a due time of zero fires at once.
                this.timer = new Timer(this.OnElapsed, null, Timeout.Infinite, Timeout.Infinite);
                this.timer.Change(ToMilliseconds(dueTimeSeconds), Timeout.Infinite);
            }
        }

        /// <summary>
        /// Stops the timer for good; the callback is not called any more.
        /// </summary>
        public void DisableTimer()
        {
            lock (this.syncRoot)
            {
                if (this.timer != null)
                {
                    this.timer.Dispose();
                    this.timer = null;
                }
            }
        }

        /// <summary>
        /// Lets the timer fire the given number of seconds from now instead of at the old due time.
        /// </summary>
        public void ChangeTimer(int dueTimeSeconds)
        {
            lock (this.syncRoot)
            {
                if (this.timer != null)
                {
                    this.timer.Change(ToMilliseconds(dueTimeSeconds), Timeout.Infinite);
                }
            }
        }

        private void OnElapsed(object state)
        {
            lock (this.syncRoot)
            {
                if (this.timer == null)
                {
                    return;
                }

                this.timer.Dispose();
                this.timer = null;
            }

            this.callback(null);
        }

        private static int ToMilliseconds(int seconds)
        {
            return seconds <= 0 ? 0 : (int)Math.Min(int.MaxValue, seconds * 1000L);
        }
    }
}
