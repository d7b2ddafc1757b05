/*
 * Presents the stored properties of the ToolSPME module as typed, read-only properties. The
 * DynamicModule base holds the values. Every getter asks it through TryGetValue for the property
 * of its own name and turns a missing value into null, so nothing is cached, derived or written
 * here. NeedleGuideType_Enum and SpmeStatus_Enum convert raw integer codes into the nested option
 * enums by parsing their text. The attribute registers the class as a driver module for
 * ToolSPMEDescription, and the interfaces mark it as a fiber tool and a clip holder.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml.Schema;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;


namespace Telbezo.Palplus.Integration.Driver.Modules {
    /// <summary>
    /// ToolSPMEDescription
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolSPMEDescription")]
    public class ToolSPME : DynamicModule, IToolFiber, IClipHolder {
        #region Constructor

        /// <summary>
        /// Internal, so only the driver's own assembly can create instances.
        /// </summary>
        internal ToolSPME() {
        }

        #endregion

        #region DynamicModule static members

        #region TypeName

        /// <summary>
        /// Gets type name of ToolSPME class
        /// </summary>
        public static string TypeName {
            // Must match the name given in the DriverModelObject attribute on this class.
            get { return "ToolSPMEDescription"; }
        }

        #endregion

        #region Metadata

        /// <summary>
        /// Returns the metadata for the ToolSPME class
        /// </summary>
        private static DriverModelObjectAttribute Metadata {
            // Relies on the class carrying the DriverModelObject attribute; without it, indexing
            // the empty array throws.
            get { return typeof(ToolSPME).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Each property reads the stored property of the same name and yields null when it is
        /// absent. Value types are made nullable so that "absent" differs from 0 or false.
        /// </summary>
        public Quantity Volume {
            get {
                Quantity value;
                // When TryGetValue returns false, the out value is discarded and null is returned,
                // so a missing Volume needs no exception handling.
                if (TryGetValue<Quantity>("Volume", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Length, FiberLength, PhaseLength and InstrumentLength are separate stored values; none
        /// is derived from another in this class.
        /// </summary>
        public Quantity Length {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("Length", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Text properties such as Type return null when absent, so a null check tells a missing
        /// value apart from any stored text.
        /// </summary>
        public string Type {
            get {
                string value;
                if (TryGetValue<string>("Type", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Location and DisplayLocation are separate stored texts; neither is built from the other
        /// here.
        /// </summary>
        public string Location {
            get {
                string value;
                if (TryGetValue<string>("Location", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// PhaseLength is read independently of FiberLength and is not bounded by it here.
        /// </summary>
        public Quantity PhaseLength {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("PhaseLength", out value)) {
                    return value;
                }
                return null;
            }
        }

        public Quantity FiberLength {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("FiberLength", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// The offset is returned as stored; no reference position is added to it here.
        /// </summary>
        public Quantity StandbyPositionOffset {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("StandbyPositionOffset", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Each head has its own alignment; a missing right value is not filled in from the left
        /// one.
        /// </summary>
        public Quantity FiberAlignmentLeftHead {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("FiberAlignmentLeftHead", out value)) {
                    return value;
                }
                return null;
            }
        }

        public Quantity FiberAlignmentRightHead {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("FiberAlignmentRightHead", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// The direction is returned as a raw integer code, and no option list for it is declared
        /// here.
        /// </summary>
        public int? FiberExposureDirection {
            get {
                int value;
                if (TryGetValue<int>("FiberExposureDirection", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// A caller comparing NeedsFiberAlignment == true treats a missing value the same as false;
        /// compare with null first when the two must differ.
        /// </summary>
        public bool? NeedsFiberAlignment {
            get {
                bool value;
                if (TryGetValue<bool>("NeedsFiberAlignment", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// EuclideanVector is a reference type here, so the absent case is a plain null rather than
        /// a nullable wrapper.
        /// </summary>
        public EuclideanVector CalibrationLeftHead {
            get {
                EuclideanVector value;
                if (TryGetValue<EuclideanVector>("CalibrationLeftHead", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// The right-head calibration is read under its own name; if only the left one is stored,
        /// this returns null.
        /// </summary>
        public EuclideanVector CalibrationRightHead {
            get {
                EuclideanVector value;
                if (TryGetValue<EuclideanVector>("CalibrationRightHead", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Each head has its own reference point id, read separately, so one head may have an id
        /// while the other has none.
        /// </summary>
        public int? ReferencePointIdLeftHead {
            get {
                int value;
                if (TryGetValue<int>("ReferencePointIdLeftHead", out value)) {
                    return value;
                }
                return null;
            }
        }

        public int? ReferencePointIdRightHead {
            get {
                int value;
                if (TryGetValue<int>("ReferencePointIdRightHead", out value)) {
                    return value;
                }
                return null;
            }
        }

        public string DisplayLocation {
            get {
                string value;
                if (TryGetValue<string>("DisplayLocation", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// The thickness is returned as stored and is not subtracted from any length in this class.
        /// </summary>
        public Quantity MountingPlateThickness {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("MountingPlateThickness", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// ToolMapId and CouplingCount are returned as stored; nothing here increments the count or
        /// validates the id.
        /// </summary>
        public int? ToolMapId {
            get {
                int value;
                if (TryGetValue<int>("ToolMapId", out value)) {
                    return value;
                }
                return null;
            }
        }

        public int? CouplingCount {
            get {
                int value;
                if (TryGetValue<int>("CouplingCount", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Stored as text and not resolved to a module or slot object here.
        /// </summary>
        public string ReservedParkSlot {
            get {
                string value;
                if (TryGetValue<string>("ReservedParkSlot", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// This is a tool property, separate from the FiberPenetrationDepth parameter that the
        /// StartSpmeInject activity carries.
        /// </summary>
        public Quantity NeedlePenetrationDepth {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("NeedlePenetrationDepth", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Example: a stored NeedleGuideType of 3 becomes the text 3, which Enum.Parse turns into
        /// FoilCutter, and a stored 11 becomes Magn40mL_Cpl. Each read parses again and caches
        /// nothing.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum {
            // NeedleGuideType must be stored before this is read, since a null value becomes empty
            // text for Enum.Parse. Unlisted numbers such as 5 parse to unnamed values.
            get { return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()); }
        }

        /// <summary>
        /// This is the raw code behind NeedleGuideType_Enum and is the one to use when the value
        /// may be missing.
        /// </summary>
        public int? NeedleGuideType {
            get {
                int value;
                // A stored 0 comes back as 0, which NeedleGuideType_Enum maps to NotSpecified;
                // only a missing value gives null.
                if (TryGetValue<int>("NeedleGuideType", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// ProductNumber is text, so leading zeros or letters in it are kept.
        /// </summary>
        public string ProductNumber {
            get {
                string value;
                if (TryGetValue<string>("ProductNumber", out value)) {
                    return value;
                }
                return null;
            }
        }

        public bool? IsNeedleExchangeable {
            get {
                bool value;
                if (TryGetValue<bool>("IsNeedleExchangeable", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// For a missing status, Enum.Parse throws ArgumentException on the empty text, so a
        /// missing status is never reported as Ok.
        /// </summary>
        public SpmeStatusOptions SpmeStatus_Enum {
            // Same precondition for SpmeStatus: read it only when a status is stored.
            get { return (SpmeStatusOptions)Enum.Parse(typeof(SpmeStatusOptions), SpmeStatus.ToString()); }
        }

        /// <summary>
        /// Example: a stored 2 gives 2 here and Defective from SpmeStatus_Enum; a stored 1 gives
        /// Suspect.
        /// </summary>
        public int? SpmeStatus {
            get {
                int value;
                if (TryGetValue<int>("SpmeStatus", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// StrokesCount, MaximumStrokesCount, RemainingStrokes and StrokesAboveMaximum are each
        /// read on their own. With a maximum of 100 and a count of 40, this class neither computes
        /// a remaining 60 nor checks that the stored value is 60.
        /// </summary>
        public int? StrokesCount {
            get {
                int value;
                if (TryGetValue<int>("StrokesCount", out value)) {
                    return value;
                }
                return null;
            }
        }

        public int? MaximumStrokesCount {
            get {
                int value;
                if (TryGetValue<int>("MaximumStrokesCount", out value)) {
                    return value;
                }
                return null;
            }
        }

        public int? RemainingStrokes {
            get {
                int value;
                if (TryGetValue<int>("RemainingStrokes", out value)) {
                    return value;
                }
                return null;
            }
        }

        public int? StrokesAboveMaximum {
            get {
                int value;
                if (TryGetValue<int>("StrokesAboveMaximum", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// ExpiryDuration, DaysTillExpiry and ExpiredDays are stored integers; no date arithmetic
        /// is done here, and FirstUsageDate is not used to recompute them.
        /// </summary>
        public int? ExpiryDuration {
            get {
                int value;
                if (TryGetValue<int>("ExpiryDuration", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// A stored negative number is returned as is; no clamping to zero happens here.
        /// </summary>
        public int? DaysTillExpiry {
            get {
                int value;
                if (TryGetValue<int>("DaysTillExpiry", out value)) {
                    return value;
                }
                return null;
            }
        }

        public int? ExpiredDays {
            get {
                int value;
                if (TryGetValue<int>("ExpiredDays", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Kept as the stored text and not converted to a date.
        /// </summary>
        public string FirstUsageDate {
            get {
                string value;
                if (TryGetValue<string>("FirstUsageDate", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Gauge is text, not a number, so it is returned exactly as stored.
        /// </summary>
        public string Gauge {
            get {
                string value;
                if (TryGetValue<string>("Gauge", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// The three phase layers come in name and thickness pairs, and either member of a pair may
        /// be present without the other.
        /// </summary>
        public string InnerPhase {
            get {
                string value;
                if (TryGetValue<string>("InnerPhase", out value)) {
                    return value;
                }
                return null;
            }
        }

        public Quantity InnerPhaseThickness {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("InnerPhaseThickness", out value)) {
                    return value;
                }
                return null;
            }
        }

        public string MiddlePhase {
            get {
                string value;
                if (TryGetValue<string>("MiddlePhase", out value)) {
                    return value;
                }
                return null;
            }
        }

        public Quantity MiddlePhaseThickness {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("MiddlePhaseThickness", out value)) {
                    return value;
                }
                return null;
            }
        }

        public string OuterPhase {
            get {
                string value;
                if (TryGetValue<string>("OuterPhase", out value)) {
                    return value;
                }
                return null;
            }
        }

        public Quantity OuterPhaseThickness {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("OuterPhaseThickness", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// The minimum and maximum are read separately and are not checked against each other.
        /// </summary>
        public Quantity CondTempMin {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("CondTempMin", out value)) {
                    return value;
                }
                return null;
            }
        }

        public Quantity CondTempMax {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("CondTempMax", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// TempAboveMax is a stored flag; it is not derived from CondTempMax or any temperature
        /// here.
        /// </summary>
        public bool? TempAboveMax {
            get {
                bool value;
                if (TryGetValue<bool>("TempAboveMax", out value)) {
                    return value;
                }
                return null;
            }
        }

        public string UserDescription1 {
            get {
                string value;
                if (TryGetValue<string>("UserDescription1", out value)) {
                    return value;
                }
                return null;
            }
        }

        public string UserDescription2 {
            get {
                string value;
                if (TryGetValue<string>("UserDescription2", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Returned as a Quantity in whatever unit it was stored with; no conversion is applied.
        /// </summary>
        public Quantity WearLevel {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("WearLevel", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// This is read as its own stored value. It is not summed here from the inner, middle and
        /// outer thicknesses, so it may disagree with them.
        /// </summary>
        public Quantity TotalPhaseThickness {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("TotalPhaseThickness", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// A single string; it is not split into separate acronyms here.
        /// </summary>
        public string SurfaceAcronyms {
            get {
                string value;
                if (TryGetValue<string>("SurfaceAcronyms", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Unlike the text properties, SyringeType is a module reference; it is not resolved to a
        /// module object here.
        /// </summary>
        public IModuleReference SyringeType {
            get {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("SyringeType", out value)) {
                    return value;
                }
                return null;
            }
        }

        public Quantity InstrumentLength {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("InstrumentLength", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// NeedsFiberProtection and NeedsFiberAlignment are independent flags; neither getter reads
        /// the other.
        /// </summary>
        public bool? NeedsFiberProtection {
            get {
                bool value;
                if (TryGetValue<bool>("NeedsFiberProtection", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Read as stored; no relation to Volume or SyringeType is enforced here.
        /// </summary>
        public Quantity MaxPlungerStrokeLength {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("MaxPlungerStrokeLength", out value)) {
                    return value;
                }
                return null;
            }
        }

        #endregion

        #region Options

        /// <summary>
        /// These mirror the gas tool's guide codes but are a separate enum type, so values cannot
        /// be assigned between the two without a cast. Keep the numbering identical to the stored
        /// codes.
        /// </summary>
        public enum NeedleGuideTypeOptions : int {
            /// <summary>
            /// NotSpecified is a real stored code, so a tool with code 0 reads as NotSpecified,
            /// while a tool with no code makes NeedleGuideType_Enum throw.
            /// </summary>
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3,
            NonMagn2mL = 4,
            /// <summary>
            /// Codes 5 to 9 have no names, so the list jumps from 4 to 10; reordering the members
            /// changes no value because every number is written out.
            /// </summary>
            Magn20mL_Cpl = 10,
            Magn40mL_Cpl = 11,
            MagnMw40mL = 12,
        }

        /// <summary>
        /// The numbers match the stored SpmeStatus codes, and Ok is 0.
        /// </summary>
        public enum SpmeStatusOptions : int {
            /// <summary>
            /// Because Ok is 0, default(SpmeStatusOptions) and an unassigned field of this type
            /// read as Ok even though no status was stored.
            /// </summary>
            Ok = 0,
            Suspect = 1,
            Defective = 2,
        }

        #endregion
    }
}
