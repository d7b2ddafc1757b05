/*
 * Estimates EmptySyringe activities with a learned average that starts at 3 seconds and follows
 * measured durations.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    public class EmptySyringeActivtyDurationCalulator : PersistableActivityDurationCalculator
    {
        public EmptySyringeActivtyDurationCalulator() : base("EmptySyringe")
        {
            this.Duration = 3;
        }
    }
}
