namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// How a data publisher publishes a parameter's value
    /// (see <see cref="ParameterMetadataAttribute.DataPublishingModeOverride"/>).
    /// </summary>
    public enum DataPublishingMode
    {
        /// <summary>
        /// No override: the publisher's own mode applies.
        /// </summary>
        None,

        /// <summary>
        /// The value is published continuously.
        /// </summary>
        Continuously
    }
}
