/*
 * Presents the values a DynamicModule holds for a GST gripper liquid tool as typed, read-only
 * properties, and registers the class with the driver model through the DriverModelObject
 * attribute. Each value property calls the base TryGetValue with a fixed key equal to its own
 * name, returns the typed result when the lookup succeeds, and returns null otherwise. Four
 * int-valued properties (NeedleGuideType, SyringeStatus, BodyType, Status) have an _Enum companion
 * that converts the stored number into one of the nested enums by parsing its text. The class
 * defines no setters and no fields of its own, so each read goes back to the base lookup.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    /// <summary>
    /// The description key given here is the same string TypeName returns, and Metadata reads this
    /// attribute back by reflection, so changing one without the other leaves them out of step.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolLiquidGSTGrpD8_65Description")]
    public class ToolLiquidGSTGrpD8_65 : DynamicModule, IToolGSTGripper
    {
        /// <summary>
        /// Internal, so code outside this assembly cannot construct the module directly.
        /// </summary>
        internal ToolLiquidGSTGrpD8_65() { }

        /// <summary>
        /// Declared with new to hide the base class's static TypeName, so the string returned
        /// depends on the type named at the call site: ToolLiquidGSTGrpD8_65.TypeName gives this
        /// value, DynamicModule.TypeName does not.
        /// </summary>
        public static new string TypeName => "ToolLiquidGSTGrpD8_65Description";

        /// <summary>
        /// Looks the attribute up by reflection on every access; inherit is false, so only the
        /// attribute declared on this class counts, not any on base classes.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] depends on the attribute above being present; without it the
                // returned array is empty and this line throws IndexOutOfRangeException.
                return typeof(ToolLiquidGSTGrpD8_65).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Every value property below follows this shape: look up the key that equals the property
        /// name, return the typed value when TryGetValue reports success, otherwise return null.
        /// </summary>
        public Quantity Volume
        {
            get
            {
                // The key is matched as written, so a misspelt key still compiles but makes the
                // getter return null.
                if (this.TryGetValue("Volume", out Quantity value))
                {
                    return value;
                }

                // Null is returned whenever the lookup reports failure, so callers must handle
                // null for every property in this class.
                return null;
            }
        }

        public Quantity Length
        {
            get
            {
                if (this.TryGetValue("Length", out Quantity value))
                {
                    return value;
                }

                return null;
            }
        }

        public string Type
        {
            get
            {
                if (this.TryGetValue("Type", out string value))
                {
                    return value;
                }

                return null;
            }
        }

        public string Location
        {
            get
            {
                if (this.TryGetValue("Location", out string value))
                {
                    return value;
                }

                return null;
            }
        }

        public Quantity NeedleLength
        {
            get
            {
                if (this.TryGetValue("NeedleLength", out Quantity value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// The vector is handed back as the base supplies it; no conversion or validation is
        /// applied here.
        /// </summary>
        public EuclideanVector CalibrationLeftHead
        {
            get
            {
                if (this.TryGetValue("CalibrationLeftHead", out EuclideanVector value))
                {
                    return value;
                }

                return null;
            }
        }

        public EuclideanVector CalibrationRightHead
        {
            get
            {
                if (this.TryGetValue("CalibrationRightHead", out EuclideanVector value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// For value types the out int is wrapped in int?, so a missing entry yields null rather
        /// than 0, and callers can tell absent from zero with HasValue.
        /// </summary>
        public int? ReferencePointIdLeftHead
        {
            get
            {
                if (this.TryGetValue("ReferencePointIdLeftHead", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public int? ReferencePointIdRightHead
        {
            get
            {
                if (this.TryGetValue("ReferencePointIdRightHead", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public string DisplayLocation
        {
            get
            {
                if (this.TryGetValue("DisplayLocation", out string value))
                {
                    return value;
                }

                return null;
            }
        }

        public Quantity MountingPlateThickness
        {
            get
            {
                if (this.TryGetValue("MountingPlateThickness", out Quantity value))
                {
                    return value;
                }

                return null;
            }
        }

        public int? ToolMapId
        {
            get
            {
                if (this.TryGetValue("ToolMapId", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public int? CouplingCount
        {
            get
            {
                if (this.TryGetValue("CouplingCount", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public string ReservedParkSlot
        {
            get
            {
                if (this.TryGetValue("ReservedParkSlot", out string value))
                {
                    return value;
                }

                return null;
            }
        }

        public string Gauge
        {
            get
            {
                if (this.TryGetValue("Gauge", out string value))
                {
                    return value;
                }

                return null;
            }
        }

        public string PointStyle
        {
            get
            {
                if (this.TryGetValue("PointStyle", out string value))
                {
                    return value;
                }

                return null;
            }
        }

        public Quantity ScaleLength
        {
            get
            {
                if (this.TryGetValue("ScaleLength", out Quantity value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Converts NeedleGuideType through its decimal text: a stored 1001 becomes "1001", which
        /// Enum.Parse maps to Gripper6mm. A number with no matching member, such as 50, still
        /// parses and yields (NeedleGuideTypeOptions)50 without error. When NeedleGuideType is null
        /// the text is neither a number nor a member name, so Enum.Parse throws ArgumentException;
        /// check the int? property before reading this one.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum => (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), this.NeedleGuideType.ToString());

        public int? NeedleGuideType
        {
            get
            {
                if (this.TryGetValue("NeedleGuideType", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public string ProductNumber
        {
            get
            {
                if (this.TryGetValue("ProductNumber", out string value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Same conversion as NeedleGuideType_Enum: a stored 2 gives Defective and 1 gives Suspect,
        /// while a null SyringeStatus makes Enum.Parse throw.
        /// </summary>
        public SyringeStatusOptions SyringeStatus_Enum => (SyringeStatusOptions)Enum.Parse(typeof(SyringeStatusOptions), this.SyringeStatus.ToString());

        public int? SyringeStatus
        {
            get
            {
                if (this.TryGetValue("SyringeStatus", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public string PlungerTip
        {
            get
            {
                if (this.TryGetValue("PlungerTip", out string value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// A stored 10 gives GstLiqXchngNdl; a number above 17 parses into an unnamed
        /// BodyTypeOptions value instead of failing.
        /// </summary>
        public BodyTypeOptions BodyType_Enum => (BodyTypeOptions)Enum.Parse(typeof(BodyTypeOptions), this.BodyType.ToString());

        public int? BodyType
        {
            get
            {
                if (this.TryGetValue("BodyType", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Each stroke counter below is read from its own key; none of them is computed from
        /// another here, so RemainingStrokes and StrokesAboveMaximum are just what is stored.
        /// </summary>
        public int? StrokesCount
        {
            get
            {
                if (this.TryGetValue("StrokesCount", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public int? MaximumStrokesCount
        {
            get
            {
                if (this.TryGetValue("MaximumStrokesCount", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public int? RemainingStrokes
        {
            get
            {
                if (this.TryGetValue("RemainingStrokes", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public int? StrokesAboveMaximum
        {
            get
            {
                if (this.TryGetValue("StrokesAboveMaximum", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// ExpiryDuration, DaysTillExpiry and ExpiredDays are plain stored integers; this class
        /// does no date arithmetic against the current time.
        /// </summary>
        public int? ExpiryDuration
        {
            get
            {
                if (this.TryGetValue("ExpiryDuration", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public int? DaysTillExpiry
        {
            get
            {
                if (this.TryGetValue("DaysTillExpiry", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public int? ExpiredDays
        {
            get
            {
                if (this.TryGetValue("ExpiredDays", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Kept as a string; no date parsing happens here, and null means the lookup failed.
        /// </summary>
        public string FirstUsageDate
        {
            get
            {
                if (this.TryGetValue("FirstUsageDate", out string value))
                {
                    return value;
                }

                return null;
            }
        }

        public string UserDescription1
        {
            get
            {
                if (this.TryGetValue("UserDescription1", out string value))
                {
                    return value;
                }

                return null;
            }
        }

        public string UserDescription2
        {
            get
            {
                if (this.TryGetValue("UserDescription2", out string value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// bool? gives three states: true, false, and null when the key is not found.
        /// </summary>
        public bool? IsNeedleExchangeable
        {
            get
            {
                if (this.TryGetValue("IsNeedleExchangeable", out bool value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Quantity values come back as stored, with no unit conversion or range check in this
        /// getter.
        /// </summary>
        public Quantity WearLevel
        {
            get
            {
                if (this.TryGetValue("WearLevel", out Quantity value))
                {
                    return value;
                }

                return null;
            }
        }

        public Quantity ReleaseBurstForce
        {
            get
            {
                if (this.TryGetValue("ReleaseBurstForce", out Quantity value))
                {
                    return value;
                }

                return null;
            }
        }

        public Quantity ReleaseBurstDuration
        {
            get
            {
                if (this.TryGetValue("ReleaseBurstDuration", out Quantity value))
                {
                    return value;
                }

                return null;
            }
        }

        public Quantity ReleaseForce
        {
            get
            {
                if (this.TryGetValue("ReleaseForce", out Quantity value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// A stored 2 gives Grip, 1 gives Release and 0 gives Unknown; a null Status throws from
        /// Enum.Parse like the other _Enum properties.
        /// </summary>
        public StatusOptions Status_Enum => (StatusOptions)Enum.Parse(typeof(StatusOptions), this.Status.ToString());

        public int? Status
        {
            get
            {
                if (this.TryGetValue("Status", out int value))
                {
                    return value;
                }

                return null;
            }
        }

        public bool? SupportsPlungerCalibration
        {
            get
            {
                if (this.TryGetValue("SupportsPlungerCalibration", out bool value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// The value is typed as IModuleReference; this getter returns it without following or
        /// resolving it.
        /// </summary>
        public IModuleReference SyringeType
        {
            get
            {
                if (this.TryGetValue("SyringeType", out IModuleReference value))
                {
                    return value;
                }

                return null;
            }
        }

        public Quantity InstrumentLength
        {
            get
            {
                if (this.TryGetValue("InstrumentLength", out Quantity value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Status_Enum maps stored numbers onto these members, so their values must keep matching
        /// the numbers stored under Status.
        /// </summary>
        public enum StatusOptions
        {
            Unknown = 0,
            Release = 1,
            Grip = 2,
        }

        /// <summary>
        /// Values run from 0 to 17 with no gaps; BodyType_Enum matches stored numbers to these, so
        /// renumbering a member changes how existing data is read.
        /// </summary>
        public enum BodyTypeOptions
        {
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
            /// BT_13 to BT_17 are matched by number exactly like the named members above.
            /// </summary>
            BT_13 = 13,
            BT_14 = 14,
            BT_15 = 15,
            BT_16 = 16,
            BT_17 = 17,
        }

        /// <summary>
        /// Declaration order does not follow the values: Magn10or20mL is 1, Magn2mL is 2, Magn40mL
        /// is 14, and the gripper entries sit at 1001 and 1002. Parsing goes by number, so
        /// reordering members has no effect, but each number must match what is stored under
        /// NeedleGuideType.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            NotSpecified = 0,
            Magn2mL = 2,
            Magn10or20mL = 1,
            FoilCutter = 3,
            Gripper6mm = 1001,
            Gripper9mm = 1002,
            Magn40mL = 14,
        }

        /// <summary>
        /// Only 0, 1 and 2 have names; any other stored number parses to an unnamed
        /// SyringeStatusOptions value.
        /// </summary>
        public enum SyringeStatusOptions
        {
            Ok = 0,
            Suspect = 1,
            Defective = 2,
        }
    }
}
