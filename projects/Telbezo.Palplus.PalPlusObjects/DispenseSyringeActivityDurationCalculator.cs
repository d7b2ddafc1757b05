/*
 * Estimates a DispenseSyringe activity in whole seconds as its SI volume divided by its flow rate.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using System;

    using Telbezo.Palplus.PalPlusApi;

    internal class DispenseSyringeActivityDurationCalculator : ActivityDurationCalculator
    {
        public DispenseSyringeActivityDurationCalculator() : base("DispenseSyringe")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var typedData = ActivityFactory.Create<Activities.DispenseSyringe>(activityData);

            var volume = typedData.Volume.QuantityValue.ValueSI;
            var flowRate = typedData.FlowRate.QuantityValue.ValueSI;

            // Fractions round up, e.g. volume 10 at flow rate 4 gives 2.5, estimated as 3 seconds.
            return ConvertToSeconds(Math.Ceiling(volume / flowRate));
        }
    }
}
