/*
 * Gives timer calculators one static map from timer id to start time, shared by all subclass
 * instances, so StartTimer's entry is seen by WaitForTimer.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using System.Collections.Generic;

    internal abstract class TimerActivityDurationCalculator : ActivityDurationCalculator
    {
        protected static IDictionary<int, int> startedTimers = new Dictionary<int, int>();

        protected TimerActivityDurationCalculator(string activityName) : base(activityName)
        {
        }
    }
}
