namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Estimates SetAgitator activities with a learned average that starts at 1 second and follows
    /// measurements.
    /// </summary>
    public class SetAgitatorActivityDurationCalculator : PersistableActivityDurationCalculator
    {
        public SetAgitatorActivityDurationCalculator() : base("SetAgitator")
        {
            this.Duration = 1;
        }
    }
}
