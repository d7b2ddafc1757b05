/*
 * Event data carrying the integer id of the sequence an event concerns.
 */
using System;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    public class SequenceEventArgs : EventArgs
    {
        public SequenceEventArgs(int sequenceId)
        {
            SequenceId = sequenceId;
        }

        public int SequenceId { get; private set; }
    }
}
