namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates StopSpmeAdsorb activities with a learned average that starts at 3 seconds and
    /// follows measurements.
    /// </summary>
    public class StopSpmeAdsorbActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public StopSpmeAdsorbActivityDurationCalculator() : base("StopSpmeAdsorb")
        {
            this.Duration = 3;
        }
    }
}
