/*
 * Estimates a Wait activity as its Time parameter, rounded up to whole seconds by
 * ConvertToSeconds, so 2.1 s counts as 3.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using Telbezo.Palplus.PalPlusApi;

    internal class WaitActivityDurationCalculator : ActivityDurationCalculator
    {
        public WaitActivityDurationCalculator() : base("Wait")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var typedData = ActivityFactory.Create<Activities.Wait>(activityData);
            return ConvertToSeconds(typedData.Time);
        }
    }
}
