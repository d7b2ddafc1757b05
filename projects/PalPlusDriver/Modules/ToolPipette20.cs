using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace
    Telbezo.Palplus.Integration.Driver.Modules
{

    /// <summary>
    /// Read-only view of the ToolPipette20 module values. Each property looks its key up in the
    /// DynamicModule store on every read and keeps no copy, and a missing key reads as null. The
    /// type name in this attribute must stay identical to the string returned by TypeName.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "ToolPipette20Description")]
    public class ToolPipette20 :
        DynamicModule, 
        IToolPipette
    {

        #region enums

        /// <summary>
        /// Needle guide options to use for facade tip.
        /// </summary>
        public enum NeedleGuideTypeFacadeOptions
        {
            /// <summary>
            /// Members are matched by number to the integer stored under NeedleGuideTypeFacade, so
            /// renumbering a member changes which stored value it stands for. Magn2mL and
            /// Magn10or20mL carry the same numbers as in NeedleGuideTypeOptions.
            /// </summary>
            NotSpecified = 0,
            Magn2mL = 1004,
            Magn10or20mL = 1005,
        }

        /// <summary>
        /// Needle guide options to use for the tip.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            NotSpecified = 0,
            /// <summary>
            /// This is the same number used by TipAdapterTypeOptions.Pipette20uL. ToolPipette200
            /// uses 8 for its pipette member instead.
            /// </summary>
            Pipette20uL = 7,
            Magn2mL = 1004,
            Magn10or20mL = 1005,
        }

        /// <summary>
        /// Tip adapter options.
        /// </summary>
        public enum TipAdapterTypeOptions
        {
            /// <summary>
            /// This is the only named member. Any other stored number, such as 8, still parses
            /// without error but gives an unnamed TipAdapterTypeOptions value.
            /// </summary>
            Pipette20uL = 7,	
        }

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the ToolPipette20 class.
        /// </summary>
        internal ToolPipette20()
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the type name of this type. This corresponds to the name of this 
        /// type's driver model metadata attribute's type name which is also 
        /// sometimes incorrectly called its object name. 
        /// </summary>
        public static new String TypeName
        {
            get 
            {
                // This literal repeats the attribute's type name, so change both together. Being
                // static and marked new, it hides the base member rather than overriding it.
                return "ToolPipette20Description";
            }
        }

        /// <summary>
        /// Gets the driver model metadata for the corresponding driver model object type.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get 
            {
                // Only attributes declared on this class are seen, because inherit is false.
                // Indexing [0] throws IndexOutOfRangeException if the attribute is removed.
                return typeof(ToolPipette20).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Represents the Volume property of the tool.
        /// (Length)
        /// </summary>
        /// <returns>Volume of the tool</returns>
        public Entities.Quantity Volume
        {
            get 
            {
                Entities.Quantity value;
                // The store key is this string literal, not the property name, so a misspelt key
                // reads as a missing value rather than failing.
                if (base.TryGetValue<Entities.Quantity>("Volume", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the Length property of the tool.
        /// (Length)
        /// </summary>
        /// <returns>Length of the tool</returns>
        public Entities.Quantity Length
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("Length", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the Type property of the tool.
        /// (string)
        /// </summary>
        /// <returns>Type of the tool</returns>
        public string Type
        {
            get 
            {
                string value;
                if (base.TryGetValue<string>("Type", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the Location of the tool as stored in the Reference Database.
        /// (LocationSpecification)
        /// </summary>
        public string Location
        {
            get 
            {
                string value;
                if (base.TryGetValue<string>("Location", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the Tool specific Calibration for left head of Gripper.
        /// </summary>
        public Entities.EuclideanVector CalibrationLeftHead
        {
            get 
            {
                Entities.EuclideanVector value;
                if (base.TryGetValue<Entities.EuclideanVector>("CalibrationLeftHead", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the Tool specific Calibration for right head of Gripper.
        /// </summary>
        public Entities.EuclideanVector CalibrationRightHead
        {
            get 
            {
                Entities.EuclideanVector value;
                if (base.TryGetValue<Entities.EuclideanVector>("CalibrationRightHead", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the ReferencePointIdLeftHead property of the tool.
        /// ID for left head of gripper tool, which refers to a specific position in 
        /// the Reference Database, into which the tool is mounted at module initialization.
        /// </summary>
        public int? ReferencePointIdLeftHead
        {
            get 
            {
                int value;
                // The nullable return keeps a missing ID apart from a stored ID of 0.
                if (base.TryGetValue<int>("ReferencePointIdLeftHead", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the ReferencePointIdRightHead property of the tool.
        /// ID for right head of gripper tool, which refers to a specific position in 
        /// the Reference Database, into which the tool is mounted at module initialization.
        /// </summary>
        public int? ReferencePointIdRightHead
        {
            get 
            {
                int value;
                if (base.TryGetValue<int>("ReferencePointIdRightHead", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the DisplayLocation of the tool as stored in the Reference Database.
        /// (LocationSpecification)
        /// </summary>
        public string DisplayLocation
        {
            get 
            {
                string value;
                if (base.TryGetValue<string>("DisplayLocation", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the thickness of the tool mounting plate in the Reference Database.
        /// (LocationSpecification)
        /// </summary>
        public Entities.Quantity MountingPlateThickness
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("MountingPlateThickness", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the ToolMapId property of the tool.
        /// </summary>
        public int? ToolMapId
        {
            get 
            {
                int value;
                if (base.TryGetValue<int>("ToolMapId", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the CouplingCount property of the tool.
        /// Number of liquid detectors connected to this tool.
        /// </summary>
        public int? CouplingCount
        {
            get 
            {
                int value;
                // Null means no count is stored, which is not the same as zero detectors.
                if (base.TryGetValue<int>("CouplingCount", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Represents the ID of the tool park slot, the tool will be automatically returned to after executed on action ReturnTool.
        /// </summary>
        public string ReservedParkSlot
        {
            get 
            {
                string value;
                if (base.TryGetValue<string>("ReservedParkSlot", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Tool Instrument Length.
        /// </summary>
        public Entities.Quantity InstrumentLength
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("InstrumentLength", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Tip Adapter Length.
        /// </summary>
        public Entities.Quantity TipAdapterLength
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("TipAdapterLength", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Tip Scale Length including Tip Adapter.
        /// </summary>
        public Entities.Quantity ScaleLength
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("ScaleLength", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Backlash Compensation Volume Specification for pipette.
        /// </summary>
        public Entities.Quantity BacklashCompensationVolume
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("BacklashCompensationVolume", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Pipette zero position in mm to use for calibration.
        /// </summary>
        public Entities.Quantity PlungerZeroPosition
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("PlungerZeroPosition", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Object handler pull back distance for tip ejection.
        /// </summary>
        public Entities.Quantity ObjectHandlerPullback
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("ObjectHandlerPullback", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Need guide options to use for the tip.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get 
            {
                // The stored int is parsed from its decimal text. For example, a stored 1004
                // becomes "1004" and then Magn2mL. A number with no member, such as 9, comes back
                // as an unnamed value without error. When the key is missing, 0 is parsed,
                // which is NotSpecified.
                return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.GetValueOrDefault().ToString());
            }
        }

        /// <summary>
        /// Need guide options to use for the tip.
        /// </summary>
        public int? NeedleGuideType
        {
            get 
            {
                int value;
                if (base.TryGetValue<int>("NeedleGuideType", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Need guide options to use for the facade tip.
        /// </summary>
        public NeedleGuideTypeFacadeOptions NeedleGuideTypeFacade_Enum
        {
            get 
            {
                // This uses the same conversion against the facade enum. A stored 7 has no member
                // here and comes back as an unnamed value, while a missing key gives
                // NotSpecified.
                return (NeedleGuideTypeFacadeOptions)Enum.Parse(typeof(NeedleGuideTypeFacadeOptions), NeedleGuideTypeFacade.GetValueOrDefault().ToString());
            }
        }

        /// <summary>
        /// Need guide options to use for the facade tip.
        /// </summary>
        public int? NeedleGuideTypeFacade
        {
            get 
            {
                int value;
                if (base.TryGetValue<int>("NeedleGuideTypeFacade", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Tip adapter options.
        /// </summary>
        public TipAdapterTypeOptions TipAdapterType_Enum
        {
            get 
            {
                // This uses the same conversion. Since the enum has one member, only a stored 7
                // maps to a name, and a missing key throws ArgumentException.
                return (TipAdapterTypeOptions)Enum.Parse(typeof(TipAdapterTypeOptions), TipAdapterType.ToString());
            }
        }

        /// <summary>
        /// Tip adapter options.
        /// </summary>
        public int? TipAdapterType
        {
            get 
            {
                int value;
                if (base.TryGetValue<int>("TipAdapterType", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Flag to indicate if plunger calibration is supported by the instrument.
        /// </summary>
        public bool? SupportsPlungerCalibration
        {
            get 
            {
                bool value;
                // Null means the flag is absent from the store, which is not the same as false.
                if (base.TryGetValue<bool>("SupportsPlungerCalibration", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Flag to indicate if safe approach will be used for pipetting.
        /// </summary>
        public bool? UseSafeApproach
        {
            get 
            {
                bool value;
                // Null means the flag is not stored. A caller that reads null as false merges it
                // with an explicit false.
                if (base.TryGetValue<bool>("UseSafeApproach", out value))
                    return value;
                else
                    return null;
            }
        }
        #endregion
    
    }
}
