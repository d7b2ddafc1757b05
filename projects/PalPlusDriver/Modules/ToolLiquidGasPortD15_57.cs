/*
 * Exposes the values of one tool module, which implements IToolLiquid, as read-only typed
 * properties. Each getter asks the inherited TryGetValue for one fixed key and returns null when
 * nothing of the requested type is found, which is why the int and bool properties are nullable.
 * NeedleGuideType_Enum, SyringeStatus_Enum and BodyType_Enum reuse the matching int? properties
 * and turn the number into a nested enum through Enum.Parse. The description string appears both
 * in the class attribute and in TypeName, and Metadata retrieves that attribute through
 * reflection.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Keep this text identical to the literal in TypeName; Metadata reads the attribute back from
    /// this class by reflection.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolLiquidGasPortD15_57Description")]
    public class ToolLiquidGasPortD15_57 : DynamicModule, IToolLiquid
    {
		#region Properties

		/// <summary>
		/// All Quantity, string, EuclideanVector and IModuleReference getters repeat this pattern.
		/// The quoted key alone selects the stored value, so renaming the property does not change
		/// the lookup, but editing the key does.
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
		/// TryGetValue fills a plain int, so a failed lookup would look like 0. Returning null from
		/// an int? getter keeps "absent" distinct from a stored zero.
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
        /// Turns the int? into text and parses it as NeedleGuideTypeOptions. For example, a stored
        /// 11 gives "11" and then Magn40mL_Cpl, while a stored 5, which has no member, parses to an
        /// unnamed value without error. A null NeedleGuideType leaves Enum.Parse nothing numeric to
        /// read, and it throws ArgumentException; no default is substituted.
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
        /// Uses the same number-to-enum path as NeedleGuideType_Enum: a stored 1 yields Suspect, an
        /// undefined number yields an unnamed value, and a null SyringeStatus throws.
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
        /// The same conversion for BodyType; a stored 9 yields GstLiqFixNdl, and a null BodyType
        /// makes Enum.Parse throw.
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
		/// Returns null, not false, when no bool is found under this key.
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
		/// Hands back the reference as TryGetValue provides it, without resolving the module it
		/// refers to.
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
		/// Internal access limits construction to this assembly; the body is empty, so every
		/// property value comes through the base class lookups.
		/// </summary>
		internal ToolLiquidGasPortD15_57()
		{
		}

		#endregion

		#region Static members

		/// <summary>
		/// Returns the same literal as the class attribute; the two must be changed together to
		/// stay consistent.
		/// </summary>
		public static string TypeName
		{
			get { return "ToolLiquidGasPortD15_57Description"; }
		}

		/// <summary>
		/// Passing false searches only this class's own attributes. Taking element [0] throws
		/// IndexOutOfRangeException if the class ever loses its DriverModelObject attribute.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get { return typeof (ToolLiquidGasPortD15_57).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		#endregion

		#region Nested Types
        /// <summary>
        /// BodyType_Enum maps stored numbers onto these members by value, so changing a member's
        /// number alters how previously stored values are named.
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
            /// Members 13 to 17 have only numbered names, so stored values in that range still map
            /// to a defined member.
            /// </summary>
            BT_13= 13,  
            
            BT_14= 14,  
            
            BT_15= 15,  
            
            BT_16= 16,  
            
            BT_17= 17       
        }
        /// <summary>
        /// No members exist for 5 through 9; such stored values still parse in
        /// NeedleGuideType_Enum, but they produce unnamed enum values.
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
        /// Three named states, 0 to 2; SyringeStatus_Enum matches by number alone, so these values
        /// must agree with the numbers SyringeStatus holds.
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
