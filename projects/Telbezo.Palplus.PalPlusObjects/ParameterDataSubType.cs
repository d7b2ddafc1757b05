namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// The kind of value a parameter holds (see <see cref="ParameterMetadataAttribute"/>).
    /// </summary>
    public enum ParameterDataSubType
    {
        /// <summary>
        /// A numeric value.
        /// </summary>
        Number,

        /// <summary>
        /// A boolean value.
        /// </summary>
        Boolean,

        /// <summary>
        /// A text value.
        /// </summary>
        Text,

        /// <summary>
        /// A structured value, such as a vector.
        /// </summary>
        Object,

        /// <summary>
        /// A reference to a machine object.
        /// </summary>
        MachineObject
    }
}
