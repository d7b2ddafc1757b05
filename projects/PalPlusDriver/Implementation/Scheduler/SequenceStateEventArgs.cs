using System;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// A job of a batch has changed the state of the batch's sequence.
    /// </summary>
    internal class SequenceStateEventArgs : EventArgs
    {
        internal SequenceStateEventArgs(JobInfo jobInfo, bool sequenceTerminated)
        {
            JobInfo = jobInfo;
            SequenceTerminated = sequenceTerminated;
        }

        /// <summary>
        /// The job whose state change this is.
        /// </summary>
        public JobInfo JobInfo { get; private set; }

        /// <summary>
        /// True when with this change every job of the batch has completed.
        /// </summary>
        public bool SequenceTerminated { get; private set; }
    }
}
