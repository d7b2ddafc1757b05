namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Characteristics of an activity description.
    /// </summary>
    public enum ActivityCharacteristics
    {
        /// <summary>
        /// The activity can be called from scripts.
        /// </summary>
        Invokable = 0,
        /// <summary>
        /// The activity changes parameters of machine objects.
        /// </summary>
        ChangeParameters,
        /// <summary>
        /// The activity can run without an execution context (a session without a robot arm).
        /// </summary>
        ActivityCanRunWithoutExecutionContext
    }
}
