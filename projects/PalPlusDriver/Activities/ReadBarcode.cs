using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>A definition wrapper class for the ReadBarcode DriverModelType</summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "ReadBarcode")]
    public class ReadBarcode : Activity
    {
        /// <summary>Constructor for creating active objects</summary>
        /// <param name="directExecutionSession">Direct execution session experienced by the host object</param>
        public ReadBarcode(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        /// <summary>Constructor for internal use (directly wrapping a data object)</summary>
        internal ReadBarcode(PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }
        /// <summary>Constructor for creating passive object for serialization purposes</summary>
        public ReadBarcode()
        {
        }
        /// <summary>Gets the object type name</summary>
        public static string TypeName
        {
            // Kept equal to the name in the class attribute.
            get { return @"ReadBarcode"; }
        }
        private static DriverModelObjectAttribute MetadataInternal
        {
            get
            {
                // Inherit false: a subclass without its own attribute gets an empty array here.
                var attrs = typeof(ReadBarcode).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return attrs[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>Gets or sets the Target parameter</summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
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
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Target"); }
        }
        /// <summary>Gets or sets the Index parameter</summary>
        public int? Index
        {
            get
            {
                int value;
                // Null means Index is unset, which differs from index 0.
                if (TryGetValue<int>("Index", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Index"] = value; }
        }
        /// <summary>Gets the definition of the Index parameter</summary>
        public IParameterDefinition Index_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Index"); }
        }

        /// <summary>Enumeration of options for the Home parameter</summary>
        public enum HomeOptions
        {
            /// <summary>
            /// Values are not consecutive and there is no 0, so a stored 0 or 2 parses to an
            /// unnamed HomeOptions value rather than failing.
            /// </summary>
            Unchanged = 3,
            Source = 1,
        }

        /// <summary>Convenience property for getting the Home item enumeration value</summary>
        public ReadBarcode.HomeOptions Home_Enum
        {
            // Throws when Home is unset, because the empty string from null does not parse.
            get { return (ReadBarcode.HomeOptions)global::System.Enum.Parse(typeof(ReadBarcode.HomeOptions), Home.ToString()); }
            set { Home = (int)value; }
        }
        /// <summary>Gets or sets the Home parameter</summary>
        public int? Home
        {
            get
            {
                int value;
                if (TryGetValue<int>("Home", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Home"] = value; }
        }
        /// <summary>Gets the definition of the Home parameter</summary>
        public IParameterDefinition Home_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Home"); }
        }
        /// <summary>Gets or sets the ExpectedBarcode parameter</summary>
        public string ExpectedBarcode
        {
            get
            {
                string value;
                // A missing key gives null, while a stored empty string comes back as "".
                if (TryGetValue<string>("ExpectedBarcode", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["ExpectedBarcode"] = value; }
        }
        /// <summary>Gets the definition of the ExpectedBarcode parameter</summary>
        public IParameterDefinition ExpectedBarcode_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("ExpectedBarcode"); }
        }
        /// <summary>Gets or sets the MotionFactor parameter</summary>
        public Quantity MotionFactor
        {
            get
            {
                Quantity value;
                // Null means MotionFactor is unset.
                if (TryGetValue<Quantity>("MotionFactor", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["MotionFactor"] = value; }
        }
        /// <summary>Gets the definition of the MotionFactor parameter</summary>
        public IParameterDefinition MotionFactor_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("MotionFactor"); }
        }

        /// <summary>Enumeration of options for the MotionOption parameter</summary>
        public enum MotionOptionOptions
        {
            /// <summary>
            /// These look like powers of two, but each is read as a single stored value; a combined
            /// value such as 3 parses to an unnamed number instead of throwing.
            /// </summary>
            Vel = 1,
            Acc = 2,
            VelAcc = 4,
        }

        /// <summary>Convenience property for getting the MotionOption item enumeration value</summary>
        public ReadBarcode.MotionOptionOptions MotionOption_Enum
        {
            // Throws when MotionOption is unset, as with the other _Enum getters.
            get { return (ReadBarcode.MotionOptionOptions)global::System.Enum.Parse(typeof(ReadBarcode.MotionOptionOptions), MotionOption.ToString()); }
            set { MotionOption = (int)value; }
        }
        /// <summary>Gets or sets the MotionOption parameter</summary>
        public int? MotionOption
        {
            get
            {
                int value;
                if (TryGetValue<int>("MotionOption", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["MotionOption"] = value; }
        }
        /// <summary>Gets the definition of the MotionOption parameter</summary>
        public IParameterDefinition MotionOption_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("MotionOption"); }
        }
        /// <summary>Gets or sets the VerticalClearance parameter</summary>
        public Quantity VerticalClearance
        {
            get
            {
                Quantity value;
                // Null means VerticalClearance was not set, which differs from a zero clearance.
                if (TryGetValue<Quantity>("VerticalClearance", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["VerticalClearance"] = value; }
        }
        /// <summary>Gets the definition of the VerticalClearance parameter</summary>
        public IParameterDefinition VerticalClearance_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("VerticalClearance"); }
        }
    }
}
