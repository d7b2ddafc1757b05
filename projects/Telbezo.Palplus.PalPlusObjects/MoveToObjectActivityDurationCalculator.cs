namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates MoveToObject activities with a learned average that starts at 7 seconds and
    /// follows measurements.
    /// </summary>
    public class MoveToObjectActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public MoveToObjectActivityDurationCalculator() : base("MoveToObject")
        {
            this.Duration = 7;
        }
    }
}
