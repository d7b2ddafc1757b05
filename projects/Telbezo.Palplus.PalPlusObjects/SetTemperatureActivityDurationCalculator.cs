namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates SetTemperature activities with a learned average that starts at 1 second and
    /// follows measurements.
    /// </summary>
    public class SetTemperatureActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public SetTemperatureActivityDurationCalculator() : base("SetTemperature")
        {
            this.Duration = 1;
        }
    }
}
