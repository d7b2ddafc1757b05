namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates StartSpmeDesorb activities with a learned average that starts at 10 seconds and
    /// follows measurements.
    /// </summary>
    public class StartSpmeDesorbActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public StartSpmeDesorbActivityDurationCalculator() : base("StartSpmeDesorb")
        {
            this.Duration = 10;
        }
    }
}
