namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates TransportVial activities with a learned average that starts at 18 seconds and
    /// follows measurements.
    /// </summary>
    public class TransportVialActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public TransportVialActivityDurationCalculator() : base("TransportVial")
        {
            this.Duration = 18;
        }
    }
}
