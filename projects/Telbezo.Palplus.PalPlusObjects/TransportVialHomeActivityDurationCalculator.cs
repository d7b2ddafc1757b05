namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates TransportVialHome activities with a learned average that starts at 18 seconds and
    /// follows measured durations.
    /// </summary>
    public class TransportVialHomeActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public TransportVialHomeActivityDurationCalculator() : base("TransportVialHome")
        {
            this.Duration = 18;
        }
    }
}
