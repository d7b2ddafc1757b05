namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates StopPurgeSyringe activities with a learned average that starts at 2 seconds and
    /// follows measurements.
    /// </summary>
    public class StopPurgeSyringeActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public StopPurgeSyringeActivityDurationCalculator() : base("StopPurgeSyringe")
        {
            this.Duration = 2;
        }
    }
}
