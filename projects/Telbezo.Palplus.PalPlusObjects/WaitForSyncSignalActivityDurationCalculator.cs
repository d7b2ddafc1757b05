namespace Telbezo.Palplus.PalPlusObjects
{
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// Registers WaitForSyncSignal activities with an estimate of zero seconds, so waiting for the
    /// signal adds no time to estimates.
    /// </summary>
    internal class WaitForSyncSignalActivityDurationCalculator : ActivityDurationCalculator
    {
        public WaitForSyncSignalActivityDurationCalculator() : base("WaitForSyncSignal")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 0;
        }
    }
}
