using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    /// <summary>
    /// Maps the sample states of the scheduler to the job states the chart draws.
    /// </summary>
    public static class JobStateExtensions
    {
        /// <summary>
        /// The states both know keep their value; the others go to the nearest state the chart
        /// draws (a paused job runs on, a stopped one is aborted, a discarded one deleted).
        /// </summary>
        public static JobState ToJobState(this SampleState sampleState)
        {
            switch (sampleState)
            {
                case SampleState.Waiting:
                case SampleState.Interlocked:
                case SampleState.Blocked:
                    return JobState.Running;
                case SampleState.Stopped:
                case SampleState.Terminated:
                case SampleState.EmergencyStop:
                case SampleState.Abort:
                    return JobState.Aborted;
                case SampleState.Initialized:
                    return JobState.Created;
                case SampleState.Discarded:
                    return JobState.Deleted;
                default:
                    // NotAssigned .. Error have the same values in both.
                    return (JobState)(int)sampleState;
            }
        }
    }
}
