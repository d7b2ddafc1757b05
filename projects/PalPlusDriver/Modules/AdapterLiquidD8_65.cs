using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The attribute's type name must stay equal to TypeName, since Metadata finds this attribute
    /// by reflection and indexes [0].
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module, "AdapterLiquidD8_65Description")]
    public class AdapterLiquidD8_65 : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, Telbezo.Palplus.Integration.Driver.Modules.IToolLiquid
    {
        #region static elements
        /// <summary>
        /// The name of the module type; May be used to obtain other module object model information
        /// </summary>
        public static string TypeName { get { return "AdapterLiquidD8_65Description"; } }

        /// <summary>
        /// The metadata for the module type to be used internally
        /// </summary>
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata { get { return (typeof(AdapterLiquidD8_65).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;; } }

        /// <summary>
        /// Initializes a new instance of the AdapterLiquidD8_65 class.
        /// </summary>
        internal AdapterLiquidD8_65()
		{
		}
		#endregion static elements
        /// <summary>
        /// Default Value = Unknown
        /// Instrument's vessel Volume
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Volume", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = 0
        /// TCP pos offset in lenght of adapter.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Length { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Length", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Adapter Type
        /// </summary>
        public string Type { get { string value; if (TryGetValue<string>("Type", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Location
        /// </summary>
        public string Location { get { string value; if (TryGetValue<string>("Location", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Unknown
        /// External Needle Length
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleLength { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("NeedleLength", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Separate key from Location, and null when absent.
        /// </summary>
        public string DisplayLocation { get { string value; if (TryGetValue<string>("DisplayLocation", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Unknown
        /// Mounting Plate thickness between Instrument Gripper catches
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MountingPlateThickness { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MountingPlateThickness", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Gauge value
        /// </summary>
        public string Gauge { get { string value; if (TryGetValue<string>("Gauge", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Raw string, or null when not stored.
        /// </summary>
        public string PointStyle { get { string value; if (TryGetValue<string>("PointStyle", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Unknown
        /// Length of scale Graduations
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScaleLength { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ScaleLength", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Undefined
        /// 
        /// </summary>
        public int? NeedleGuideType { get { int value; if (TryGetValue<int>("NeedleGuideType", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// This set differs from the gripper tool's options, which use Gripper = 1003. A stored
        /// 1003 would parse here only as an unnamed value.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            /// <remarks>
            /// AutoGenerated
            /// </remarks>
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3,
            NonMagn2mL = 4,
            /// <summary>
            /// The numbering jumps from 4 to 10. Stored values 5 to 9 parse without error but have
            /// no name.
            /// </summary>
            Magn20mL_Cpl = 10,
            Magn40mL_Cpl = 11,
            MagnMw40mL = 12,
        }
        /// <summary>
        /// Cannot be null. It throws when NeedleGuideType, whose default is Undefined, has no
        /// stored value.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
                // A null NeedleGuideType gives "" and Enum.Parse throws ArgumentException. A
                // stored 11, for example, gives Magn40mL_Cpl.
                return (NeedleGuideTypeOptions)System.Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString());
            }
        }

        /// <summary>
        /// 
        /// Identifies the syringe type to the system
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference SyringeType { get { Telbezo.Palplus.Integration.Driver.IModuleReference value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("SyringeType", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Unknown
        /// External Instrument Length including Mounting Plate
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity InstrumentLength { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("InstrumentLength", out value)) { return value; } else { return null; } } }
    }
}
