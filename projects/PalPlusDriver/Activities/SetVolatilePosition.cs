using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>A definition wrapper class for the SetVolatilePosition DriverModelType</summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "SetVolatilePosition")]
    public class SetVolatilePosition : Activity
    {
        /// <summary>Constructor for creating active objects</summary>
        /// <param name="directExecutionSession">Direct execution session experienced by the host object</param>
        public SetVolatilePosition(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        /// <summary>Constructor for internal use (directly wrapping a data object)</summary>
        internal SetVolatilePosition(PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }
        /// <summary>Constructor for creating passive object for serialization purposes</summary>
        public SetVolatilePosition()
        {
        }
        /// <summary>Gets the object type name</summary>
        public static string TypeName
        {
            // Must match the name passed to DriverModelObjectAttribute on this class, since both
            // identify the same model type.
            get { return @"SetVolatilePosition"; }
        }
        private static DriverModelObjectAttribute MetadataInternal
        {
            get
            {
                // Inherit is false, so only an attribute declared directly on this class is found;
                // a subclass without its own attribute gets an empty array and attrs[0] throws.
                var attrs = typeof(SetVolatilePosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                // The "as" cast yields null rather than throwing if the first attribute is some
                // other type.
                return attrs[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>Gets or sets the Target parameter</summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                // A missing Target key reads back as null, so "not set" and "set to null" look the
                // same to callers.
                if (TryGetValue<IModuleReference>("Target", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Target"] = value; }
        }
        /// <summary>Gets the definition of the Target parameter</summary>
        public IParameterDefinition Target_Definition
        {
            // The "as" cast gives null when Definition is not a parameter container, and the call
            // then throws NullReferenceException.
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Target"); }
        }

        /// <summary>Enumeration of options for the Type parameter</summary>
        public enum TypeOptions
        {
            /// <summary>
            /// These numbers are the values stored in Type, so changing them changes what Type_Enum
            /// reads back for existing data.
            /// </summary>
            Current = 0,
            Home = 1,
            Source = 2,
        }

        /// <summary>Convenience property for getting the Type item enumeration value</summary>
        public SetVolatilePosition.TypeOptions Type_Enum
        {
            // When Type is unset, ToString gives an empty string and Enum.Parse throws; a number
            // outside 0 to 2 parses to an unnamed enum value instead of failing.
            get { return (SetVolatilePosition.TypeOptions)global::System.Enum.Parse(typeof(SetVolatilePosition.TypeOptions), Type.ToString()); }
            // Stores the raw int, so Type and Type_Enum always share one backing entry.
            set { Type = (int)value; }
        }
        /// <summary>Gets or sets the Type parameter</summary>
        public int? Type
        {
            get
            {
                int value;
                // Returns null when the stored entry is missing or is not readable as int.
                if (TryGetValue<int>("Type", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Type"] = value; }
        }
        /// <summary>Gets the definition of the Type parameter</summary>
        public IParameterDefinition Type_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Type"); }
        }
        /// <summary>Gets or sets the Position parameter</summary>
        public IModuleReference Position
        {
            get
            {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("Position", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Position"] = value; }
        }
        /// <summary>Gets the definition of the Position parameter</summary>
        public IParameterDefinition Position_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Position"); }
        }
        /// <summary>Gets or sets the PositionIndex parameter</summary>
        public int? PositionIndex
        {
            get
            {
                int value;
                // Null means PositionIndex was never set, which differs from an explicit 0.
                if (TryGetValue<int>("PositionIndex", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["PositionIndex"] = value; }
        }
        /// <summary>Gets the definition of the PositionIndex parameter</summary>
        public IParameterDefinition PositionIndex_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("PositionIndex"); }
        }
    }
}
