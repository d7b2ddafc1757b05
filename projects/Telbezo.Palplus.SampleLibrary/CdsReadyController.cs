/*
 * Keeps one process-wide record of which client ids are busy and lets threads block until a ready
 * state changes. Busy ids live in a list guarded by the instance lock, and each change sets an
 * auto-reset event that wakes one waiter.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    public class CdsReadyController
    {
        private static readonly CdsReadyController instance = new CdsReadyController();

        private readonly IList<String> busyCds = new List<String>();

        /// <summary>
        /// Auto-reset, so each Set releases one WaitOne, and a Set made while no thread waits stays
        /// pending for the next call.
        /// </summary>
        private readonly AutoResetEvent waitForCdsReadyChange = new AutoResetEvent(false);

        // Hide Default Constructor
        private CdsReadyController()
        {
        }

        public static CdsReadyController Instance()
        {
            return instance;
        }
        
        public Boolean IsCdsReady(String clientId)
        {
            lock (this)
            {
                return !this.busyCds.Contains(clientId);
            }
        }

        public void SetCdsReady(String clientId, Boolean state)
        {
            lock (this)
            {
                if (state)
                {
                    this.busyCds.Remove(clientId);
                    this.waitForCdsReadyChange.Set();
                }
                else
                {
                    // Re-entering the lock already held is allowed; an id that is already busy
                    // returns here, so it is listed once and no signal is sent.
                    if (!this.IsCdsReady(clientId))
                    {
                        return;
                    }
                    this.busyCds.Add(clientId);
                    this.waitForCdsReadyChange.Set();
                }
            }
        }

        public void WaitForChangeOfCdsReady()
        {
            this.waitForCdsReadyChange.WaitOne();
        }

        public void AbortWaitForChangeOfCdsReady(String clientId)
        {
            if (String.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }

            // Wakes one waiter whatever id is passed.
            this.waitForCdsReadyChange.Set();
        }
    }
}
