namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates StartSpmeAdsorb activities with a learned average that starts at 20 seconds and
    /// follows measurements.
    /// </summary>
    public class StartSpmeAdsorbActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public StartSpmeAdsorbActivityDurationCalculator() : base("StartSpmeAdsorb")
        {
            this.Duration = 20;
        }
    }
}
