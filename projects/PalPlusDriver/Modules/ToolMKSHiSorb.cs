using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace
    Telbezo.Palplus.Integration.Driver.Modules
{

    /// <summary>
    /// Read-only view of the ToolMKSHiSorb module values. Each property looks its key up in the
    /// DynamicModule store on every read and keeps no copy, and a key that is not stored reads as
    /// null. The type name in this attribute must stay identical to the string returned by
    /// TypeName, because the two are written out separately and nothing here ties them together.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "ToolMKSHiSorbDescription")]
    public class ToolMKSHiSorb :
        DynamicModule, 
        IToolGenericGripper
    {

        #region constructors

        /// <summary>
        /// Initializes a new instance of the ToolMKSHiSorb class.
        /// </summary>
        internal ToolMKSHiSorb()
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
                // This literal repeats the attribute's type name, so change both together. Because
                // this member is static and marked new, it hides the base member instead of
                // overriding it, and code that names DynamicModule.TypeName still gets the base
                // value.
                return "ToolMKSHiSorbDescription";
            }
        }

        /// <summary>
        /// Gets the driver model metadata for the corresponding driver model object type.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get 
            {
                // With inherit set to false, this looks only at attributes declared on this class.
                // Indexing [0] throws IndexOutOfRangeException if the attribute is removed, so the
                // attribute above the class must stay. The reflection lookup runs again on every
                // access.
                return typeof(ToolMKSHiSorb).GetCustomAttributes(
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
                // The store key is this string literal, not the property name. Renaming the
                // property leaves the key unchanged, and a misspelt key reads as a missing value
                // rather than failing.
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
                // The nullable return keeps a missing ID apart from a stored ID of 0. The out
                // value is ignored when the lookup fails.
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
                // Null here means no count is stored, which is not the same as a stored count of
                // zero.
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
        /// Gripper tool adapter type.
        /// Read from the tool’s RFID tag.
        /// </summary>
        public IModuleReference AdapterType
        {
            get 
            {
                IModuleReference value;
                // Null when no adapter reference is stored.
                if (base.TryGetValue<IModuleReference>("AdapterType", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Denotes a teaching adapter (FlipFlop) is used instead of the default adapter.
        /// </summary>
        public bool? UseTeachingAdapter
        {
            get 
            {
                bool value;
                // Null means the flag is absent from the store. A caller that treats null as false
                // merges that case with an explicit false.
                if (base.TryGetValue<bool>("UseTeachingAdapter", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Denotes if the teaching adapter (FlipFlop) is mounted.
        /// </summary>
        public bool? TeachingAdapterMounted
        {
            get 
            {
                bool value;
                // This flag is read separately from UseTeachingAdapter, and nothing here requires
                // the two to agree.
                if (base.TryGetValue<bool>("TeachingAdapterMounted", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Gripper tool adapter length.
        /// </summary>
        public Entities.Quantity TeachingAdapterLength
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("TeachingAdapterLength", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Specifies the actuation speed of the gripper.
        /// </summary>
        public Entities.Quantity ActuationSpeed
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("ActuationSpeed", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Minimum grip force / electrical current for grip actions with direction inward.
        /// </summary>
        public Entities.Quantity MinGripCurrentInward
        {
            get 
            {
                Entities.Quantity value;
                // MinGripCurrentInward, MinGripCurrentOutward and MaxGripCurrent are three
                // separate keys, and each one may be absent on its own.
                if (base.TryGetValue<Entities.Quantity>("MinGripCurrentInward", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Minimum grip force / electrical current for grip actions with direction outward.
        /// </summary>
        public Entities.Quantity MinGripCurrentOutward
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("MinGripCurrentOutward", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Magnitude of the maximum grip force / electrical current.
        /// </summary>
        public Entities.Quantity MaxGripCurrent
        {
            get 
            {
                Entities.Quantity value;
                if (base.TryGetValue<Entities.Quantity>("MaxGripCurrent", out value))
                    return value;
                else
                    return null;
            }
        }
        /// <summary>
        /// Tool has magnet support.
        /// </summary>
        public bool? HasMagnet
        {
            get 
            {
                bool value;
                if (base.TryGetValue<bool>("HasMagnet", out value))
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
                if (base.TryGetValue<bool>("SupportsPlungerCalibration", out value))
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
        /// Flag if a Adapter Type has been initialized for the first time.
        /// </summary>
        public bool? AdapterTypeFirstTimeInitialized
        {
            get 
            {
                bool value;
                // Null means no value is stored for this flag, which is not the same as false.
                if (base.TryGetValue<bool>("AdapterTypeFirstTimeInitialized", out value))
                    return value;
                else
                    return null;
            }
        }
        #endregion
    
    }
}
