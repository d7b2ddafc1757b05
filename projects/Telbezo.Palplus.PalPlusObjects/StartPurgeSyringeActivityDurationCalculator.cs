namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates StartPurgeSyringe activities with a learned average that starts at 2 seconds and
    /// follows measurements.
    /// </summary>
    public class StartPurgeSyringeActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public StartPurgeSyringeActivityDurationCalculator() : base("StartPurgeSyringe")
        {
            this.Duration = 2;
        }
    }
}
