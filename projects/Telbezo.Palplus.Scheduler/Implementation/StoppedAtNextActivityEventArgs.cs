using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Carries the activity before which a sample that runs stepwise waits, and its place in the script.
    /// </summary>
    public class StoppedAtNextActivityEventArgs : EventArgs
    {
        public StoppedAtNextActivityEventArgs(string clientId, string sampleId, IActivityData nextActivity, ISourceBounds nextActivityBounds)
        {
            ClientId = clientId;
            SampleId = sampleId;
            NextActivity = nextActivity;
            NextActivityBounds = nextActivityBounds;
        }

        public string ClientId { get; private set; }

        public string SampleId { get; private set; }

        public IActivityData NextActivity { get; private set; }

        public ISourceBounds NextActivityBounds { get; private set; }
    }
}
