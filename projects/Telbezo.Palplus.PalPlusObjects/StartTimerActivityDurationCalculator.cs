/*
 * Records currentTime as the start of the activity's timer in the static map shared with
 * WaitForTimerActivityDurationCalculator, and takes zero seconds itself.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using Telbezo.Palplus.PalPlusApi;

    internal class StartTimerActivityDurationCalculator : TimerActivityDurationCalculator
    {
        public StartTimerActivityDurationCalculator() : base("StartTimer")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var typedData = ActivityFactory.Create<Activities.StartTimer>(activityData);

            var timerId = typedData.Timer.Value;
            // Removing first lets a restarted timer overwrite its old start instead of making Add
            // throw.
            startedTimers.Remove(timerId);
            startedTimers.Add(timerId, currentTime);
            return 0;
        }
    }
}
