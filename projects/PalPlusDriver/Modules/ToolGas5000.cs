/*
 * Presents the settings of a driver module registered as "ToolGas5000Description" as typed,
 * read-only properties. Each property asks the inherited DynamicModule store for one named value
 * through TryGetValue and returns null when that lookup fails. The class keeps no state of its
 * own, so every read goes back to the base store. Three integer codes also have _Enum companions
 * that turn the stored number into one of the nested option enums. The static TypeName and
 * Metadata members link the class to the DriverModelObject attribute placed on it.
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
    /// ToolGas5000Description
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolGas5000Description")]
    public class ToolGas5000 : DynamicModule, IClipHolder, IToolGas {
        #region Constructor

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create the module
        /// directly.
        /// </summary>
        internal ToolGas5000() {
        }

        #endregion

        #region DynamicModule static members

        #region TypeName

        /// <summary>
        /// Gets type name of ToolGas5000 class
        /// </summary>
        public static string TypeName {
            // Returns the same literal that is passed to the DriverModelObject attribute on the
            // class. The two must stay identical for the type name and the registered name to
            // agree.
            get { return "ToolGas5000Description"; }
        }

        #endregion

        #region Metadata

        /// <summary>
        /// Returns the metadata for the ToolGas5000 class
        /// </summary>
        private static DriverModelObjectAttribute Metadata {
            // Reflects over the class's own attributes, ignoring inherited ones, and takes the
            // first DriverModelObjectAttribute found. Index 0 depends on that attribute staying on
            // the class, and the `as` cast returns null instead of throwing if the element is of
            // another type.
            get { return typeof(ToolGas5000).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Every value-returning property below uses the same lookup pattern: call TryGetValue with
        /// the property's own name as the key, and return null if the call reports failure.
        /// Quantity results are reference values, so a missing key gives null.
        /// </summary>
        public Quantity Volume {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("Volume", out value)) {
                    return value;
                }
                return null;
            }
        }

        public Quantity Length {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("Length", out value)) {
                    return value;
                }
                return null;
            }
        }

        public string Type {
            get {
                string value;
                if (TryGetValue<string>("Type", out value)) {
                    return value;
                }
                return null;
            }
        }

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
        /// Returns a reference to another module, not the module itself. Resolving the target is
        /// left to whoever holds the IModuleReference.
        /// </summary>
        public IModuleReference SyringeHeaterReference {
            get {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("SyringeHeaterReference", out value)) {
                    return value;
                }
                return null;
            }
        }

        public Quantity NeedleLength {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("NeedleLength", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// The left-head and right-head calibrations are stored under separate keys, as are their
        /// reference point ids below. A value can be present for one head and missing for the
        /// other.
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
        /// The store is read as a plain int and then widened to int?. Null therefore means the key
        /// lookup failed, not that zero was stored; a stored 0 comes back as 0.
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
        /// Returns the tool map number exactly as stored. No mapping is applied here.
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

        public string ReservedParkSlot {
            get {
                string value;
                if (TryGetValue<string>("ReservedParkSlot", out value)) {
                    return value;
                }
                return null;
            }
        }

        public string Gauge {
            get {
                string value;
                if (TryGetValue<string>("Gauge", out value)) {
                    return value;
                }
                return null;
            }
        }

        public string PointStyle {
            get {
                string value;
                if (TryGetValue<string>("PointStyle", out value)) {
                    return value;
                }
                return null;
            }
        }

        public Quantity ScaleLength {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("ScaleLength", out value)) {
                    return value;
                }
                return null;
            }
        }

        public NeedleGuideTypeOptions NeedleGuideType_Enum {
            // Expects NeedleGuideType to hold a value. Its string form is passed to Enum.Parse, so
            // a stored 3 becomes "3" and parses to FoilCutter. A number with no named member, such
            // as 7, still parses and yields an unnamed enum value.
            get { return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()); }
        }

        /// <summary>
        /// This is the raw code behind NeedleGuideType_Enum. Reading it never throws, because a
        /// missing value comes back as null.
        /// </summary>
        public int? NeedleGuideType {
            get {
                int value;
                if (TryGetValue<int>("NeedleGuideType", out value)) {
                    return value;
                }
                return null;
            }
        }

        public string ProductNumber {
            get {
                string value;
                if (TryGetValue<string>("ProductNumber", out value)) {
                    return value;
                }
                return null;
            }
        }

        public SyringeStatusOptions SyringeStatus_Enum {
            // Works the same way as NeedleGuideType_Enum but over SyringeStatus. For example, a
            // stored 2 gives Defective and a stored 0 gives Ok.
            get { return (SyringeStatusOptions)Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString()); }
        }

        public int? SyringeStatus {
            get {
                int value;
                if (TryGetValue<int>("SyringeStatus", out value)) {
                    return value;
                }
                return null;
            }
        }

        public string PlungerTip {
            get {
                string value;
                if (TryGetValue<string>("PlungerTip", out value)) {
                    return value;
                }
                return null;
            }
        }

        public BodyTypeOptions BodyType_Enum {
            // Works the same way as the other _Enum properties, parsing BodyType's string form.
            // For example, a stored 4 gives HsXchngNdl.
            get { return (BodyTypeOptions)Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString()); }
        }

        public int? BodyType {
            get {
                int value;
                if (TryGetValue<int>("BodyType", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// The stroke counters below are each read from their own key. RemainingStrokes and
        /// StrokesAboveMaximum are not calculated here from StrokesCount and MaximumStrokesCount,
        /// so they can disagree with those two if the store does.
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
        /// The expiry figures are likewise returned as stored, each under its own key. Nothing here
        /// derives DaysTillExpiry or ExpiredDays from ExpiryDuration or FirstUsageDate.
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
        /// The date is returned as the stored string without parsing. Any conversion to a date type
        /// is left to the caller.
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
        /// Returns null when the flag is absent, so callers must tell missing apart from false. A
        /// bool read is widened to bool? only on success.
        /// </summary>
        public bool? IsNeedleExchangeable {
            get {
                bool value;
                if (TryGetValue<bool>("IsNeedleExchangeable", out value)) {
                    return value;
                }
                return null;
            }
        }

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
        /// Returns null when the flag is absent, in the same way as IsNeedleExchangeable. A stored
        /// false comes back as false, not null.
        /// </summary>
        public bool? EmptySyringeOnReset {
            get {
                bool value;
                if (TryGetValue<bool>("EmptySyringeOnReset", out value)) {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Although named as a type, this is a module reference in the same way as
        /// SyringeHeaterReference, not a string or a code.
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

        #endregion

        #region Options

        /// <summary>
        /// BodyType_Enum uses these members, which run 0 through 17 with no gaps. Every stored code
        /// in that range therefore maps to a named member; NotSpecified is 0.
        /// </summary>
        public enum BodyTypeOptions : int {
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
            BT_13 = 13,
            BT_14 = 14,
            BT_15 = 15,
            BT_16 = 16,
            BT_17 = 17,
        }

        /// <summary>
        /// NeedleGuideType_Enum uses these members, which skip from 4 to 10. Stored codes 5 through
        /// 9 therefore parse to unnamed values rather than failing.
        /// </summary>
        public enum NeedleGuideTypeOptions : int {
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3,
            NonMagn2mL = 4,
            Magn20mL_Cpl = 10,
            Magn40mL_Cpl = 11,
            MagnMw40mL = 12,
        }

        /// <summary>
        /// SyringeStatus_Enum uses these members. Ok is 0, so the default value of this enum is Ok,
        /// not an unset state.
        /// </summary>
        public enum SyringeStatusOptions : int {
            Ok = 0,
            Suspect = 1,
            Defective = 2,
        }

        #endregion
    }
}
