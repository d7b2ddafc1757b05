using System;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Carries the sample an event refers to.
    /// </summary>
    public class SampleEventArgs : EventArgs
    {
        public SampleEventArgs(ISample sample)
        {
            Sample = sample;
        }

        public ISample Sample { get; private set; }
    }
}
