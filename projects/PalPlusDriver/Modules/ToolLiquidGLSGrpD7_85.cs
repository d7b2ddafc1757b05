using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The type-name string in this attribute must stay identical to TypeName below, since both
    /// name the same module description. Metadata reads element [0] of this attribute, so removing
    /// it breaks that lookup.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module, "ToolLiquidGLSGrpD7_85Description")]
    public class ToolLiquidGLSGrpD7_85 : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, Telbezo.Palplus.Integration.Driver.Modules.IToolGLSGripper
    {
        #region static elements
        /// <summary>
        /// The name of the module type; May be used to obtain other module object model information
        /// </summary>
        public static string TypeName { get { return "ToolLiquidGLSGrpD7_85Description"; } }

        /// <summary>
        /// The metadata for the module type to be used internally
        /// </summary>
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata { get { return (typeof(ToolLiquidGLSGrpD7_85).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;; } }

        /// <summary>
        /// Initializes a new instance of the ToolLiquidGLSGrpD7_85 class.
        /// </summary>
        internal ToolLiquidGLSGrpD7_85()
		{
		}
		#endregion static elements
        /// <summary>
        /// Default Value = Unknown
        /// Instrument's vessel Volume
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Volume", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Unknown
        /// External Instrument Length without Mounting Plate
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Length { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Length", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Type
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
        /// Returns null when no "CalibrationLeftHead" value is stored. Callers must tell a missing
        /// calibration apart from a zero vector.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationLeftHead { get { Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector>("CalibrationLeftHead", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Same as the left head, for the right holder. The two heads are read independently, so
        /// one can be set while the other is null.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationRightHead { get { Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector>("CalibrationRightHead", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Center of Needle of Syringe in LEFT Holder
        /// </summary>
        public int? ReferencePointIdLeftHead { get { int value; if (TryGetValue<int>("ReferencePointIdLeftHead", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Center of Needle of Syringe in Right Holder
        /// </summary>
        public int? ReferencePointIdRightHead { get { int value; if (TryGetValue<int>("ReferencePointIdRightHead", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Kept separate from Location. Returns null when the "DisplayLocation" key is absent, even
        /// if Location is set.
        /// </summary>
        public string DisplayLocation { get { string value; if (TryGetValue<string>("DisplayLocation", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Unknown
        /// Mounting Plate thickness between Instrument Gripper catches
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MountingPlateThickness { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MountingPlateThickness", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// ToolMapId fixed for SLIM System
        /// </summary>
        public int? ToolMapId { get { int value; if (TryGetValue<int>("ToolMapId", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Null means no stored count, not zero couplings.
        /// </summary>
        public int? CouplingCount { get { int value; if (TryGetValue<int>("CouplingCount", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Returned as the raw stored string, with no check that the slot exists.
        /// </summary>
        public string ReservedParkSlot { get { string value; if (TryGetValue<string>("ReservedParkSlot", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Gauge value
        /// </summary>
        public string Gauge { get { string value; if (TryGetValue<string>("Gauge", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Free-text value, returned unparsed, or null when absent.
        /// </summary>
        public string PointStyle { get { string value; if (TryGetValue<string>("PointStyle", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Unknown
        /// Length of scale Graduations
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScaleLength { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ScaleLength", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Values must match the integers stored under "NeedleGuideType". Enum.Parse maps by
        /// number, so an unlisted value such as 5 still casts without error.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            /// <remarks>
            /// AutoGenerated
            /// </remarks>
            NotSpecified = 0,
            /// <summary>
            /// 1003 differs from every value in the adapter's option list, so the two option sets
            /// cannot be swapped.
            /// </summary>
            Gripper = 1003,
        }
        /// <summary>
        /// Derived view of NeedleGuideType. Unlike that property, it cannot return null.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
                // If NeedleGuideType is null, ToString gives an empty string and Enum.Parse throws
                // ArgumentException. Check NeedleGuideType.HasValue before reading this.
                return (NeedleGuideTypeOptions)System.Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString());
            }
        }

        /// <summary>
        /// Default Value = NotSpecified
        /// 
        /// </summary>
        public int? NeedleGuideType { get { int value; if (TryGetValue<int>("NeedleGuideType", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Product number of instrument
        /// </summary>
        public string ProductNumber { get { string value; if (TryGetValue<string>("ProductNumber", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// The numbers must match the integers stored under "SyringeStatus". For example, a stored
        /// 2 reads as Defective.
        /// </summary>
        public enum SyringeStatusOptions
        {
            /// <remarks>
            /// AutoGenerated
            /// </remarks>
            Ok = 0,
            /// <remarks>
            /// AutoGenerated
            /// </remarks>
            Suspect = 1,
            /// <remarks>
            /// AutoGenerated
            /// </remarks>
            Defective = 2,
        }
        /// <summary>
        /// Non-nullable wrapper over SyringeStatus. A missing value does not fall back to Ok.
        /// </summary>
        public SyringeStatusOptions SyringeStatus_Enum
        {
            get
            {
                // A null SyringeStatus makes Enum.Parse throw on the empty string. A stored number
                // outside 0..2 parses without error to an unnamed value.
                return (SyringeStatusOptions)System.Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString());
            }
        }

        /// <summary>
        /// Default Value = Ok
        /// Gives the user information about a syringes quality
        /// </summary>
        public int? SyringeStatus { get { int value; if (TryGetValue<int>("SyringeStatus", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Plunger Tip material
        /// </summary>
        public string PlungerTip { get { string value; if (TryGetValue<string>("PlungerTip", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Members are matched to stored integers by value, so renumbering any of them changes how
        /// existing configuration reads.
        /// </summary>
        public enum BodyTypeOptions
        {
            /// <remarks>
            /// AutoGenerated
            /// </remarks>
            NotSpecified = 0,
            LiqFixNdl = 1,
            LiqXchngNdl = 2,
            HsFixNdl = 3,
            HsXchngNdl = 4,
            ItexXchngNdl = 5,
            LcMsXchngNdl = 6,
            SidePortFixNdl = 7,
            SidePortXChngNdl = 8,
            GstLiqFixNdl = 9,
            GstLiqXchngNdl = 10,
            SpdeXchngNdl = 11,
            LiqXchngNIP = 12,
            /// <summary>
            /// BT_13 to BT_17 keep their numbers so that stored values 13 to 17 still parse to a
            /// named member.
            /// </summary>
            BT_13 = 13,
            BT_14 = 14,
            BT_15 = 15,
            BT_16 = 16,
            BT_17 = 17,
        }
        /// <summary>
        /// Throws instead of returning null when BodyType is missing. Read BodyType first when
        /// absence is possible.
        /// </summary>
        public BodyTypeOptions BodyType_Enum
        {
            get
            {
                // Enum.Parse on the number's text: a stored 4 gives HsXchngNdl, and null gives "",
                // which throws.
                return (BodyTypeOptions)System.Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString());
            }
        }

        /// <summary>
        /// Default Value = NotSpecified
        /// 
        /// </summary>
        public int? BodyType { get { int value; if (TryGetValue<int>("BodyType", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// The volume dispensed during strokes with this syringe
        /// </summary>
        public int? StrokesCount { get { int value; if (TryGetValue<int>("StrokesCount", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Read independently of StrokesCount and RemainingStrokes. Nothing here computes or checks
        /// one from the others.
        /// </summary>
        public int? MaximumStrokesCount { get { int value; if (TryGetValue<int>("MaximumStrokesCount", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// The number of stokes that may be used with this syringe
        /// </summary>
        public int? RemainingStrokes { get { int value; if (TryGetValue<int>("RemainingStrokes", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// A stored value only, not derived from StrokesCount and MaximumStrokesCount in this
        /// class.
        /// </summary>
        public int? StrokesAboveMaximum { get { int value; if (TryGetValue<int>("StrokesAboveMaximum", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// The duration from the first usage of this syringe until it expires
        /// </summary>
        public int? ExpiryDuration { get { int value; if (TryGetValue<int>("ExpiryDuration", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// The days until syringe is expired; is "zero" for not used syringes
        /// </summary>
        public int? DaysTillExpiry { get { int value; if (TryGetValue<int>("DaysTillExpiry", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Specifies the days utill the syringe is expired; is "zero" for not used syringes
        /// </summary>
        public int? ExpiredDays { get { int value; if (TryGetValue<int>("ExpiredDays", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// The date of the first syringe usage
        /// </summary>
        public string FirstUsageDate { get { string value; if (TryGetValue<string>("FirstUsageDate", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Free user text, or null when unset.
        /// </summary>
        public string UserDescription1 { get { string value; if (TryGetValue<string>("UserDescription1", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Independent of UserDescription1. Either can be null on its own.
        /// </summary>
        public string UserDescription2 { get { string value; if (TryGetValue<string>("UserDescription2", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// A three-state value: null means not stored, which is distinct from false.
        /// </summary>
        public bool? IsNeedleExchangeable { get { bool value; if (TryGetValue<bool>("IsNeedleExchangeable", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Specifies the wear in the syringe barrel due to use.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity WearLevel { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("WearLevel", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Undefined
        /// Identifies the syringe type to the system (must be as device reference)
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference SyringeType { get { Telbezo.Palplus.Integration.Driver.IModuleReference value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("SyringeType", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Unknown
        /// External Instrument Length including Mounting Plate
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity InstrumentLength { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("InstrumentLength", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Display Name = ControlSignal
        /// Digital Output Signal which drives the Gripper
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference ControlSignal { get { Telbezo.Palplus.Integration.Driver.IModuleReference value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("ControlSignal", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Stored status integers map by number, for example 2 to Grip. 0 is Unknown, the
        /// configured default.
        /// </summary>
        public enum StatusOptions
        {
            /// <remarks>
            /// AutoGenerated
            /// </remarks>
            Unknown = 0,
            Release = 1,
            Grip = 2,
        }
        /// <summary>
        /// Status_Enum throws when Status is null instead of yielding Unknown. Only the stored
        /// value 0 gives Unknown.
        /// </summary>
        public StatusOptions Status_Enum
        {
            get
            {
                // The empty string from a null Status is rejected by Enum.Parse. Undefined numbers
                // pass through as unnamed values.
                return (StatusOptions)System.Enum.Parse(typeof(StatusOptions), Status.ToString());
            }
        }

        /// <summary>
        /// Default Value = Unknown
        /// Status of the Gripper
        /// </summary>
        public int? Status { get { int value; if (TryGetValue<int>("Status", out value)) { return value; } else { return null; } } }
    }
}
