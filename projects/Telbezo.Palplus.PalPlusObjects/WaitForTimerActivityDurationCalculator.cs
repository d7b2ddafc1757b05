namespace Telbezo.Palplus.PalPlusObjects
{
    using Telbezo.Palplus.PalPlusApi;

    internal class WaitForTimerActivityDurationCalculator : TimerActivityDurationCalculator
    {
        public WaitForTimerActivityDurationCalculator() : base("WaitForTimer")
        {
        }

        /// <summary>
        /// Remaining wait = start + wait time − now, floored at 0. A timer with no recorded start
        /// gives 0.
        /// </summary>
        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var typedData = ActivityFactory.Create<Activities.WaitForTimer>(activityData);

            var waitTimeInSeconds = ConvertToSeconds(typedData.Time);
            var timerId = typedData.Timer.Value;

            if (!startedTimers.ContainsKey(timerId))
            {
                return 0;
            }

            var timerStarted = startedTimers[timerId];

            // this code has to be updated if the usage of the timer changes.
            // if the retrun statement is removed startTime[timerId] returns
            // a 'garbage' value next time the WaitForTimer activity is called

            startedTimers.Remove(timerId);

            // Started at 100, now 130, wait 60 gives 30. A second wait without a new StartTimer
            // gives 0.
            var duration = timerStarted - currentTime + waitTimeInSeconds;
            if (duration < 0)
            {
                duration = 0;
            }

            return duration;
        }
    }
}
