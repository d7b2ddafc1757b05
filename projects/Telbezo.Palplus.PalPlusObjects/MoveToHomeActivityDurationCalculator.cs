namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates MoveToHome activities with a learned average that starts at 4 seconds and follows
    /// measurements.
    /// </summary>
    public class MoveToHomeActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public MoveToHomeActivityDurationCalculator() : base("MoveToHome")
        {
            this.Duration = 4;
        }
    }
}
