// ---------------------------------------------------------------------------------------------------------------------
#pragma warning disable 0169, 0219, 1591, 0465
// ---------------------------------------------------------------------------------------------------------------------

using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;
using System.Xml.Linq;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	#region 'ToolLc' class

	/// <summary>Class for tool LC in driver object model</summary>
	/// <seealso cref="IToolLc" />
	[DriverModelObject(DriverModelObjectType.Module, "ToolLcDescription")]
		
		public class ToolLc : DynamicModule , IToolLc 
		{
		#region constructors/destructor

		/// <summary>
		/// Internal so that only code in this assembly creates instances; consumers reach the tool
		/// through the driver object model and IToolLc.
		/// </summary>
		internal ToolLc() : base()
			{
			}
		#endregion

		#region methods

		/// <summary>
		/// Type name of this driver model module.
		/// </summary>
		/// <value>The type name</value>
		public static string TypeName
		{
			// Must stay identical to the name passed to the DriverModelObject attribute on this
			// class, since both identify the same stored description type.
			get { return "ToolLcDescription"; }
		}

		/// <summary>
		/// Metadata of this type of object.
		/// </summary>
		/// <value>The metadata.</value>
		private static DriverModelObjectAttribute Metadata
		{
			// Indexes element 0 without a length check, so the DriverModelObject attribute must
			// stay on this class; without it this getter throws IndexOutOfRangeException.
			get { return typeof(ToolLc).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		
		/// <summary>
		/// Size of the syringe.
		/// </summary>
		/// <value>Volume as <see cref="Quantity" /></value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// The key string is the name the value is stored under, not the property name, so
				// renaming the property must leave the literal unchanged.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Volume", out _value))
					return _value;
				
				// Null means the stored settings hold no volume; callers must treat it as absent
				// rather than as zero.
				return null;
				}
			}

		
		/// <summary>
		/// Overall length of syringe.
		/// </summary>
		/// <value>Length as <see cref="Quantity" /></value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Length
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Returns null when no length is stored, the same pattern every getter here
				// follows.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Length", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Product name.
		/// </summary>
		/// <value>String</value>
		
		public string Type
			{
			get
				{
				string _value;
				// Reads the product name as stored; null when the key is missing.
				if (TryGetValue<string>("Type", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Location e.g. Front Left.
		/// </summary>
		/// <value>String</value>
		
		public string Location
			{
			get
				{
				string _value;
				if (TryGetValue<string>("Location", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// number of Bubble Filter.
		/// </summary>
		/// <value>Int</value>
		
		public int? BubbleFilter
			{
			get
				{
				int _value;
				// Nullable so that a missing filter count reads as null and stays distinct from a
				// stored 0.
				if (TryGetValue<int>("BubbleFilter", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Activated bubble detector form.
		/// </summary>
		/// <value>Bool</value>
		
		public bool? BubbleDetectorEnabled
			{
			get
				{
				bool _value;
				// Nullable bool: null means no setting is stored, which is not the same as a
				// stored false.
				if (TryGetValue<bool>("BubbleDetectorEnabled", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Used needle length.
		/// </summary>
		/// <value>Length as <see cref="Quantity" /></value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleLength
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("NeedleLength", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Left Head Calibration via EuclideanVector.
		/// </summary>
		/// <value>X, Y and Z as double</value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationLeftHead
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector _value;
				// Calibration is kept per head; the left and right values are read under separate
				// keys and are independent.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector>("CalibrationLeftHead", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Right Head Calibration via EuclideanVector.
		/// </summary>
		/// <value>X, Y and Z as double</value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationRightHead
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector _value;
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector>("CalibrationRightHead", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Left Head Calibration reference point id.
		/// </summary>
		/// <value>Int</value>
		
		public int? ReferencePointIdLeftHead
			{
			get
				{
				int _value;
				// Pairs with CalibrationLeftHead; either one can be null while the other has a
				// value.
				if (TryGetValue<int>("ReferencePointIdLeftHead", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Right Head Calibration reference point id.
		/// </summary>
		/// <value>Int</value>
		
		public int? ReferencePointIdRightHead
			{
			get
				{
				int _value;
				if (TryGetValue<int>("ReferencePointIdRightHead", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// same as tool Name.
		/// </summary>
		/// <value>String</value>
		
		public string DisplayLocation
			{
			get
				{
				string _value;
				// Read under its own key, so it can differ from or be missing independently of
				// Location.
				if (TryGetValue<string>("DisplayLocation", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Mounting Plate Thickness.
		/// </summary>
		/// <value>Length as <see cref="Quantity" /></value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity MountingPlateThickness
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MountingPlateThickness", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Tool Map id.
		/// </summary>
		/// <value>Int</value>
		
		public int? ToolMapId
			{
			get
				{
				int _value;
				// Null when no tool map id is stored; 0 is a stored value, not "missing".
				if (TryGetValue<int>("ToolMapId", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Reserved coupling.
		/// </summary>
		/// <value>Int</value>
		
		public int? CouplingCount
			{
			get
				{
				int _value;
				if (TryGetValue<int>("CouplingCount", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Park slot.
		/// </summary>
		/// <value>String</value>
		
		public string ReservedParkSlot
			{
			get
				{
				string _value;
				// The park slot comes back as an uncoded string; null when none is reserved in the
				// stored settings.
				if (TryGetValue<string>("ReservedParkSlot", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Needle Gauge.
		/// </summary>
		/// <value>String</value>
		
		public string Gauge
			{
			get
				{
				string _value;
				if (TryGetValue<string>("Gauge", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Needle point style.
		/// </summary>
		/// <value>String</value>
		
		public string PointStyle
			{
			get
				{
				string _value;
				if (TryGetValue<string>("PointStyle", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Measuring Scale Length.
		/// </summary>
		/// <value>Length as <see cref="Quantity" /></value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScaleLength
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Quantity values keep their unit as stored; no conversion happens here.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ScaleLength", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Type of the Needle Guide.
		/// </summary>
		/// <value>NeedleGuideType as <see cref="Enum" /></value>
		
		public NeedleGuideTypeOptions NeedleGuideType_Enum
			{
			get
				{
				// Precondition: NeedleGuideType must have a value. A null int? gives ToString() no
				// number to parse, and Enum.Parse throws ArgumentException. A stored number with
				// no named member still parses, e.g. 7 yields (NeedleGuideTypeOptions)7, because
				// Enum.Parse accepts numeric strings.
				return (NeedleGuideTypeOptions) Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString());
				}
			}

		
		/// <summary>
		/// Type of the Needle Guide.
		/// </summary>
		/// <value>NeedleGuideType as <see cref="int?" /></value>
		
		public int? NeedleGuideType
			{
			get
				{
				int _value;
				// The raw code behind NeedleGuideType_Enum; read this first when the value may be
				// missing.
				if (TryGetValue<int>("NeedleGuideType", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Syringes product number.
		/// </summary>
		/// <value>String</value>
		
		public string ProductNumber
			{
			get
				{
				string _value;
				if (TryGetValue<string>("ProductNumber", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// LiquidHandler Syringe status.
		/// </summary>
		/// <value>SyringeStatus as <see cref="Enum" /></value>
		
		public SyringeStatusOptions SyringeStatus_Enum
			{
			get
				{
				// Throws when SyringeStatus is null; a stored 5 parses to (SyringeStatusOptions)5
				// rather than failing, so check Enum.IsDefined before switching on it.
				return (SyringeStatusOptions) Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString());
				}
			}

		
		/// <summary>
		/// LiquidHandler Syringe status.
		/// </summary>
		/// <value>SyringeStatus as <see cref="int?" /></value>
		
		public int? SyringeStatus
			{
			get
				{
				int _value;
				// Raw status code; 0, 1 and 2 map to Ok, Suspect and Defective.
				if (TryGetValue<int>("SyringeStatus", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Syringes plunger.
		/// </summary>
		/// <value>String</value>
		
		public string PlungerTip
			{
			get
				{
				string _value;
				if (TryGetValue<string>("PlungerTip", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Tools body type.
		/// </summary>
		/// <value>BodyType as <see cref="Enum" /></value>
		
		public BodyTypeOptions BodyType_Enum
			{
			get
				{
				// Throws when BodyType is null. Stored codes above 17 still parse to unnamed enum
				// values instead of failing.
				return (BodyTypeOptions) Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString());
				}
			}

		
		/// <summary>
		/// Tools body type.
		/// </summary>
		/// <value>BodyType as <see cref="int?" /></value>
		
		public int? BodyType
			{
			get
				{
				int _value;
				// Raw body type code that BodyType_Enum converts; null when not stored.
				if (TryGetValue<int>("BodyType", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Strokes counter.
		/// </summary>
		/// <value>Int</value>
		
		public int? StrokesCount
			{
			get
				{
				int _value;
				// Each stroke figure is read as stored; none is computed from the others here, so
				// they need not be consistent with each other.
				if (TryGetValue<int>("StrokesCount", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Strokes limitation.
		/// </summary>
		/// <value>Int</value>
		
		public int? MaximumStrokesCount
			{
			get
				{
				int _value;
				// Read independently of StrokesCount and RemainingStrokes; this class does no
				// arithmetic between them.
				if (TryGetValue<int>("MaximumStrokesCount", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Remaining strokes.
		/// </summary>
		/// <value>Int</value>
		
		public int? RemainingStrokes
			{
			get
				{
				int _value;
				if (TryGetValue<int>("RemainingStrokes", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Amount of strokes above maximum.
		/// </summary>
		/// <value>Int</value>
		
		public int? StrokesAboveMaximum
			{
			get
				{
				int _value;
				if (TryGetValue<int>("StrokesAboveMaximum", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Expiry duration
		/// </summary>
		/// <value>Int</value>
		
		public int? ExpiryDuration
			{
			get
				{
				int _value;
				// Plain int without a unit; the stored data determines what it counts.
				if (TryGetValue<int>("ExpiryDuration", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Amount of days till Expiry date
		/// </summary>
		/// <value>Int</value>
		
		public int? DaysTillExpiry
			{
			get
				{
				int _value;
				// Read as stored, not derived from ExpiryDuration or FirstUsageDate.
				if (TryGetValue<int>("DaysTillExpiry", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Amount of days after Expiry date
		/// </summary>
		/// <value>Int</value>
		
		public int? ExpiredDays
			{
			get
				{
				int _value;
				if (TryGetValue<int>("ExpiredDays", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// FirstUsage date
		/// </summary>
		/// <value>String</value>
		
		public string FirstUsageDate
			{
			get
				{
				string _value;
				// Kept as a string; no date parsing happens here, so the format is whatever was
				// stored.
				if (TryGetValue<string>("FirstUsageDate", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// User description field 1
		/// </summary>
		/// <value>String</value>
		
		public string UserDescription1
			{
			get
				{
				string _value;
				if (TryGetValue<string>("UserDescription1", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// User description field 2
		/// </summary>
		/// <value>String</value>
		
		public string UserDescription2
			{
			get
				{
				string _value;
				if (TryGetValue<string>("UserDescription2", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Needle is exchangeable.
		/// </summary>
		/// <value>Bool</value>
		
		public bool? IsNeedleExchangeable
			{
			get
				{
				bool _value;
				if (TryGetValue<bool>("IsNeedleExchangeable", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Wear level.
		/// </summary>
		/// <value>Quantity</value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity WearLevel
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Quantity rather than a plain number, so the unit travels with the stored value.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("WearLevel", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Max. Flow Rate.
		/// </summary>
		/// <value>Quantity</value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity MaxFlowRate
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MaxFlowRate", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Led voltage level.
		/// </summary>
		/// <value>Quantity</value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity BubbleLedVoltage
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("BubbleLedVoltage", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Optical bubble detection configuration in routines and in tools.
		/// </summary>
		/// <value>BubbleDetector as <see cref="Enum" /></value>
		
		public BubbleDetectorOptions BubbleDetector_Enum
			{
			get
				{
				// Throws when BubbleDetector is null; a stored 3 gives (BubbleDetectorOptions)3,
				// not an error.
				return (BubbleDetectorOptions) Enum.Parse(typeof(BubbleDetectorOptions), BubbleDetector.ToString());
				}
			}

		
		/// <summary>
		/// Optical bubble detection configuration in routines and in tools.
		/// </summary>
		/// <value>BubbleDetector as <see cref="int?" /></value>
		
		public int? BubbleDetector
			{
			get
				{
				int _value;
				// Raw mode code; distinct from BubbleDetectorEnabled, which is a separate stored
				// flag.
				if (TryGetValue<int>("BubbleDetector", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Left Stroke Boundary.
		/// </summary>
		/// <value>Length as <see cref="Quantity" /></value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity XAxisLowerBoundary
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Lower and upper boundaries are read separately; this class does not check that
				// lower is below upper.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("XAxisLowerBoundary", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Right Stroke Boundary.
		/// </summary>
		/// <value>Length as <see cref="Quantity" /></value>
		
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity XAxisUpperBoundary
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("XAxisUpperBoundary", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Syringe Type.
		/// </summary>
		/// <value>IModuleReference</value>
		public IModuleReference SyringeType
			{
			get
				{
				IModuleReference _value;
				// Returns a reference to another module, not its settings; it has to be resolved
				// to reach them.
				if (TryGetValue<IModuleReference>("SyringeType", out _value))
					return _value;
				
				return null;
				}
			}

		
		/// <summary>
		/// Needle holder length.
		/// </summary>
		/// <value>Length as <see cref="Quantity" /></value>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity InstrumentLength
			{
			get
				{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Null when no instrument length is stored.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("InstrumentLength", out _value))
					return _value;
				
				return null;
				}
			}

	#endregion

		#region enum 'BodyTypeOptions'

		/// <summary>Options for the 'BodyType' Enum</summary>
		public enum BodyTypeOptions
			{
			/// <summary>
			/// Type is unknown (e.g. not scanned)
			/// </summary>
			NotSpecified = 0
,
			/// <summary>
			/// Liquid Tool syringe with fixed needle
			/// </summary>
			LiqFixNdl = 1
,
			/// <summary>
			/// Liquid Tool syringe with exchangeable needle
			/// </summary>
			LiqXchngNdl = 2
,
			/// <summary>
			/// Headspace Tool syringe with fixed needle
			/// </summary>
			HsFixNdl = 3
,
			/// <summary>
			/// Headspace Tool syringe with exchangeable needle
			/// </summary>
			HsXchngNdl = 4
,
			/// <summary>
			/// Injection Tool syringe with exchangeable needle
			/// </summary>
			ItexXchngNdl = 5
,
			/// <summary>
			/// LC to MS Tool syringe with exchangeable needle
			/// </summary>
			LcMsXchngNdl = 6
,
			/// <summary>
			/// Liquid Tool Sideport syringe with fixed needle
			/// </summary>
			SidePortFixNdl = 7
,
			/// <summary>
			/// Liquid Tool Sideport syringe with exchangeable needle
			/// </summary>
			SidePortXChngNdl = 8
,
			/// <summary>
			/// Gas Tool syringe with fixed needle
			/// </summary>
			GstLiqFixNdl = 9
,
			/// <summary>
			/// Gas Tool syringe with exchangeable needle
			/// </summary>
			GstLiqXchngNdl = 10
,
			/// <summary>
			/// SepDel Tool syringe with exchangeable needle
			/// </summary>
			SpdeXchngNdl = 11
,
			/// <summary>
			/// Liquid Tool syringe with exchangeable needle and NIP
			/// </summary>
			LiqXchngNIP = 12
,
			/// <summary>
			/// Body Type 13
			/// </summary>
			BT_13 = 13
,
			/// <summary>
			/// Body Type 14
			/// </summary>
			BT_14 = 14
,
			/// <summary>
			/// Body Type 15
			/// </summary>
			BT_15 = 15
,
			/// <summary>
			/// Body Type 16
			/// </summary>
			BT_16 = 16
,
			/// <summary>
			/// Body Type 17
			/// </summary>
			BT_17 = 17
		}

		#endregion
		#region enum 'SyringeStatusOptions'

		/// <summary>Options for the 'SyringeStatus' Enum</summary>
		public enum SyringeStatusOptions
			{
			/// <summary>
			/// Syringe Status is OK
			/// </summary>
			Ok = 0
,
			/// <summary>
			/// Syringe is suspect
			/// </summary>
			Suspect = 1
,
			/// <summary>
			/// Syringe is Defective
			/// </summary>
			Defective = 2
		}

		#endregion
		#region enum 'NeedleGuideTypeOptions'

		/// <summary>Options for the 'NeedleGuideType' Enum</summary>
		public enum NeedleGuideTypeOptions
			{
			/// <summary>
			/// unknown syringe type
			/// </summary>
			NotSpecified = 0
,
			/// <summary>
			/// 10, 20mL magnetic
			/// </summary>
			Magn10or20mL = 1
,
			/// <summary>
			/// 2 mL magnetic
			/// </summary>
			Magn2mL = 2
,
			/// <summary>
			/// 2 mL for foil cutter
			/// </summary>
			FoilCutter = 3
,
			/// <summary>
			/// 2 mL non magnetic
			/// </summary>
			NonMagn2mL = 4
,
			/// <summary>
			/// 20 mL magnetic side port
			/// </summary>
			Magn20mL_Cpl = 10
,
			/// <summary>
			/// 40 mL magnetic side port
			/// </summary>
			Magn40mL_Cpl = 11
,
			/// <summary>
			/// 40 mL magnetic MicroWell side port
			/// </summary>
			MagnMw40mL = 12
		}

		#endregion
		#region enum 'BubbleDetectorOptions'

		/// <summary>Options for the 'BubbleDetector' Enum</summary>
		public enum BubbleDetectorOptions
			{
			/// <summary>
			/// Deactivated
			/// </summary>
			Off = 0
,
			/// <summary>
			/// Bubbles are warned
			/// </summary>
			Warning = 1
,
			/// <summary>
			/// Bubbles may abort a sequence/method
			/// </summary>
			Error = 2
		}

		#endregion

		}


		#endregion
}
