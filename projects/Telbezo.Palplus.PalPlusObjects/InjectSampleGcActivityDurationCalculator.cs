/*
 * Estimates InjectSampleGC activities from their Timer, WaitTimer and WaitTime parameters through
 * the shared inject-sample logic, with 18 seconds as the default.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using Telbezo.Palplus.PalPlusApi;

    internal class InjectSampleGcActivityDurationCalculator : InjectSampleActivityDurationCalculator
    {
        public InjectSampleGcActivityDurationCalculator() : base("InjectSampleGC", 18)
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var typedData = ActivityFactory.Create<Activities.InjectSampleGC>(activityData);

            return this.CalculateDuration(typedData.Timer, typedData.WaitTimer, typedData.WaitTime, currentTime);
        }
    }
}
