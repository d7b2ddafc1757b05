using System;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Carries the new state of a sample of a client; the reason is set when the sample was refused.
    /// </summary>
    public class SampleStateChangedEventArgs : EventArgs
    {
        public SampleStateChangedEventArgs(string clientId, string sampleId, SampleState newState, string invalidReason, DateTime timestamp)
        {
            ClientId = clientId;
            SampleId = sampleId;
            NewState = newState;
            InvalidReason = invalidReason;
            Timestamp = timestamp;
        }

        public string ClientId { get; private set; }

        public string SampleId { get; private set; }

        public SampleState NewState { get; private set; }

        public string InvalidReason { get; private set; }

        public DateTime Timestamp { get; private set; }
    }
}
