/*
 * Waits for a referenced machine signal within a timeout, or test-pulses a signal by Guid.
 */
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal interface ISignalProcessor
    {
        void WaitForSignal(MachineObjectReference signalReference, TimeSpan timeout);

        void TestPulseSignal(Guid signalID);
    }
}
