namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates PenetrateObject activities with a learned average that starts at 2 seconds and
    /// follows measurements.
    /// </summary>
    public class PenetrateObjectActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public PenetrateObjectActivityDurationCalculator() : base("PenetrateObject")
        {
            this.Duration = 2;
        }
    }
}
