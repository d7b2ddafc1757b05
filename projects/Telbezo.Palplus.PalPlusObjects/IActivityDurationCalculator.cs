using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Interface for calculating expected durations of activities.
    /// </summary>
    public interface IActivityDurationCalculator
    {
        /// <summary>
        /// Gets the name of the activity this calculator handles.
        /// </summary>
        string ActivityName { get; }

        /// <summary>
        /// Calculates the expected duration for the given activity.
        /// </summary>
        /// <param name="activityData">Activity data containing parameters used for duration calculation.</param>
        /// <param name="currentTime">Current runtime modeled time when the activity begins.</param>
        /// <returns>Expected duration in seconds.</returns>
        int CalculateDuration(IActivityData activityData, int currentTime);
    }
}
