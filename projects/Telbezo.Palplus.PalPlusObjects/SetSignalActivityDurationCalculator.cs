/*
 * Registers SetSignal activities with an estimate of zero seconds, whatever their parameters or
 * the current time.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using Telbezo.Palplus.PalPlusApi;

    internal class SetSignalActivityDurationCalculator : ActivityDurationCalculator
    {
        public SetSignalActivityDurationCalculator() : base("SetSignal")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 0;
        }
    }
}
