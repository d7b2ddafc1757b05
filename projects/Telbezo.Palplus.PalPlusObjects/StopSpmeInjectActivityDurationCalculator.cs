namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates StopSpmeInject activities with a learned average that starts at 3 seconds and
    /// follows measurements.
    /// </summary>
    public class StopSpmeInjectActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public StopSpmeInjectActivityDurationCalculator() : base("StopSpmeInject")
        {
            this.Duration = 3;
        }
    }
}
