/*
 * Scrolls a caption one character position at a time. A Windows Forms timer ticks every 250 ms.
 * After a startup hold, each tick advances ScrollPosition through 0..ScrollRange-1 and raises
 * ScrollPositionChanged so the owner can repaint. ScrollRange must be set before Start. At the
 * last position scrolling pauses for POST_SCROLL_DELAY, then wraps to 0 and holds for
 * CONSECUTIVE_STARTUP_DELAY before moving again. Stop and Dispose both release the timer, but only
 * Stop resets the position.
 */
using System;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    /// <summary>
    /// A simple marquee timer
    /// </summary>
    internal class MarqueeTimer : IDisposable
    {
        #region members
        internal const int INITIAL_STARTUP_DELAY = 1000;
        internal const int CONSECUTIVE_STARTUP_DELAY = 4000;
        internal const int POST_SCROLL_DELAY = 2000;
        internal const int INTERVAL = 250;

        /// <summary>
        /// timerStarted marks when the current hold at position 0 began, and timerSuspended marks
        /// when the pause at the last position began; ticks inside either window are ignored.
        /// </summary>
        private DateTime timerStarted = DateTime.MinValue;
        private DateTime timerSuspended = DateTime.MinValue;
        private Timer timer;
        private int scrollPosition;
        private int scrollRange;
        private int startupDelay = INITIAL_STARTUP_DELAY;
        #endregion
        #region events
        internal event Action ScrollPositionChanged;
        #endregion
        #region properties
        internal bool Running
        {
            get
            {
                return this.timer != null && timer.Enabled;
            }
        }

        internal int ScrollRange
        {
            get { return this.scrollRange; }
            set { this.scrollRange = value; }
        }

        internal int ScrollPosition
        {
            get { return scrollPosition; }
        }
        #endregion
        #region methods

        /// <summary>
        /// Start the timer
        /// </summary>
        internal void Start()
        {
            // A second Start while running is ignored, so the position and delays are not reset
            // mid-scroll.
            if (this.timer == null)
            {
                this.timer = new Timer();
                this.timer.Enabled = true;
                this.timer.Interval = INTERVAL;
                // A Forms timer raises Tick on the UI thread, so the handler and the owner's Paint
                // never run at the same time.
                timer.Tick += new EventHandler(OnMarqueeTimerElapsed);

                this.timerStarted = DateTime.UtcNow;
                this.startupDelay = INITIAL_STARTUP_DELAY;
                this.scrollPosition = 0;
            }
        }

        /// <summary>
        /// Stop the timer
        /// </summary>
        internal void Stop()
        {
            if (this.timer != null)
            {
                this.timer.Enabled = false;
                // Removing a freshly created delegate works because delegates compare equal by
                // target and method.
                this.timer.Tick -= new EventHandler(OnMarqueeTimerElapsed);
                this.timer.Dispose();
                this.timer = null;
                this.scrollPosition = 0;
            }
        }

        private void OnMarqueeTimerElapsed(object sender, EventArgs args)
        {
            DateTime eventStarted = DateTime.UtcNow;

            // Startup hold: after Start with the 1000 ms delay, ticks at 250, 500 and 750 ms
            // return here, and the first step happens on the first tick at or after 1000 ms.
            if (eventStarted - TimeSpan.FromMilliseconds(this.startupDelay) < this.timerStarted)
            {
                return;
            }

            if (eventStarted - TimeSpan.FromMilliseconds(POST_SCROLL_DELAY) < this.timerSuspended)
            {
                return;
            }

            // A range of 0 or 1 leaves nothing to scroll through.
            if (this.scrollRange <= 1)
            {
                return;
            }

            scrollPosition++;
            // Trace with ScrollRange 3: one tick moves 0 to 1. The next moves to 2, and since 3 %
            // 3 == 0 it starts the 2000 ms pause at the last position. After the pause, 3 wraps to
            // 0, which restarts the hold with the 4000 ms delay.
            if ((scrollPosition + 1) % this.scrollRange == 0)
            {
                this.timerSuspended = DateTime.UtcNow;
            }
            this.scrollPosition = this.scrollPosition % scrollRange;

            if (this.scrollPosition == 0)
            {
                this.timerStarted = DateTime.UtcNow;
                this.startupDelay = CONSECUTIVE_STARTUP_DELAY;
            }

            if (ScrollPositionChanged != null)
            {
                ScrollPositionChanged();
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (this.timer != null)
            {
                this.timer.Enabled = false;
                this.timer.Tick -= new EventHandler(OnMarqueeTimerElapsed);
                this.timer.Dispose();
                this.timer = null;
            }
        }

        #endregion
    }
}
