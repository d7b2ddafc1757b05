/*
 * Estimates an AspirateSyringe activity in whole seconds from its SI volume, flow rate and pull-up
 * delay.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using System;

    using Telbezo.Palplus.PalPlusApi;

    internal class AspirateSyringeActivityDurationCalculator : ActivityDurationCalculator
    {
        public AspirateSyringeActivityDurationCalculator() : base("AspirateSyringe")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var typedData = ActivityFactory.Create<Activities.AspirateSyringe>(activityData);

            var volume = typedData.Volume.QuantityValue.ValueSI;
            var flowRate = typedData.FlowRate.QuantityValue.ValueSI;
            var pullupDelayInSeconds = typedData.PullupDelay.QuantityValue.ValueSI;

            // Volume over flow rate gives seconds of drawing; e.g. volume 10, flow rate 4 and
            // delay 1 give 2.5 + 1 = 3.5, rounded up to 4.
            return ConvertToSeconds(Math.Ceiling(volume / flowRate + pullupDelayInSeconds));
        }
    }
}
