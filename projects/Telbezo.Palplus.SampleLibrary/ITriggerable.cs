namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Trigger checks for a sample.
    /// </summary>
    public interface ITriggerable
    {
        /// <summary>
        /// Checks if a sample has a trigger.
        /// </summary>
        /// <returns>True, if the sample has a trigger, otherwise false.</returns>
        bool HasTrigger();

        /// <summary>
        /// Checks if the sample is triggered.
        /// </summary>
        /// <returns>True, if triggered, otherwise false.</returns>
        bool IsTriggered();
    }
}
