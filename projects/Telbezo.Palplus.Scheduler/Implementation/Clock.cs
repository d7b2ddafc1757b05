using System;
using System.Threading;
using NLog;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Timer based event source produces an event every time a given TimeSpan elapses.
    /// </summary>
    public class Clock : IDisposable
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private readonly Logger logger = LogManager.GetLogger(typeof(Clock).FullName);

        /// <summary>
        /// The name.
        /// </summary>
        private string name;

        /// <summary>
        /// The one second timer.
        /// </summary>
        private Timer oneSecondTimer;

        /// <summary>
        /// The lock object.
        /// </summary>
        private readonly object lockObject = new object();

        /// <summary>
        /// The reentrancy count.
        /// </summary>
        private int reentrancyCount;

        /// <summary>
        /// Indicates whether the instance has been disposed.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// Thes tick interval.
        /// </summary>
        private int tickInterval;

        /// <summary>
        /// The monitor is running indicator.
        /// </summary>
        private bool isRunning;

        /// <summary>
        /// The allow reentrance.
        /// </summary>
        private bool allowReentrance;

        /// <summary>
        /// Occurs when [tick ].
        /// </summary>
        public event EventHandler Tick;

        /// <summary>
        /// Initializes a new instance of the <see cref="Clock"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public Clock(string name) : this(name, false, 1000)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Clock"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="allowReentrance">if set to <c>true</c> [allow reentrance].</param>
        /// <param name="tickInterval">The tick interval.</param>
        public Clock(string name, bool allowReentrance, int tickInterval)
        {
            // Timer is created stopped (Infinite due time and period); nothing fires until Start.
            this.name = name;
            this.tickInterval = tickInterval;
            this.allowReentrance = allowReentrance;

            // With reentrance allowed, ticks run straight through and may overlap; otherwise they
            // are guarded by a lock.
            if (allowReentrance)
            {
                this.oneSecondTimer = new Timer(this.OnOneSecondElapsedWithoutMonitor, null, Timeout.Infinite, Timeout.Infinite);
            }
            else
            {
                this.oneSecondTimer = new Timer(this.OnOneSecondElapsed, null, Timeout.Infinite, Timeout.Infinite);
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            // Only the timer is disposed; handlers attached to Tick stay attached.
            this.Dispose(true);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {            
            if (this.isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (this.oneSecondTimer != null)
                {
                    this.oneSecondTimer.Dispose();
                    this.oneSecondTimer = null;
                }
            }

            this.isDisposed = true;
        }

        /// <summary>
        /// The start.
        /// </summary>
        public void Start()
        {
            // A second Start while running does not reset the timer's phase; the first tick fires
            // immediately (due time 0).
            if (!this.isRunning)
            {
                this.oneSecondTimer.Change(0, this.tickInterval);
                this.logger.Debug(string.Format(@"Clock(name={0}, interval={1}) started", this.name, this.tickInterval));
            }

            this.isRunning = true;
        }

        /// <summary>
        /// The stop.
        /// </summary>
        public void Stop()
        {
            // Change throws when the timer has already been disposed, because Dispose sets it to
            // null.
            this.oneSecondTimer.Change(Timeout.Infinite, Timeout.Infinite);
            this.logger.Debug(string.Format(@"Clock(name={0}, interval={1}) stopped", this.name, this.tickInterval));
            this.isRunning = false;
        }

        /// <summary>
        /// The tics.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void OnOneSecondElapsed(object sender)
        {
            var lockAcquired = false;
            try
            {
                // This counter is changed without synchronization by concurrent timer callbacks,
                // so it is only a rough count for logging.
                ++this.reentrancyCount;
                // The lock is per instance, so an overlapping tick of this Clock is skipped
                // rather than queued. For example, a 1000 ms interval with a
                // 2500 ms handler drops two ticks.
                lockAcquired = Monitor.TryEnter(lockObject);
                if (lockAcquired)
                {
                    this.NotifyTick();
                }
                else
                {
                    this.logger.Debug(string.Format(@"{0}.Clock reentrancy detected: {1}x", this.name, this.reentrancyCount));
                }
            }
            catch (Exception exc)
            {
                // The "{0}" placeholder is not filled in; the message is logged as written.
                this.logger.ErrorException(@"{0}.Clock: unexpected exception caught in worker thread.", exc);
            }
            finally
            {
                if (lockAcquired)
                {
                    Monitor.Exit(lockObject);
                }

                this.reentrancyCount--;
            }
        }

        /// <summary>
        /// The tics.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void OnOneSecondElapsedWithoutMonitor(object sender)
        {
            this.NotifyTick();             
        }

        /// <summary>
        /// The notify tick.
        /// </summary>
        public void NotifyTick()
        {
            // Copying the delegate first keeps a handler removed on another thread from causing a
            // null invocation.
            var tickEvent = this.Tick;
            if (tickEvent != null)
            {
                tickEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The dispose_timer.
        /// </summary>
        private void DisposeTimer()
        {
            if (this.oneSecondTimer != null)
            {
                this.oneSecondTimer.Dispose();
                this.oneSecondTimer = null;
            }
        }
    }
}
