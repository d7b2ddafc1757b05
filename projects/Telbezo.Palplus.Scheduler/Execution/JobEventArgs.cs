using System;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Carries the job of a schedule an event refers to.
    /// </summary>
    public class JobEventArgs : EventArgs
    {
        public JobEventArgs(Job job)
        {
            Job = job;
        }

        public Job Job { get; private set; }
    }
}
