namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Interface for observers that need to be notified when measured activity durations are updated.
    /// </summary>
    public interface IActivityDurationObserver
    {
        /// <summary>
        /// Called when a new duration measurement is available for observation.
        /// </summary>
        /// <param name="newDuration">The newly measured duration in seconds.</param>
        void UpdateDurationMeasurement(double newDuration);
    }
}
