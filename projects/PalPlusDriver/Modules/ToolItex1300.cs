/*
 * Presents the Itex1300 tool module as typed, read-only getters over values that the DynamicModule
 * base keeps under string keys; it is registered as a Module model object and exposed through
 * IToolItex. Plain getters call TryGetValue with their key and type and return null when the
 * lookup fails. Four integer codes, NeedleGuideType, SyringeStatus, BodyType and FanState, each
 * also have an _Enum getter that turns the nullable integer into a nested enum by formatting it as
 * text and parsing it back with Enum.Parse. The _Enum getters therefore depend on their integer
 * getter and on the numeric values assigned in the enums.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// TypeName repeats this registration name as its own literal, so the two must be kept equal.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolItex1300Description")]
    public class ToolItex1300 : DynamicModule, IToolItex
    {
        /// <summary>
        /// Internal constructor: only this assembly creates instances, and the class holds no
        /// fields, reading every value through TryGetValue.
        /// </summary>
        internal ToolItex1300()
        {

        }
        public static string TypeName { get { return "ToolItex1300Description"; } }

        /// <summary>
        /// Finds the attribute above on this type only, ignoring inherited ones; [0] depends on
        /// that attribute being declared.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ToolItex1300).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        public Quantity Volume { get { Quantity item; if (this.TryGetValue<Quantity>("Volume", out item)) { return item; } return null; } }
        public Quantity Length { get { Quantity item; if (this.TryGetValue<Quantity>("Length", out item)) { return item; } return null; } }
        public string Type { get { string item; if (this.TryGetValue<string>("Type", out item)) { return item; } return null; } }
        public string Location { get { string item; if (this.TryGetValue<string>("Location", out item)) { return item; } return null; } }

        public Quantity NeedleLength { get { Quantity item; if (this.TryGetValue<Quantity>("NeedleLength", out item)) { return item; } return null; } }
        public EuclideanVector CalibrationLeftHead { get { EuclideanVector item; if (this.TryGetValue<EuclideanVector>("CalibrationLeftHead", out item)) { return item; } return null; } }
        public EuclideanVector CalibrationRightHead { get { EuclideanVector item; if (this.TryGetValue<EuclideanVector>("CalibrationRightHead", out item)) { return item; } return null; } }
        public Int32? ReferencePointIdLeftHead { get { Int32 item; if (this.TryGetValue<Int32>("ReferencePointIdLeftHead", out item)) { return item; } return null; } }
        public Int32? ReferencePointIdRightHead { get { Int32 item; if (this.TryGetValue<Int32>("ReferencePointIdRightHead", out item)) { return item; } return null; } }
        public string DisplayLocation { get { string item; if (this.TryGetValue<string>("DisplayLocation", out item)) { return item; } return null; } }
        public Quantity MountingPlateThickness { get { Quantity item; if (this.TryGetValue<Quantity>("MountingPlateThickness", out item)) { return item; } return null; } }
        public Int32? ToolMapId { get { Int32 item; if (this.TryGetValue<Int32>("ToolMapId", out item)) { return item; } return null; } }
        public Int32? CouplingCount { get { Int32 item; if (this.TryGetValue<Int32>("CouplingCount", out item)) { return item; } return null; } }
        public string ReservedParkSlot { get { string item; if (this.TryGetValue<string>("ReservedParkSlot", out item)) { return item; } return null; } }
        public string Gauge { get { string item; if (this.TryGetValue<string>("Gauge", out item)) { return item; } return null; } }
        public string PointStyle { get { string item; if (this.TryGetValue<string>("PointStyle", out item)) { return item; } return null; } }
        public Quantity ScaleLength { get { Quantity item; if (this.TryGetValue<Quantity>("ScaleLength", out item)) { return item; } return null; } }
        /// <summary>
        /// Converts NeedleGuideType through its text form: 11 becomes "11", which Enum.Parse maps
        /// to Magn40mL_Cpl. A number with no named member, such as 7, still parses and gives an
        /// unnamed enum value. The integer must be present: for null, ToString returns no digits to
        /// parse and Enum.Parse throws ArgumentException.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum { get { return  (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()); } }
        /// <summary>
        /// Nullable integer code that NeedleGuideType_Enum parses; read this getter when the entry
        /// may be absent.
        /// </summary>
        public int? NeedleGuideType { get { int item; if (this.TryGetValue<int>("NeedleGuideType", out item)) { return item; } return null; } }
		/// <summary>
		/// Members after NonMagn2mL take the explicit values 10 to 12, so codes 5 to 9 have no
		/// name; Enum.Parse matches the numbers, not the order.
		/// </summary>
		public enum NeedleGuideTypeOptions {
			 NotSpecified,
			 Magn10or20mL,
			 Magn2mL,
			 FoilCutter,
			 NonMagn2mL,
			 Magn20mL_Cpl = 10,
			 Magn40mL_Cpl = 11,
			 MagnMw40mL = 12,
		}
        public string ProductNumber { get { string item; if (this.TryGetValue<string>("ProductNumber", out item)) { return item; } return null; } }
        /// <summary>
        /// Same text round trip: a SyringeStatus of 0, 1 or 2 gives Ok, Suspect or Defective, and a
        /// missing value makes Enum.Parse throw.
        /// </summary>
        public SyringeStatusOptions SyringeStatus_Enum { get { return  (SyringeStatusOptions)Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString()); } }
        public int? SyringeStatus { get { int item; if (this.TryGetValue<int>("SyringeStatus", out item)) { return item; } return null; } }
		public enum SyringeStatusOptions {
			 Ok,
			 Suspect,
			 Defective,
		}
        public string PlungerTip { get { string item; if (this.TryGetValue<string>("PlungerTip", out item)) { return item; } return null; } }
        /// <summary>
        /// BodyType values map by position because this enum has no explicit numbers: 5 parses to
        /// ItexXchngNdl, and 13 through 17 parse to BT_13 through BT_17.
        /// </summary>
        public BodyTypeOptions BodyType_Enum { get { return  (BodyTypeOptions)Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString()); } }
        public int? BodyType { get { int item; if (this.TryGetValue<int>("BodyType", out item)) { return item; } return null; } }
		/// <summary>
		/// Inserting or reordering members here shifts every later number and changes how stored
		/// BodyType codes are read.
		/// </summary>
		public enum BodyTypeOptions {
			 NotSpecified,
			 LiqFixNdl,
			 LiqXchngNdl,
			 HsFixNdl,
			 HsXchngNdl,
			 ItexXchngNdl,
			 LcMsXchngNdl,
			 SidePortFixNdl,
			 SidePortXChngNdl,
			 GstLiqFixNdl,
			 GstLiqXchngNdl,
			 SpdeXchngNdl,
			 LiqXchngNIP,
			 BT_13,
			 BT_14,
			 BT_15,
			 BT_16,
			 BT_17,
		}
        /// <summary>
        /// Stroke, expiry and day counts are stored as separate entries; each getter reads its own
        /// key, and none is computed from the others here.
        /// </summary>
        public int? StrokesCount { get { int item; if (this.TryGetValue<int>("StrokesCount", out item)) { return item; } return null; } }
        public int? MaximumStrokesCount { get { int item; if (this.TryGetValue<int>("MaximumStrokesCount", out item)) { return item; } return null; } }
        public int? RemainingStrokes { get { int item; if (this.TryGetValue<int>("RemainingStrokes", out item)) { return item; } return null; } }
        public int? StrokesAboveMaximum { get { int item; if (this.TryGetValue<int>("StrokesAboveMaximum", out item)) { return item; } return null; } }
        public int? ExpiryDuration { get { int item; if (this.TryGetValue<int>("ExpiryDuration", out item)) { return item; } return null; } }
        public int? DaysTillExpiry { get { int item; if (this.TryGetValue<int>("DaysTillExpiry", out item)) { return item; } return null; } }
        public int? ExpiredDays { get { int item; if (this.TryGetValue<int>("ExpiredDays", out item)) { return item; } return null; } }
        public string FirstUsageDate { get { string item; if (this.TryGetValue<string>("FirstUsageDate", out item)) { return item; } return null; } }
        public string UserDescription1 { get { string item; if (this.TryGetValue<string>("UserDescription1", out item)) { return item; } return null; } }
        public string UserDescription2 { get { string item; if (this.TryGetValue<string>("UserDescription2", out item)) { return item; } return null; } }
        public Boolean? IsNeedleExchangeable { get { bool item; if (this.TryGetValue<bool>("IsNeedleExchangeable", out item)) { return item; } return null; } }
        public Quantity WearLevel { get { Quantity item; if (this.TryGetValue<Quantity>("WearLevel", out item)) { return item; } return null; } }
        /// <summary>
        /// FanState 0, 1 and 2 parse to Off, HalfSpeed and FullSpeed; like the other _Enum getters,
        /// this one throws when FanState is null.
        /// </summary>
        public FanStateOptions FanState_Enum { get { return  (FanStateOptions)Enum.Parse(typeof(FanStateOptions), FanState.ToString()); } }
        public int? FanState { get { int item; if (this.TryGetValue<int>("FanState", out item)) { return item; } return null; } }
		public enum FanStateOptions {
			 Off,
			 HalfSpeed,
			 FullSpeed,
		}
        /// <summary>
        /// Boolean? getters here, as elsewhere, return false for a stored false and null only when
        /// the lookup fails.
        /// </summary>
        public Boolean? EmptySyringeOnReset { get { bool item; if (this.TryGetValue<bool>("EmptySyringeOnReset", out item)) { return item; } return null; } }
        public IModuleReference SyringeType { get { IModuleReference item; if (this.TryGetValue<IModuleReference>("SyringeType", out item)) { return item; } return null; } }
        public Quantity InstrumentLength { get { Quantity item; if (this.TryGetValue<Quantity>("InstrumentLength", out item)) { return item; } return null; } }
    }
}
