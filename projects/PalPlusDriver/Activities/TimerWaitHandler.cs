/*
 * Measures time since Start and lets Wait block until a target duration since Start has passed,
 * throwing TimeoutException if it was overrun beyond a tolerance. Wait sleeps on a
 * ManualResetEvent that a one-shot Timer sets through Callback, then stops the stopwatch, so Start
 * must be called again to measure a new interval.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    internal class TimerWaitHandler
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static, so one map is shared by the whole process; Dictionary is not synchronized, so
        /// concurrent callers need their own locking.
        /// </summary>
        public static Dictionary<int, TimerWaitHandler> Timers = new Dictionary<int, TimerWaitHandler>();

        private Timer timer;
        private ManualResetEvent handler;
        private Stopwatch stopWatch;

        #region Properties

        public int TimerId { get; private set; }
       
        #endregion

        #region Constructor
        
        public TimerWaitHandler(int timerId)
        {
            TimerId = timerId;
            stopWatch = new Stopwatch();
        }

        public void Start()
        {
            if (stopWatch.IsRunning)
            {
                throw new InvalidOperationException("The Timer has already been started!");
            }
            
            stopWatch.Reset();
            stopWatch.Start();

            logger.Trace("<{0}> Start", TimerId);
        }
        #endregion

        public void Wait(TimeSpan time, TimeSpan tolerance)
        {
            try
            {
                
                var waitTime = (time - stopWatch.Elapsed);
                logger.Trace("<{0}>Wait elapsed:{1} remain:{2}", TimerId, stopWatch.Elapsed.TotalMilliseconds, waitTime.TotalMilliseconds);

                // Example: time 500 ms, elapsed 520, tolerance 30 gives remaining -20 and a sum of
                // 10, so there is no throw and the next check returns at once; with tolerance 10
                // the sum is -10 and it throws.
                if ((waitTime + tolerance).TotalMilliseconds < 1)
                {
                    throw new TimeoutException(string.Format("Timer [{0}] has been exeeded.", TimerId));
                }
                
                //If the remaining time is less than 1 millisecond, resume immediately 
                if (waitTime.TotalMilliseconds < 1)
                {
                    return;
                }

                handler = new ManualResetEvent(false);
                timer = new Timer(Callback);
                // A period of 0 fires the callback once; the int cast truncates, so 12.7 ms waits
                // 12 ms.
                timer.Change((int)waitTime.TotalMilliseconds, 0);
                handler.WaitOne();
            }
            finally
            {
                stopWatch.Stop();
                
                if (timer != null)
                {
                    timer.Dispose();
                }
                timer = null;
                
                if (handler != null)
                {
                    handler.Close();
                }
                handler = null;
                
            }
        }

        private void Callback(object state)
        {
            handler.Set();
        }
    }
}
