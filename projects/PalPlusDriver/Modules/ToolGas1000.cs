/*
 * Presents one tool module's settings as typed properties, each getter asking the DynamicModule
 * base for a named entry through TryGetValue and returning null when that call reports failure.
 * The class declares no fields, so every value comes from the base store at the moment it is read.
 * Settings stored as integer codes are exposed twice: as a nullable number, and as an _Enum
 * property that formats the number as text and parses it into one of the nested enums. The class
 * attribute and the static TypeName carry the same description key.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// The second argument is the same key that TypeName returns, and Metadata reads this attribute
	/// back at run time, so a change to the key has to be made in both places to keep them equal.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "ToolGas1000Description")]
	public class ToolGas1000 : DynamicModule, IClipHolder, IModule, IModuleReference, ICapability, IToolGas, IToolFluid, ITool, IPurgeable
	{
		/// <summary>
		/// Codes for BodyType; BodyType_Enum maps a raw value onto this list, so for example a
		/// stored 12 becomes LiqXchngNIP. Values 13 to 17 have only numbered names.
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
			BT_17 = 17
		}

		/// <summary>
		/// Codes for NeedleGuideType. The numbering jumps from 4 to 10, so raw values 5 to 9 have
		/// no named member; NeedleGuideType_Enum still returns them as unnamed enum values instead
		/// of failing.
		/// </summary>
		public enum NeedleGuideTypeOptions
		{
			NotSpecified = 0,
			Magn10or20mL = 1,
			Magn2mL = 2,
			FoilCutter = 3,
			NonMagn2mL = 4,
			Magn20mL_Cpl = 10,
			Magn40mL_Cpl = 11,
			MagnMw40mL = 12
		}

		/// <summary>
		/// Codes for SyringeStatus, running 0 to 2; a stored 2 reads back as Defective through
		/// SyringeStatus_Enum.
		/// </summary>
		public enum SyringeStatusOptions
		{
			Ok = 0,
			Suspect = 1,
			Defective = 2
		}

		/// <summary>
		/// The constructor is internal, so only code in this assembly can create instances.
		/// </summary>
		internal ToolGas1000() {}
		/// <summary>
		/// Static and marked new, so ToolGas1000.TypeName is bound at compile time to this key and
		/// is not picked by the run-time type of an instance.
		/// </summary>
		public static new string TypeName
		{
			get
			{
				return "ToolGas1000Description";
			}
		}
		/// <summary>
		/// Reads the DriverModelObject attribute declared directly on this class (inherit is false)
		/// and takes the first entry. Index 0 exists only because the class carries that attribute;
		/// removing it would make this getter throw IndexOutOfRangeException.
		/// </summary>
		static private DriverModelObjectAttribute Metadata
		{
			get
			{
				return (typeof(ToolGas1000).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}



		/// <summary>
		/// Every getter below follows one pattern: look up the entry under a fixed key string with
		/// the property's type, return it when TryGetValue succeeds, and return null otherwise. The
		/// key strings are written out by hand, so renaming a property does not rename its key.
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity value;
				if (base.TryGetValue("Volume", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Quantity Length
		{
			get
			{
				Quantity value;
				if (base.TryGetValue("Length", out value))
				{
					return value;
				}
				return null;
			}
		}

		public String Type
		{
			get
			{
				String value;
				if (base.TryGetValue("Type", out value))
				{
					return value;
				}
				return null;
			}
		}

		public String Location
		{
			get
			{
				String value;
				if (base.TryGetValue("Location", out value))
				{
					return value;
				}
				return null;
			}
		}

		public IModuleReference SyringeHeaterReference
		{
			get
			{
				IModuleReference value;
				if (base.TryGetValue("SyringeHeaterReference", out value))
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
				Quantity value;
				if (base.TryGetValue("NeedleLength", out value))
				{
					return value;
				}
				return null;
			}
		}

		public EuclideanVector CalibrationLeftHead
		{
			get
			{
				EuclideanVector value;
				if (base.TryGetValue("CalibrationLeftHead", out value))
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
				EuclideanVector value;
				if (base.TryGetValue("CalibrationRightHead", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Integer settings come back as Int32?, so a missing entry reads as null and stays
		/// distinct from a stored 0.
		/// </summary>
		public Int32? ReferencePointIdLeftHead
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("ReferencePointIdLeftHead", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Int32? ReferencePointIdRightHead
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("ReferencePointIdRightHead", out value))
				{
					return value;
				}
				return null;
			}
		}

		public String DisplayLocation
		{
			get
			{
				String value;
				if (base.TryGetValue("DisplayLocation", out value))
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
				Quantity value;
				if (base.TryGetValue("MountingPlateThickness", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Int32? ToolMapId
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("ToolMapId", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Int32? CouplingCount
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("CouplingCount", out value))
				{
					return value;
				}
				return null;
			}
		}

		public String ReservedParkSlot
		{
			get
			{
				String value;
				if (base.TryGetValue("ReservedParkSlot", out value))
				{
					return value;
				}
				return null;
			}
		}

		public String Gauge
		{
			get
			{
				String value;
				if (base.TryGetValue("Gauge", out value))
				{
					return value;
				}
				return null;
			}
		}

		public String PointStyle
		{
			get
			{
				String value;
				if (base.TryGetValue("PointStyle", out value))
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
				Quantity value;
				if (base.TryGetValue("ScaleLength", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Formats NeedleGuideType with ToString and parses the text with Enum.Parse, which accepts
		/// numeric strings. A stored 11 gives "11" and then Magn40mL_Cpl, while a stored 7 gives an
		/// unnamed value 7. When NeedleGuideType is null the parse throws ArgumentException, so
		/// check the nullable property first if the entry may be absent.
		/// </summary>
		public NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			get
			{
				return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString());
			}
		}

		public Int32? NeedleGuideType
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("NeedleGuideType", out value))
				{
					return value;
				}
				return null;
			}
		}

		public String ProductNumber
		{
			get
			{
				String value;
				if (base.TryGetValue("ProductNumber", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Uses the same conversion as NeedleGuideType_Enum, applied to SyringeStatus. A stored 1
		/// reads as Suspect, and an absent entry throws instead of defaulting to Ok.
		/// </summary>
		public SyringeStatusOptions SyringeStatus_Enum
		{
			get
			{
				return (SyringeStatusOptions)Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString());
			}
		}

		public Int32? SyringeStatus
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("SyringeStatus", out value))
				{
					return value;
				}
				return null;
			}
		}

		public String PlungerTip
		{
			get
			{
				String value;
				if (base.TryGetValue("PlungerTip", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Uses the same conversion for BodyType: a stored 3 gives HsFixNdl, and codes above 17
		/// come back as unnamed enum values.
		/// </summary>
		public BodyTypeOptions BodyType_Enum
		{
			get
			{
				return (BodyTypeOptions)Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString());
			}
		}

		public Int32? BodyType
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("BodyType", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Int32? StrokesCount
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("StrokesCount", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Int32? MaximumStrokesCount
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("MaximumStrokesCount", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Int32? RemainingStrokes
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("RemainingStrokes", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Int32? StrokesAboveMaximum
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("StrokesAboveMaximum", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Int32? ExpiryDuration
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("ExpiryDuration", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Int32? DaysTillExpiry
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("DaysTillExpiry", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Int32? ExpiredDays
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("ExpiredDays", out value))
				{
					return value;
				}
				return null;
			}
		}

		public String FirstUsageDate
		{
			get
			{
				String value;
				if (base.TryGetValue("FirstUsageDate", out value))
				{
					return value;
				}
				return null;
			}
		}

		public String UserDescription1
		{
			get
			{
				String value;
				if (base.TryGetValue("UserDescription1", out value))
				{
					return value;
				}
				return null;
			}
		}

		public String UserDescription2
		{
			get
			{
				String value;
				if (base.TryGetValue("UserDescription2", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Flags use Boolean?, so an absent entry reads as null, neither true nor false.
		/// </summary>
		public Boolean? IsNeedleExchangeable
		{
			get
			{
				Boolean value;
				if (base.TryGetValue("IsNeedleExchangeable", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Quantity WearLevel
		{
			get
			{
				Quantity value;
				if (base.TryGetValue("WearLevel", out value))
				{
					return value;
				}
				return null;
			}
		}

		public Boolean? EmptySyringeOnReset
		{
			get
			{
				Boolean value;
				if (base.TryGetValue("EmptySyringeOnReset", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the entry as an IModuleReference, the same interface this class implements, or
		/// null when the base lookup fails.
		/// </summary>
		public IModuleReference SyringeType
		{
			get
			{
				IModuleReference value;
				if (base.TryGetValue("SyringeType", out value))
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
				Quantity value;
				if (base.TryGetValue("InstrumentLength", out value))
				{
					return value;
				}
				return null;
			}
		}

	}
}
