/*
 * Registers the activity name CreateRuntimeException with an estimate of zero seconds, whatever
 * its data or the current time.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using Telbezo.Palplus.PalPlusApi;

    internal class CreateRuntimeException : ActivityDurationCalculator
    {
        public CreateRuntimeException() : base("CreateRuntimeException")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 0;
        }
    }
}
