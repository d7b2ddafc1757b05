/*
 * Exposes the stored state of a gas syringe gripper tool as typed, read-only properties. Each
 * property reads the value under a key equal to its name through TryGetValue and yields null when
 * that lookup fails. Several settings are stored as integer codes. For these, a nested enum and an
 * _Enum companion property turn the int? into a named option by formatting it as text and parsing
 * that text with Enum.Parse. The raw int? accessor tolerates a missing value, but the _Enum
 * property needs the value to be present. No state is kept here, so each read is a fresh lookup.
 */
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using System;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	public partial class ToolGasGSTGrp
	{
		#region Explicit accessors
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("Volume", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Length
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("Length", out result)) return result; return null; }
		}


		public string Type
		{
			get { string result; if (TryGetValue("Type", out result)) return result; return null; }
		}


		public string Location
		{
			get { string result; if (TryGetValue("Location", out result)) return result; return null; }
		}


		public IModuleReference SyringeHeaterReference
		{
			// Links to other modules come back as IModuleReference, and the result is null when no
			// reference is stored.
			get { IModuleReference result; if (TryGetValue("SyringeHeaterReference", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleLength
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("NeedleLength", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationLeftHead
		{
			// Calibration is kept separately for each head as a EuclideanVector, and each head has
			// its own reference point id.
			get { Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector result; if (TryGetValue("CalibrationLeftHead", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationRightHead
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector result; if (TryGetValue("CalibrationRightHead", out result)) return result; return null; }
		}


		public int? ReferencePointIdLeftHead
		{
			get { int result; if (TryGetValue("ReferencePointIdLeftHead", out result)) return result; return default(int?); }
		}


		public int? ReferencePointIdRightHead
		{
			get { int result; if (TryGetValue("ReferencePointIdRightHead", out result)) return result; return default(int?); }
		}


		public string DisplayLocation
		{
			get { string result; if (TryGetValue("DisplayLocation", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity MountingPlateThickness
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("MountingPlateThickness", out result)) return result; return null; }
		}


		public int? ToolMapId
		{
			get { int result; if (TryGetValue("ToolMapId", out result)) return result; return default(int?); }
		}


		public int? CouplingCount
		{
			get { int result; if (TryGetValue("CouplingCount", out result)) return result; return default(int?); }
		}


		public string ReservedParkSlot
		{
			get { string result; if (TryGetValue("ReservedParkSlot", out result)) return result; return null; }
		}


		public string Gauge
		{
			get { string result; if (TryGetValue("Gauge", out result)) return result; return null; }
		}


		public string PointStyle
		{
			get { string result; if (TryGetValue("PointStyle", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScaleLength
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("ScaleLength", out result)) return result; return null; }
		}


		/// <summary>
		/// Members match the stored int by value, not by position. Magn10or20mL is 1 and Magn2mL is
		/// 2 despite their order, Magn40mL is 14, and the gripper entries sit at 1001 and 1002.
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

		public NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			// The int? is formatted as decimal text and parsed back. A stored 1001 becomes "1001"
			// and maps to Gripper6mm. A number with no named member, such as 5, still parses and
			// yields an unnamed enum value. When NeedleGuideType is null, ToString gives an empty
			// string and Enum.Parse throws ArgumentException, so check the int? first.
			get { return (NeedleGuideTypeOptions) Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()); }
		}

		public int? NeedleGuideType
		{
			get { int result; if (TryGetValue("NeedleGuideType", out result)) return result; return default(int?); }
		}


		public string ProductNumber
		{
			get { string result; if (TryGetValue("ProductNumber", out result)) return result; return null; }
		}


		public enum SyringeStatusOptions
		{
			Ok = 0,
			Suspect = 1,
			Defective = 2,
		}

		public SyringeStatusOptions SyringeStatus_Enum
		{
			// This uses the same text round trip as NeedleGuideType_Enum: a stored 2 reads as
			// Defective, and a missing SyringeStatus throws ArgumentException.
			get { return (SyringeStatusOptions) Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString()); }
		}

		public int? SyringeStatus
		{
			get { int result; if (TryGetValue("SyringeStatus", out result)) return result; return default(int?); }
		}


		/// <summary>
		/// plunger tip type
		/// </summary>
		public string PlungerTip
		{
			get { string result; if (TryGetValue("PlungerTip", out result)) return result; return null; }
		}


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
			/// BT_13 through BT_17 are named only by number, and a stored 13 to 17 maps to them by
			/// value.
			/// </summary>
			BT_13 = 13,
			BT_14 = 14,
			BT_15 = 15,
			BT_16 = 16,
			BT_17 = 17,
		}

		public BodyTypeOptions BodyType_Enum
		{
			// A stored 9 parses to GstLiqFixNdl. A null BodyType throws on parse, just as the
			// other _Enum properties do.
			get { return (BodyTypeOptions) Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString()); }
		}

		public int? BodyType
		{
			get { int result; if (TryGetValue("BodyType", out result)) return result; return default(int?); }
		}


		public int? StrokesCount
		{
			// The stroke counters are separate stored values. These getters do not compute
			// RemainingStrokes or StrokesAboveMaximum from StrokesCount and MaximumStrokesCount,
			// so the four can disagree.
			get { int result; if (TryGetValue("StrokesCount", out result)) return result; return default(int?); }
		}


		public int? MaximumStrokesCount
		{
			get { int result; if (TryGetValue("MaximumStrokesCount", out result)) return result; return default(int?); }
		}


		public int? RemainingStrokes
		{
			get { int result; if (TryGetValue("RemainingStrokes", out result)) return result; return default(int?); }
		}


		public int? StrokesAboveMaximum
		{
			get { int result; if (TryGetValue("StrokesAboveMaximum", out result)) return result; return default(int?); }
		}


		public int? ExpiryDuration
		{
			get { int result; if (TryGetValue("ExpiryDuration", out result)) return result; return default(int?); }
		}


		public int? DaysTillExpiry
		{
			// DaysTillExpiry and ExpiredDays are read as stored. They are not derived here from
			// ExpiryDuration or FirstUsageDate.
			get { int result; if (TryGetValue("DaysTillExpiry", out result)) return result; return default(int?); }
		}


		public int? ExpiredDays
		{
			get { int result; if (TryGetValue("ExpiredDays", out result)) return result; return default(int?); }
		}


		public string FirstUsageDate
		{
			// The date is returned as raw text, and no date parsing happens in this getter.
			get { string result; if (TryGetValue("FirstUsageDate", out result)) return result; return null; }
		}


		public string UserDescription1
		{
			get { string result; if (TryGetValue("UserDescription1", out result)) return result; return null; }
		}


		public string UserDescription2
		{
			get { string result; if (TryGetValue("UserDescription2", out result)) return result; return null; }
		}


		public bool? IsNeedleExchangeable
		{
			get { bool result; if (TryGetValue("IsNeedleExchangeable", out result)) return result; return default(bool?); }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity WearLevel
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("WearLevel", out result)) return result; return null; }
		}


		public bool? EmptySyringeOnReset
		{
			get { bool result; if (TryGetValue("EmptySyringeOnReset", out result)) return result; return default(bool?); }
		}


		public IModuleReference SyringeType
		{
			// The syringe type is held as a module reference, not as a typed syringe type object.
			get { IModuleReference result; if (TryGetValue("SyringeType", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity InstrumentLength
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("InstrumentLength", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReleaseBurstForce
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("ReleaseBurstForce", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReleaseBurstDuration
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("ReleaseBurstDuration", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReleaseForce
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("ReleaseForce", out result)) return result; return null; }
		}


		public enum StatusOptions
		{
			Unknown = 0,
			Release = 1,
			Grip = 2,
		}

		public StatusOptions Status_Enum
		{
			// A stored 2 reads as Grip and 0 reads as Unknown. A missing Status throws
			// ArgumentException instead of falling back to Unknown.
			get { return (StatusOptions) Enum.Parse(typeof(StatusOptions), Status.ToString()); }
		}

		public int? Status
		{
			get { int result; if (TryGetValue("Status", out result)) return result; return default(int?); }
		}


		public bool? SupportsPlungerCalibration
		{
			// A missing setting yields null, which is distinct from a stored false.
			get { bool result; if (TryGetValue("SupportsPlungerCalibration", out result)) return result; return default(bool?); }
		}


		#endregion
	}
}
