/*
 * Estimates a Beep activity as its own Duration parameter, rounded up to whole seconds by
 * ConvertToSeconds, so 0.3 s counts as 1.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using Telbezo.Palplus.PalPlusApi;

    internal class BeepActivityDurationCalculator : ActivityDurationCalculator
    {
        public BeepActivityDurationCalculator() : base("Beep")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var typedData = ActivityFactory.Create<Activities.Beep>(activityData);

            return ConvertToSeconds(typedData.Duration);
        }
    }
}
