namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates StopSpmeDesorb activities with a learned average that starts at 3 seconds and
    /// follows measurements.
    /// </summary>
    public class StopSpmeDesorbActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public StopSpmeDesorbActivityDurationCalculator() : base("StopSpmeDesorb")
        {
            this.Duration = 3;
        }
    }
}
