using System;
using System.Threading;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Provides a static object to synchronously wait for/ signal AutoResetEvents
    /// </summary>
    public static class CfMonitor
    {
        /// <summary>
        /// Signal availability of the AutoResetEvent
        /// </summary>
        /// <param name="syncObject"></param>
        public static void Pulse(AutoResetEvent syncObject)
        {
            if (syncObject == null)
            {
                throw new ArgumentNullException("syncObject");
            }
            // Setting the event under the same lock that Wait releases keeps the signal ordered
            // with a waiter's lock hand-off.
            lock (syncObject)
            {
                syncObject.Set();
            }
        }

        /// <summary>
        /// Synchronously wait for the AutoResetEvent
        /// </summary>
        /// <param name="syncObject"></param>
        /// <returns></returns>
        public static bool Wait(AutoResetEvent syncObject)
        {
            return Wait(syncObject, Timeout.Infinite, false);
        }

        /// <summary>
        /// Wait for the AutoResetEvent to be signalled or the timeout to expire
        /// </summary>
        /// <param name="syncObject"></param>
        /// <param name="millisecondsTimeout"></param>
        /// <returns></returns>
        public static bool Wait(AutoResetEvent syncObject, int millisecondsTimeout)
        {
            return Wait(syncObject, millisecondsTimeout, false);
        }

        /// <summary>
        /// Waits for the AutoResetEvent to be signalled or the timeout to expire.  On CF in the
        /// absence of ContextBoundObject's the exitContext parameter has no effect
        /// </summary>
        /// <param name="syncObject"></param>
        /// <param name="millisecondsTimeout"></param>
        /// <param name="exitContext"></param>
        /// <returns></returns>
        public static bool Wait(AutoResetEvent syncObject, int millisecondsTimeout, bool exitContext)
        {
            if (syncObject == null)
            {
                throw new ArgumentNullException("syncObject");
            }
            // The caller must already hold the monitor on syncObject, or Monitor.Exit throws
            // SynchronizationLockException.
            Monitor.Exit(syncObject);
            try
            {
                // A zero timeout returns false without checking the event, even if it is already
                // signalled.
                return millisecondsTimeout != 0 && syncObject.WaitOne(millisecondsTimeout, exitContext);
            }
            finally
            {
                // The lock is reacquired even when the wait throws, so the caller's lock block
                // stays balanced.
                Monitor.Enter(syncObject);
            }
        }
    }
}
