/*
 * Estimates a FillingStrokes activity as Count repetitions of one aspirate-and-dispense cycle,
 * each side taking volume over its flow rate plus its delay.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using System;

    using Telbezo.Palplus.PalPlusApi;

    internal class FillingStrokesActivityDurationCalculator : ActivityDurationCalculator
    {
        public FillingStrokesActivityDurationCalculator() : base("FillingStrokes")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var typedData = ActivityFactory.Create<Activities.FillingStrokes>(activityData);

            var aspirationDurationInSeconds = typedData.Volume.QuantityValue.ValueSI / typedData.AspirateFlowRate.QuantityValue.ValueSI
                                              + typedData.PullupDelay.QuantityValue.ValueSI;
            var dispensingDurationInSeconds = typedData.Volume.QuantityValue.ValueSI / typedData.DispenseFlowRate.QuantityValue.ValueSI
                                              + typedData.DispenseDelay.QuantityValue.ValueSI;
            // Convert.ToInt32 rounds halves to even rather than up; e.g. count 3 with cycles of 3
            // + 1.5 s gives 13.5, reported as 14.
            return Convert.ToInt32(typedData.Count.Value * (aspirationDurationInSeconds + dispensingDurationInSeconds));
        }
    }
}
