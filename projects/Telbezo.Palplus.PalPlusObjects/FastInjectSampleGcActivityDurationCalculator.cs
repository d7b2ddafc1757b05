/*
 * Estimates FastInjectSampleGC activities from their Timer, WaitTimer and WaitTime parameters
 * through the shared inject-sample logic, falling back to 18 seconds when no timer case applies.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using Telbezo.Palplus.PalPlusApi;

    internal class FastInjectSampleGcActivityDurationCalculator : InjectSampleActivityDurationCalculator
    {
        public FastInjectSampleGcActivityDurationCalculator()
            : base("FastInjectSampleGC", 18)
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var typedData = ActivityFactory.Create<Activities.FastInjectSampleGC>(activityData);

            return
                this.CalculateDuration(
                    typedData.Timer, typedData.WaitTimer, typedData.WaitTime, 
                    currentTime);
        }
    }
}
