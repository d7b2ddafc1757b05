/*
 * Exposes a tool module's settings and status as read-only typed properties over a key-value store
 * that DynamicModule holds, with each getter looking up the key that equals its own name. A getter
 * returns the stored value when TryGetValue succeeds and null otherwise, so a missing key never
 * throws. Value-type readings use nullable types, which keeps "not present" apart from 0 or false.
 * Three integer codes also get enum views that turn the raw number into a named member through
 * Enum.Parse. No getter writes, checks or caches a value, so two reads can differ if the store
 * changes between them.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
  
    /// <summary>
    /// The type string given here is the same one that TypeName returns, so a change to one has to
    /// be made to the other as well.
    /// </summary>
    [ DriverModelObject( DriverModelObjectType.Module, "ToolGenericDescription" )]
    public class ToolGeneric
        : DynamicModule, IToolDilutor
	{
        /// <summary>
        /// Being internal, the constructor keeps construction inside the assembly, and the class
        /// has no fields of its own to set up.
        /// </summary>
        internal ToolGeneric()
        {
        }

        /// <summary>
        /// Gives callers the type string as a static member, so they can match it without reading
        /// the attribute through reflection.
        /// </summary>
        public static string TypeName { get { return "ToolGenericDescription"; } }
        /// <summary>
        /// Reads the attribute on this class through reflection on each access and takes element
        /// zero. The attribute is declared on the class itself and inheritance is not searched, so
        /// the array holds it.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(ToolGeneric).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        #region Properties
		/// <summary>
		/// Every getter in this region follows this pattern: call TryGetValue with the key and the
		/// expected type, return the out value on success, and otherwise return null. The key
		/// strings are typed by hand and match the property names, so renaming a property does not
		/// rename its key.
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity capacity;
				if( this.TryGetValue<Quantity>("Volume", out capacity) == true )
					return capacity;
				return null;
			}
		}

		public Quantity Length
		{
			get
			{
				Quantity length;
				if( this.TryGetValue<Quantity>("Length", out length) == true )
					return length;
				return null;
			}
		}

		/// <summary>
		/// Reads the "Type" key as a string, and the local's name has no effect on the lookup.
		/// </summary>
		public string  Type
		{
			get
			{
				string locationType;
				if( this.TryGetValue<string>("Type", out locationType) == true )
					return locationType;
				return null;
			}
		}

		public string Location
		{
			get
			{
				string location;
				if( this.TryGetValue<string>("Location", out location) == true )
					return location;
				return null;
			}
		}

		public Quantity TransferTubeVolume
		{
			get
			{
				Quantity transferTubeVolume;
				if( this.TryGetValue<Quantity>("TransferTubeVolume", out transferTubeVolume) == true )
					return transferTubeVolume;
				return null;
			}
		}

		public Quantity NeedleLength
		{
			get
			{
				Quantity needleLength;
				if( this.TryGetValue<Quantity>("NeedleLength", out needleLength) == true )
					return needleLength;
				return null;
			}
		}

		/// <summary>
		/// The left and right head calibrations are stored under separate keys and are read
		/// separately, so either can be present without the other.
		/// </summary>
		public EuclideanVector CalibrationLeftHead
		{
			get
			{
				EuclideanVector calibPos;
				if( this.TryGetValue<EuclideanVector>("CalibrationLeftHead", out calibPos) == true )
					return calibPos;
				return null;
			}
		}

		public EuclideanVector CalibrationRightHead
		{
			get
			{
				EuclideanVector calibPos;
				if( this.TryGetValue<EuclideanVector>("CalibrationRightHead", out calibPos) == true )
					return calibPos;
				return null;
			}
		}

		/// <summary>
		/// The lookup uses the non-nullable int and then widens it to int? on return. A stored 0
		/// therefore comes back as 0, and only a missing or unreadable key gives null.
		/// </summary>
		public int? ReferencePointIdLeftHead
		{
			get
			{
				int refPos;
				if( this.TryGetValue<int>("ReferencePointIdLeftHead", out refPos) == true )
					return refPos;
				return null;
			}
		}

		public int? ReferencePointIdRightHead
		{
			get
			{
				int refPos;
				if( this.TryGetValue<int>("ReferencePointIdRightHead", out refPos) == true )
					return refPos;
				return null;
			}
		}
	
		public string DisplayLocation
		{
			get
			{
				string displayLocation;
				if( this.TryGetValue<string>("DisplayLocation", out displayLocation) == true )
					return displayLocation;
				return null;
			}
		}

		public Quantity MountingPlateThickness
		{
			get
			{
				Quantity mountingPlateThickness;
				if( this.TryGetValue<Quantity>("MountingPlateThickness", out mountingPlateThickness) == true )
					return mountingPlateThickness;
				return null;
			}
		}

		public int? ToolMapId
		{
			get
			{
				int toolMapId;
				if( this.TryGetValue<int>("ToolMapId", out toolMapId) == true )
					return toolMapId;
				return null;
			}
		}

		public int? CouplingCount
		{
			get
			{
				int couplingCount;
				if( this.TryGetValue<int>("CouplingCount", out couplingCount) == true )
					return couplingCount;
				return null;
			}
		}


		public string ReservedParkSlot
		{
			get
			{
				string reservedParkSlot;
				if( this.TryGetValue<string>("ReservedParkSlot", out reservedParkSlot) == true )
					return reservedParkSlot;
				return null;
			}
		}

		public string Gauge
		{
			get
			{
				string gauge;
				if( this.TryGetValue<string>("Gauge", out gauge) == true )
					return gauge;
				return null;
			}
		}

		public string PointStyle
		{
			get
			{
				string pointStyle;
				if( this.TryGetValue<string>("PointStyle", out pointStyle) == true )
					return pointStyle;
				return null;
			}
		}

		public Quantity ScaleLength
		{
			get
			{
				Quantity scaleLength;
				if( this.TryGetValue<Quantity>("ScaleLength", out scaleLength) == true )
					return scaleLength;
				return null;
			}
		}
		/// <summary>
		/// Members are matched by their number, not by the order they are declared in. A stored 3
		/// maps to FoilCutter even though it is listed third, so the numbers must stay as they are,
		/// while the order can change freely.
		/// </summary>
		public enum NeedleGuideTypeOptions
		{
			NotSpecified = 0,
			Generic = 5,
			FoilCutter = 3,
			Magn2mL = 2,
			Magn10or20mL = 1,
			NonMagn2mL = 4,
		}
		/// <summary>
		/// Turns the raw integer into text and parses it, so a stored 2 becomes "2" and then
		/// Magn2mL. Enum.Parse also accepts a number that no member defines, giving an unnamed
		/// value such as 9 rather than an error. The property depends on NeedleGuideType being
		/// present, because when it is absent there is nothing for Enum.Parse to read and it
		/// throws.
		/// </summary>
		public NeedleGuideTypeOptions NeedleGuideType_Enum
		{ 
			get { return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString());} 
		}

		/// <summary>
		/// Gives the raw code behind NeedleGuideType_Enum and stays safe to read when the key is
		/// missing.
		/// </summary>
		public int? NeedleGuideType
		{
			get
			{
				int needleGuideType;
				if( this.TryGetValue<int>("NeedleGuideType", out needleGuideType) == true )
					return needleGuideType;
				return null;
			}
		}

		public string ProductNumber
		{
			get
			{
				string productNumber;
				if( this.TryGetValue<string>("ProductNumber", out productNumber) == true )
					return productNumber;
				return null;
			}
		}
		/// <summary>
		/// SyringeStatus_Enum maps the stored codes 0, 1 and 2 to these members, and it passes any
		/// other number through without a name.
		/// </summary>
		public enum SyringeStatusOptions
		{
			Ok = 0,
			Suspect = 1,
			Defective = 2,
		}
		/// <summary>
		/// Works the same way as NeedleGuideType_Enum: a stored 1 becomes "1" and then Suspect, and
		/// when SyringeStatus is missing the parse throws instead of returning null.
		/// </summary>
		public SyringeStatusOptions SyringeStatus_Enum
		{ 
			get { return (SyringeStatusOptions)Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString());} 
		}

		public int? SyringeStatus
		{
			get
			{
				int syringeStatus;
				if( this.TryGetValue<int>("SyringeStatus", out syringeStatus) == true )
					return syringeStatus;
				return null;
			}
		}

		public string PlungerTip
		{
			get
			{
				string plungerTip;
				if( this.TryGetValue<string>("PlungerTip", out plungerTip) == true )
					return plungerTip;
				return null;
			}
		}
		/// <summary>
		/// The numbers run from 0 to 17 with no gaps, so each stored code in that range has a
		/// member, including the ones that only carry a BT_ number.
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
			BT_13 = 13,
			BT_14 = 14,
			BT_15 = 15,
			BT_16 = 16,
			BT_17 = 17,
		}
		/// <summary>
		/// A stored 11 is turned into "11" and parsed to SpdeXchngNdl. It throws in the same way as
		/// the other enum views when BodyType is missing.
		/// </summary>
		public BodyTypeOptions BodyType_Enum
		{ 
			get { return (BodyTypeOptions)Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString());} 
		}

		public int? BodyType
		{
			get
			{
				int bodyType;
				if( this.TryGetValue<int>("BodyType", out bodyType) == true )
					return bodyType;
				return null;
			}
		}

		/// <summary>
		/// StrokesCount, MaximumStrokesCount, RemainingStrokes and StrokesAboveMaximum are four
		/// separate keys. Nothing here works one out from another, so the values are only as
		/// consistent as the store that holds them.
		/// </summary>
		public int? StrokesCount
		{
			get
			{
				int strokesCount;
				if( this.TryGetValue<int>("StrokesCount", out strokesCount) == true )
					return strokesCount;
				return null;
			}
		}

		public int? MaximumStrokesCount
		{
			get
			{
				int maximumStrokesCount;
				if( this.TryGetValue<int>("MaximumStrokesCount", out maximumStrokesCount) == true )
					return maximumStrokesCount;
				return null;
			}
		}

		public int? RemainingStrokes
		{
			get
			{
				int remainingStrokes;
				if( this.TryGetValue<int>("RemainingStrokes", out remainingStrokes) == true )
					return remainingStrokes;
				return null;
			}
		}

		public int? StrokesAboveMaximum
		{
			get
			{
				int strokesAboveMaximum;
				if( this.TryGetValue<int>("StrokesAboveMaximum", out strokesAboveMaximum) == true )
					return strokesAboveMaximum;
				return null;
			}
		}

		public int? ExpiryDuration
		{
			get
			{
				int expiryDuration;
				if( this.TryGetValue<int>("ExpiryDuration", out expiryDuration) == true )
					return expiryDuration;
				return null;
			}
		}

		public int? DaysTillExpiry
		{
			get
			{
				int daysTillExpiry;
				if( this.TryGetValue<int>("DaysTillExpiry", out daysTillExpiry) == true )
					return daysTillExpiry;
				return null;
			}
		}

		public int? ExpiredDays
		{
			get
			{
				int expiredDays;
				if( this.TryGetValue<int>("ExpiredDays", out expiredDays) == true )
					return expiredDays;
				return null;
			}
		}

		/// <summary>
		/// The date is given back as the stored string and is not parsed, so its format is whatever
		/// the store holds.
		/// </summary>
		public string FirstUsageDate
		{
			get
			{
				string firstUsageDate;
				if( this.TryGetValue<string>("FirstUsageDate", out firstUsageDate) == true )
					return firstUsageDate;
				return null;
			}
		}

		public string UserDescription1
		{
			get
			{
				string userDescription1;
				if( this.TryGetValue<string>("UserDescription1", out userDescription1) == true )
					return userDescription1;
				return null;
			}
		}

		public string UserDescription2
		{
			get
			{
				string userDescription2;
				if( this.TryGetValue<string>("UserDescription2", out userDescription2) == true )
					return userDescription2;
				return null;
			}
		}

		/// <summary>
		/// A bool? tells an explicit false apart from a key that is not there, and callers that
		/// want a default have to supply it themselves.
		/// </summary>
		public bool? IsNeedleExchangeable
		{
			get
			{
				bool isNeedleExchangeable;
				if( this.TryGetValue<bool>("IsNeedleExchangeable", out isNeedleExchangeable) == true )
					return isNeedleExchangeable;
				return null;
			}
		}
		public Quantity WearLevel
		{
			get
			{
				Quantity wearLevel;
				if( this.TryGetValue<Quantity>("WearLevel", out wearLevel) == true )
					return wearLevel;
				return null;
			}
		}

		/// <summary>
		/// Gives back a reference object instead of a module instance, and resolving it is left to
		/// the caller.
		/// </summary>
		public IModuleReference GenericToolType
		{
			get
			{
				IModuleReference genericToolType;
				if( this.TryGetValue<IModuleReference>("GenericToolType", out genericToolType) == true )
					return genericToolType;
				return null;
			}
		}

		public IModuleReference SyringeType
		{
			get
			{
				IModuleReference syringeType;
				if( this.TryGetValue<IModuleReference>("SyringeType", out syringeType) == true )
					return syringeType;
				return null;
			}
		}

		public Quantity InstrumentLength
		{
			get
			{
				Quantity instrumentLength;
				if( this.TryGetValue<Quantity>("InstrumentLength", out instrumentLength) == true )
					return instrumentLength;
				return null;
			}
		}

		public Quantity DriveVParkPosition
		{
			get
			{
				Quantity driveVParkPosition;
				if( this.TryGetValue<Quantity>("DriveVParkPosition", out driveVParkPosition) == true )
					return driveVParkPosition;
				return null;
			}
		}

		public Quantity DriveVIdlePosition
		{
			get
			{
				Quantity driveVIdlePosition;
				if( this.TryGetValue<Quantity>("DriveVIdlePosition", out driveVIdlePosition) == true )
					return driveVIdlePosition;
				return null;
			}
		}

		public Quantity DriveWParkPosition
		{
			get
			{
				Quantity driveWParkPosition;
				if( this.TryGetValue<Quantity>("DriveWParkPosition", out driveWParkPosition) == true )
					return driveWParkPosition;
				return null;
			}
		}

		public Quantity DriveVHomingCurrent
		{
			get
			{
				Quantity driveVHomingCurrent;
				if( this.TryGetValue<Quantity>("DriveVHomingCurrent", out driveVHomingCurrent) == true )
					return driveVHomingCurrent;
				return null;
			}
		}

		public Quantity DriveWHomingCurrent
		{
			get
			{
				Quantity driveWHomingCurrent;
				if( this.TryGetValue<Quantity>("DriveWHomingCurrent", out driveWHomingCurrent) == true )
					return driveWHomingCurrent;
				return null;
			}
		}

		public bool? DriveWHomingDirection
		{
			get
			{
				bool driveWHomingDirection;
				if( this.TryGetValue<bool>("DriveWHomingDirection", out driveWHomingDirection) == true )
					return driveWHomingDirection;
				return null;
			}
		}

		public bool? PlungerPresent
		{
			get
			{
				bool plungerPresent;
				if( this.TryGetValue<bool>("PlungerPresent", out plungerPresent) == true )
					return plungerPresent;
				return null;
			}
		}

		public bool? SupportsPlungerCalibration
		{
			get
			{
				bool supportsPlungerCalibration;
				if( this.TryGetValue<bool>("SupportsPlungerCalibration", out supportsPlungerCalibration) == true )
					return supportsPlungerCalibration;
				return null;
			}
		}

		public IModuleReference Dilutor
		{
			get
			{
				IModuleReference dilutor;
				if( this.TryGetValue<IModuleReference>("Dilutor", out dilutor) == true )
					return dilutor;
				return null;
			}
		}

		/// <summary>
		/// The lower and upper X-axis bounds are read separately, and nothing checks that lower is
		/// at most upper.
		/// </summary>
		public Quantity XAxisLowerBoundary
		{
			get
			{
				Quantity xAxisLowerBoundary;
				if( this.TryGetValue<Quantity>("XAxisLowerBoundary", out xAxisLowerBoundary) == true )
					return xAxisLowerBoundary;
				return null;
			}
		}

		public Quantity XAxisUpperBoundary
		{
			get
			{
				Quantity xAxisUpperBoundary;
				if( this.TryGetValue<Quantity>("XAxisUpperBoundary", out xAxisUpperBoundary) == true )
					return xAxisUpperBoundary;
				return null;
			}
		}

		/// <summary>
		/// Follows the same reference-returning lookup as GenericToolType, SyringeType and Dilutor,
		/// and returns null when no needle type is stored.
		/// </summary>
		public IModuleReference NeedleType
		{
			get
			{
				IModuleReference needleType;
				if( this.TryGetValue<IModuleReference>("NeedleType", out needleType) == true )
					return needleType;
				return null;
			}
		}
		#endregion
    }
}
