namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates LeaveObject activities with a learned average that starts at 3 seconds and follows
    /// measurements.
    /// </summary>
    public class LeaveObjectActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public LeaveObjectActivityDurationCalculator() : base("LeaveObject")
        {
            this.Duration = 3;
        }
    }
}
