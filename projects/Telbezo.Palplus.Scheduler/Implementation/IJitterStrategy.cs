/*
 * Contract for handling a jittering action block given its elapsed time. It has separate
 * operations to postpone the schedule by an integer increment or to prepone it.
 */
using System;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    public interface IJitterStrategy
    {
        void HandleJitter(ActionBlock jitteringActionBlock, TimeSpan elapsedTime);

        void PostponeSchedule(ActionBlock jitteringActionBlock, TimeSpan elapsedTime, int increment);

        void PreponeSchedule(ActionBlock jitteringActionBlock, TimeSpan elapsedTime);
    }
}
