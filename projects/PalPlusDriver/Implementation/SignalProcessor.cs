using System;
using System.Collections.Generic;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// Lets callers wait for a signal of the robot: a wait ends at the next pulse of the signal
    /// (reported by the SignalDispatcher, or by TestPulseSignal), at its timeout, or when the
    /// driver disconnects (Close).
    /// </summary>
    internal class SignalProcessor : ISignalProcessor
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly PalPlusDriver driver;
        private readonly object syncRoot = new object();
        private readonly List<Waiter> waiters = new List<Waiter>();

        private sealed class Waiter
        {
            internal Guid SignalId;
            internal string SignalName;
            internal readonly ManualResetEvent Pulsed = new ManualResetEvent(false);
            internal bool Closed;
        }

        /// <summary>
        /// The status service is the robot's, whose signals are waited for; the pulses themselves
        /// come from the SignalDispatcher.
        /// </summary>
        internal SignalProcessor(PalPlusDriver driver, IMachineStatusService statusService)
        {
            if (driver == null)
            {
                throw new ArgumentNullException("driver");
            }
            this.driver = driver;
        }

        /// <summary>
        /// Blocks until the signal pulses. A negative timeout waits without limit.
        /// </summary>
        /// <exception cref="TimeoutException">The signal did not pulse within the timeout.</exception>
        /// <exception cref="DriverOperationFailedException">The driver disconnected while waiting.</exception>
        public void WaitForSignal(MachineObjectReference signalReference, TimeSpan timeout)
        {
            if (signalReference == null)
            {
                throw new ArgumentNullException("signalReference");
            }
            var waiter = new Waiter { SignalId = signalReference.ObjectId, SignalName = signalReference.ObjectName };
            lock (this.syncRoot)
            {
                this.waiters.Add(waiter);
            }
            try
            {
                logger.Debug("Waiting for signal {0} (timeout {1}).", signalReference, timeout);
                bool pulsed = timeout < TimeSpan.Zero ? waiter.Pulsed.WaitOne() : waiter.Pulsed.WaitOne(timeout);
                if (!pulsed)
                {
                    throw new TimeoutException(string.Format("The signal [{0}] did not occur within {1}.", signalReference.ObjectName, timeout));
                }
                if (waiter.Closed)
                {
                    throw new DriverOperationFailedException(string.Format("Waiting for the signal [{0}] was ended: the driver disconnected.", signalReference.ObjectName));
                }
            }
            finally
            {
                lock (this.syncRoot)
                {
                    this.waiters.Remove(waiter);
                }
                waiter.Pulsed.Close();
            }
        }

        /// <summary>
        /// Ends the waits for the signal as if it had pulsed.
        /// </summary>
        public void TestPulseSignal(Guid signalID)
        {
            this.OnSignalPulsed(signalID, null);
        }

        /// <summary>
        /// Ends the waits for the signal with the given id (or, for references by name only, with
        /// the given name).
        /// </summary>
        internal void OnSignalPulsed(Guid signalId, string signalName)
        {
            lock (this.syncRoot)
            {
                foreach (var waiter in this.waiters)
                {
                    if ((waiter.SignalId != Guid.Empty && waiter.SignalId == signalId)
                        || (waiter.SignalId == Guid.Empty && signalName != null && waiter.SignalName == signalName))
                    {
                        waiter.Pulsed.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Ends all waits (they throw); called when the driver disconnects.
        /// </summary>
        internal void Close()
        {
            lock (this.syncRoot)
            {
                foreach (var waiter in this.waiters)
                {
                    waiter.Closed = true;
                    waiter.Pulsed.Set();
                }
            }
        }
    }
}
