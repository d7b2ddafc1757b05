/*
 * Gives typed access to a tool module's settings. Every getter fetches a named entry from the
 * DynamicModule base via TryGetValue and yields null whenever that call returns false. Nothing is
 * cached in the class; each read goes back to the base. Integer-coded settings (body type, needle
 * guide type, syringe status and SPDE mode) appear both as a nullable number and as an _Enum
 * property, which formats that number and parses it with Enum.Parse. The attribute's description
 * key and TypeName hold the same text.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// This key must stay identical to the string TypeName returns; Metadata retrieves this
	/// attribute by reflection.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "ToolGas2500Description")]
	public class ToolGas2500 : DynamicModule, IClipHolder, IModule, IModuleReference, ICapability, IToolGas, IToolFluid, ITool, IPurgeable
	{
		/// <summary>
		/// Raw BodyType codes. BodyType_Enum turns a stored 5 into ItexXchngNdl; 13 through 17 are
		/// named only by number.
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
		/// Raw NeedleGuideType codes with a gap between 4 and 10. A stored 8 therefore parses to an
		/// unnamed value 8 without an exception.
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
		/// Raw SpdeMode codes, 0 to 2; SpdeMode_Enum reads a stored 2 as Long.
		/// </summary>
		public enum SpdeModeOptions
		{
			None = 0,
			Normal = 1,
			Long = 2
		}

		/// <summary>
		/// Raw SyringeStatus codes; 0 maps to Ok and 2 to Defective.
		/// </summary>
		public enum SyringeStatusOptions
		{
			Ok = 0,
			Suspect = 1,
			Defective = 2
		}

		/// <summary>
		/// Internal, so instances can be constructed only from inside this assembly.
		/// </summary>
		internal ToolGas2500() {}
		/// <summary>
		/// Static members are not overridden, so the key returned depends on the class named at the
		/// call site, not on the object's run-time type.
		/// </summary>
		public static new string TypeName
		{
			get
			{
				return "ToolGas2500Description";
			}
		}
		/// <summary>
		/// Fetches the attribute declared on this exact class, not inherited ones, and indexes the
		/// first result. That index is valid only while the class keeps its DriverModelObject
		/// attribute; without it the getter throws IndexOutOfRangeException.
		/// </summary>
		static private DriverModelObjectAttribute Metadata
		{
			get
			{
				return (typeof(ToolGas2500).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}

		/// <summary>
		/// Shared getter shape: TryGetValue with a literal key and the property's type, returning
		/// the value on success and null on failure. The literal is independent of the property
		/// name, so both must be changed together to keep them matching.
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
		/// Int32? lets an absent entry read as null rather than collapsing to 0.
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
		/// Converts NeedleGuideType by ToString then Enum.Parse: a stored 2 becomes "2", which
		/// parses to Magn2mL. A null NeedleGuideType makes Enum.Parse throw ArgumentException, so
		/// test the raw property first when the setting might be missing.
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
		/// Same parse applied to SyringeStatus. A stored 0 gives Ok, and a missing entry throws
		/// rather than returning Ok.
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
		/// Same parse for BodyType: a stored 4 gives HsXchngNdl, and a stored 20 gives an unnamed
		/// value 20.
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
		/// Nullable so an absent flag reads as null, separate from false.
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

		/// <summary>
		/// Converts SpdeMode the same way as the other _Enum properties. A stored 1 yields Normal,
		/// a stored 0 yields None, and an absent SpdeMode throws ArgumentException instead of
		/// yielding None.
		/// </summary>
		public SpdeModeOptions SpdeMode_Enum
		{
			get
			{
				return (SpdeModeOptions)Enum.Parse(typeof(SpdeModeOptions), SpdeMode.ToString());
			}
		}

		/// <summary>
		/// Raw SPDE mode code behind SpdeMode_Enum, or null when the base holds no such entry.
		/// </summary>
		public Int32? SpdeMode
		{
			get
			{
				Int32 value;
				if (base.TryGetValue("SpdeMode", out value))
				{
					return value;
				}
				return null;
			}
		}

	}
}
