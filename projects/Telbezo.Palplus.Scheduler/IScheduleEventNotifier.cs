/*
 * Contract for publishing schedule runtime notices: schedule updates, the start, finish and delay
 * of an action block, and the start and stop of execution, each with a timestamp.
 */
using System;

namespace Telbezo.Palplus.Scheduler
{
    public interface IScheduleEventNotifier
    {
        void NotifyScheduleUpdated(EventArgs e);

        void NotifyActionBlockStarted(int actionBlockId, DateTime timeStamp);

        void NotifyActionBlockFinished(int actionBlockId, DateTime timeStamp);

        void NotifyActionBlockDelayed(int actionBlockId, DateTime timeStamp);

        void NotifyExecutionStarted(DateTime timeStamp);

        void NotifyExecutionStopped(DateTime timeStamp);
    }
}
