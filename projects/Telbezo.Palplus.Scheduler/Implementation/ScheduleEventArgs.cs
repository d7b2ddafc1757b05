using System;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Carries what happened during the execution of a schedule, to which action block (0 for the whole
    /// execution), and when.
    /// </summary>
    public class ScheduleEventArgs : EventArgs
    {
        public ScheduleEventArgs(ScheduleRuntimeEvent scheduleEvent, int actionBlockId, DateTime timeStamp)
        {
            Event = scheduleEvent;
            ActionBlockId = actionBlockId;
            TimeStamp = timeStamp;
        }

        public ScheduleRuntimeEvent Event { get; private set; }

        public int ActionBlockId { get; private set; }

        public DateTime TimeStamp { get; private set; }
    }
}
