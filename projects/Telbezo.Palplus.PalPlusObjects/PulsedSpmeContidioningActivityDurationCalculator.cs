/*
 * Estimates a PulsedSpmeConditioning activity by splitting the conditioning time into pulses,
 * adding a pause between pulses and 2 seconds for each pulse.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using Telbezo.Palplus.PalPlusApi;

    internal class PulsedSpmeContidioningActivityDurationCalculator : ActivityDurationCalculator
    {
        public PulsedSpmeContidioningActivityDurationCalculator()
            : base("PulsedSpmeConditioning")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var typedData = ActivityFactory.Create<Activities.PulsedSpmeConditioning>(activityData);

            var conditioningTime = ConvertToSeconds(typedData.ConditioningTime);
            var pauseDuration = ConvertToSeconds(typedData.PauseDuration);
            var pulseDuration = ConvertToSeconds(typedData.PulseDuration);

            // A zero pulse length, or zero pulse and pause lengths, are estimated as zero.
            if (pulseDuration == 0 || (pulseDuration + pauseDuration) == 0)
            {
                return 0;
            }

            // E.g. conditioning 10, pulse 3, pause 2: 3 full cycles with remainder 1 give 3 pauses
            // and 4 pulses, so 10 + 6 + 8 = 24; conditioning 9 divides evenly, giving 2 pauses and
            // 3 pulses, so 9 + 4 + 6 = 19.
            var numberOfCompletedCycles = conditioningTime / pulseDuration;

            var numberOfFullPauses = (conditioningTime % pulseDuration) == 0 ? numberOfCompletedCycles - 1 : numberOfCompletedCycles;
            var numberOfPulses = (conditioningTime % pulseDuration) == 0 ? numberOfCompletedCycles : numberOfCompletedCycles + 1;

            return conditioningTime + (numberOfFullPauses * pauseDuration) + (numberOfPulses * 2);
        }
    }
}
