using System;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// A class implements methods to start/stop/reset the user activity timer. it notifies the callback
    /// function when no user activity happened within the timeout.
    /// </summary>
    public class UserActivityTimer : IDisposable
    {
        private Timer timer;
        private DateTime lastActivityTime;
        /// <summary>
        /// In minutes; always greater than zero.
        /// </summary>
        private readonly int timeout;

        private EventHandler callback;

        /// <summary>
        /// Initializes a new instance of the UserActivityTimer class.
        /// </summary>
        /// <param name="timeout">Idle time of user interaction in minutes</param>
        /// <param name="callback">Method called when the idle time has elapsed</param>
        public UserActivityTimer(int timeout, EventHandler callback)
        {
            if (timeout <= 0)
            {
                throw new ArgumentException("A timeout > 0 is expected");
            }

            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            this.timeout = timeout;
            this.callback = callback;
            // Checked every 5 seconds, so the callback fires between timeout and timeout plus 5
            // seconds after the last activity, e.g. 2:00 to 2:05 for a timeout of 2. A Forms timer
            // ticks on the UI thread, so the callback runs there.
            timer = new Timer() { Interval = 5000 };
            timer.Tick += this.HandleTimerEvent;
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the instance
        /// is reclaimed by garbage collection.
        /// </summary>
        public void Dispose()
        {
            if (timer != null)
            {
                // The timer is set to null, so Start is not to be called after Dispose.
                timer.Enabled = false;
                callback = null;
                timer = null;
            }
        }

        /// <summary>
        /// Starting the timer.
        /// </summary>
        public void Start()
        {
            if (!timer.Enabled)
            {
                timer.Enabled = true;
                // Starting begins a new idle period. Calling Start while already running keeps the
                // old activity time.
                lastActivityTime = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Stop the timer.
        /// </summary>
        public void Stop()
        {
            if (timer != null && timer.Enabled)
            {
                timer.Enabled = false;
            }
        }

        /// <summary>
        /// Reset last activity time.
        /// </summary>
        public void Reset()
        {
            lastActivityTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Check if timer is running.
        /// </summary>
        public bool IsStarted
        {
            get
            {
                if (timer != null && timer.Enabled)
                {
                    return true;
                }

                return false;
            }
        }

        private void HandleTimerEvent(object sender, EventArgs e)
        {
            var timeSpan = DateTime.UtcNow.Subtract(lastActivityTime);
            // Strictly greater: exactly timeout minutes of inactivity does not fire yet.
            if (timeSpan > new TimeSpan(0, timeout, 0))
            {
                // Make sure we will not call the callback twice...
                lastActivityTime = DateTime.UtcNow;

                // Raise the inactivity event
                callback(this, EventArgs.Empty);
            }
        }
    }
}
