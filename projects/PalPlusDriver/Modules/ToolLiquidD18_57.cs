/*
 * Presents one tool module as read-only typed properties over values held by the DynamicModule
 * base. Each getter passes a fixed key and a target type to the inherited TryGetValue and returns
 * the result, or null when the lookup fails, so callers can tell an absent value from a stored
 * zero or false. Three _Enum properties take their int? counterparts and turn the stored number
 * into a nested enum with Enum.Parse. The class attribute and the static TypeName carry the same
 * description string, and Metadata reads that attribute back by reflection.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// This description string must match the literal returned by TypeName; Metadata locates this
    /// attribute by reflection.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolLiquidD18_57Description")]
    public class ToolLiquidD18_57 : DynamicModule, IToolLiquid
    {
		#region Properties

		/// <summary>
		/// Every Quantity, string, EuclideanVector and IModuleReference property uses this shape.
		/// The key literal decides what is looked up, not the property name, so renaming a property
		/// leaves its lookup unchanged, while editing the literal changes it.
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("Volume", out value))
					return value;
				return null;
			}
		}

		public Quantity Length
		{
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("Length", out value))
					return value;
				return null;
			}
		}

		public string Type
		{
			get
			{
				string value;
				if (TryGetValue("Type", out value))
					return value;
				return null;
			}
		}

		public string Location
		{
			get
			{
				string value;
				if (TryGetValue("Location", out value))
					return value;
				return null;
			}
		}

		public Quantity NeedleLength
		{
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("NeedleLength", out value))
					return value;
				return null;
			}
		}

		public EuclideanVector CalibrationLeftHead
		{
			get
			{
				EuclideanVector value;
				if (TryGetValue<EuclideanVector>("CalibrationLeftHead", out value))
					return value;
				return null;
			}
		}

		public EuclideanVector CalibrationRightHead
		{
			get
			{
				EuclideanVector value;
				if (TryGetValue<EuclideanVector>("CalibrationRightHead", out value))
					return value;
				return null;
			}
		}

		/// <summary>
		/// The out variable is a plain int, so inside the getter a failed lookup looks like 0.
		/// Returning int? with null on failure keeps that difference visible to callers.
		/// </summary>
		public int? ReferencePointIdLeftHead
		{
			get
			{
				int value;
				if (TryGetValue<int>("ReferencePointIdLeftHead", out value))
					return value;
				return null;
			}
		}

		public int? ReferencePointIdRightHead
		{
			get
			{
				int value;
				if (TryGetValue<int>("ReferencePointIdRightHead", out value))
					return value;
				return null;
			}
		}

		public string DisplayLocation
		{
			get
			{
				string value;
				if (TryGetValue("DisplayLocation", out value))
					return value;
				return null;
			}
		}

		public Quantity MountingPlateThickness
		{
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("MountingPlateThickness", out value))
					return value;
				return null;
			}
		}

		public int? ToolMapId
		{
			get
			{
				int value;
				if (TryGetValue<int>("ToolMapId", out value))
					return value;
				return null;
			}
		}

		public int? CouplingCount
		{
			get
			{
				int value;
				if (TryGetValue<int>("CouplingCount", out value))
					return value;
				return null;
			}
		}

		public string ReservedParkSlot
		{
			get
			{
				string value;
				if (TryGetValue("ReservedParkSlot", out value))
					return value;
				return null;
			}
		}

		public string Gauge
		{
			get
			{
				string value;
				if (TryGetValue("Gauge", out value))
					return value;
				return null;
			}
		}

		public string PointStyle
		{
			get
			{
				string value;
				if (TryGetValue("PointStyle", out value))
					return value;
				return null;
			}
		}

		public Quantity ScaleLength
		{
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("ScaleLength", out value))
					return value;
				return null;
			}
		}
        /// <summary>
        /// Formats NeedleGuideType as text and parses it back with Enum.Parse. A stored 10 becomes
        /// "10" and then Magn20mL_Cpl. A stored number with no named member, such as 7, still
        /// parses and gives an unnamed enum value. When NeedleGuideType is null, Enum.Parse
        /// receives no number and throws ArgumentException, so this getter never falls back to
        /// NotSpecified.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
                return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString());
            }
        }
		public int? NeedleGuideType
		{
			get
			{
				int value;
				if (TryGetValue<int>("NeedleGuideType", out value))
					return value;
				return null;
			}
		}

		public string ProductNumber
		{
			get
			{
				string value;
				if (TryGetValue("ProductNumber", out value))
					return value;
				return null;
			}
		}
        /// <summary>
        /// Same conversion as NeedleGuideType_Enum: 0, 1 and 2 map to Ok, Suspect and Defective,
        /// any other number gives an unnamed value, and a null SyringeStatus makes Enum.Parse
        /// throw.
        /// </summary>
        public SyringeStatusOptions SyringeStatus_Enum
        {
            get
            {
                return (SyringeStatusOptions)Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString());
            }
        }
		public int? SyringeStatus
		{
			get
			{
				int value;
				if (TryGetValue<int>("SyringeStatus", out value))
					return value;
				return null;
			}
		}

		public string PlungerTip
		{
			get
			{
				string value;
				if (TryGetValue("PlungerTip", out value))
					return value;
				return null;
			}
		}
        /// <summary>
        /// Same conversion for BodyType; for example a stored 12 parses to LiqXchngNIP, and a null
        /// BodyType throws from Enum.Parse.
        /// </summary>
        public BodyTypeOptions BodyType_Enum
        {
            get
            {
                return (BodyTypeOptions)Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString());
            }
        }
		public int? BodyType
		{
			get
			{
				int value;
				if (TryGetValue<int>("BodyType", out value))
					return value;
				return null;
			}
		}

		public int? StrokesCount
		{
			get
			{
				int value;
				if (TryGetValue<int>("StrokesCount", out value))
					return value;
				return null;
			}
		}

		public int? MaximumStrokesCount
		{
			get
			{
				int value;
				if (TryGetValue<int>("MaximumStrokesCount", out value))
					return value;
				return null;
			}
		}

		public int? RemainingStrokes
		{
			get
			{
				int value;
				if (TryGetValue<int>("RemainingStrokes", out value))
					return value;
				return null;
			}
		}

		public int? StrokesAboveMaximum
		{
			get
			{
				int value;
				if (TryGetValue<int>("StrokesAboveMaximum", out value))
					return value;
				return null;
			}
		}

		public int? ExpiryDuration
		{
			get
			{
				int value;
				if (TryGetValue<int>("ExpiryDuration", out value))
					return value;
				return null;
			}
		}

		public int? DaysTillExpiry
		{
			get
			{
				int value;
				if (TryGetValue<int>("DaysTillExpiry", out value))
					return value;
				return null;
			}
		}

		public int? ExpiredDays
		{
			get
			{
				int value;
				if (TryGetValue<int>("ExpiredDays", out value))
					return value;
				return null;
			}
		}

		public string FirstUsageDate
		{
			get
			{
				string value;
				if (TryGetValue("FirstUsageDate", out value))
					return value;
				return null;
			}
		}

		public string UserDescription1
		{
			get
			{
				string value;
				if (TryGetValue("UserDescription1", out value))
					return value;
				return null;
			}
		}

		public string UserDescription2
		{
			get
			{
				string value;
				if (TryGetValue("UserDescription2", out value))
					return value;
				return null;
			}
		}

		/// <summary>
		/// Nullable so that a missing entry reads as null rather than false.
		/// </summary>
		public bool? IsNeedleExchangeable
		{
			get
			{
				bool value;
				if (TryGetValue<bool>("IsNeedleExchangeable", out value))
					return value;
				return null;
			}
		}

		public Quantity WearLevel
		{
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("WearLevel", out value))
					return value;
				return null;
			}
		}

		/// <summary>
		/// Returns whatever reference TryGetValue yields; this getter does not look up the module
		/// it refers to.
		/// </summary>
		public IModuleReference SyringeType
		{
			get
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("SyringeType", out value))
					return value;
				return null;
			}
		}

		public Quantity InstrumentLength
		{
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("InstrumentLength", out value))
					return value;
				return null;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Internal, so only code in this assembly can create instances; it sets no state of its
		/// own.
		/// </summary>
		internal ToolLiquidD18_57()
		{
		}

		#endregion

		#region Static members

		/// <summary>
		/// Hard-coded copy of the attribute's description string; if one literal changes without
		/// the other, the two disagree.
		/// </summary>
		public static string TypeName
		{
			get { return "ToolLiquidD18_57Description"; }
		}

		/// <summary>
		/// The false argument limits the search to attributes declared on this class. Indexing [0]
		/// throws IndexOutOfRangeException if the attribute is ever removed.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get { return typeof (ToolLiquidD18_57).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		#endregion

		#region Nested Types
        /// <summary>
        /// BodyType_Enum parses stored numbers into these members, so renumbering a member changes
        /// which name an existing stored value maps to.
        /// </summary>
        public enum BodyTypeOptions
        {
            NotSpecified= 0,           
            LiqFixNdl= 1,          
            LiqXchngNdl= 2,           
            HsFixNdl= 3,          
            HsXchngNdl= 4,           
            ItexXchngNdl= 5,           
            LcMsXchngNdl= 6,           
            SidePortFixNdl= 7,           
            SidePortXChngNdl= 8,           
            GstLiqFixNdl= 9,           
            GstLiqXchngNdl= 10,           
            SpdeXchngNdl= 11,           
            LiqXchngNIP= 12,          
            /// <summary>
            /// BT_13 to BT_17 carry only their numbers, so stored values 13 through 17 parse to
            /// these names rather than to unnamed values.
            /// </summary>
            BT_13= 13,           
            BT_14= 14,          
            BT_15= 15,          
            BT_16= 16,          
            BT_17= 17       
        }
        /// <summary>
        /// Numbering skips 5 to 9; a stored value in that gap still parses through
        /// NeedleGuideType_Enum, giving an unnamed enum value rather than an error.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            NotSpecified= 0,          
            Magn10or20mL= 1,          
            Magn2mL= 2,           
            FoilCutter= 3,         
            NonMagn2mL= 4,          
            Magn20mL_Cpl= 10,           
            Magn40mL_Cpl= 11,           
            MagnMw40mL= 12       
        }
        /// <summary>
        /// Only 0, 1 and 2 are named; SyringeStatus_Enum converts purely by number, so these values
        /// must stay aligned with what SyringeStatus stores.
        /// </summary>
        public enum SyringeStatusOptions
        {
            Ok= 0,          
            Suspect= 1,         
            Defective= 2        
        }		
		#endregion
	}
}
