using System;

namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Describes a parameter of a model object: its name, kind, default value, unit and range, and
    /// the resource key of its description. The values are metadata only; the parameter itself is
    /// read and written through its <see cref="ParameterAccessor{T}"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ParameterMetadataAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets a value indicating whether the parameter belongs to a parameter container
        /// (such as a drawer's settings) rather than to the object itself.
        /// </summary>
        public bool IsPartOfContainer { get; set; }

        /// <summary>
        /// Gets or sets the kind of value the parameter holds.
        /// </summary>
        public ParameterDataSubType ParameterDataSubType { get; set; }

        /// <summary>
        /// Gets or sets the parameter name, as used by the accessor.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the resource key of the parameter's description,
        /// e.g. "PalParam_MoveSpeed_Description".
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the default value of the parameter.
        /// </summary>
        public object DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the unit of the value, e.g. "%" or "°C".
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets the smallest allowed value.
        /// </summary>
        public double MinValue { get; set; }

        /// <summary>
        /// Gets or sets the largest allowed value.
        /// </summary>
        public double MaxValue { get; set; }

        /// <summary>
        /// Gets or sets the label shown for the parameter.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets the condition under which the parameter is displayed,
        /// e.g. "ToolPresent == True".
        /// </summary>
        public string DisplayConditionValues { get; set; }

        /// <summary>
        /// Gets or sets the publishing mode that replaces the object's own mode for this parameter.
        /// </summary>
        public DataPublishingMode DataPublishingModeOverride { get; set; }
    }
}
