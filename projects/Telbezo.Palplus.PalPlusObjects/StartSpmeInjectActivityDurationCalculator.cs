namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates StartSpmeInject activities with a learned average that starts at 8 seconds and
    /// follows measurements.
    /// </summary>
    public class StartSpmeInjectActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public StartSpmeInjectActivityDurationCalculator() : base("StartSpmeInject")
        {
            this.Duration = 8;
        }
    }
}
