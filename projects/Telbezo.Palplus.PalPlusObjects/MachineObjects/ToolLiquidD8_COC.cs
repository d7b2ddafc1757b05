/*
 * Typed description of a mounted liquid tool, exposing per-head calibration, placement, syringe
 * data, and wear and expiry tracking as named parameters over a machine-object record. Instances
 * are created only inside the assembly from an existing MachineObjectData. Every getter returns a
 * new ParameterAccessor bound to this object under a key equal to the property name. The class
 * stores each value separately and computes none from another, so related counters and dates stay
 * consistent only if they are written together. SyringeType links to a separate machine object by
 * reference.
 */
using System;
using System.Reflection;
using System.Linq.Expressions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    ///	<summary>
    ///	 - DisplayLocation: The default value must be right hand side (RightHand.String). If you change the default value, o. the Z-axis will not be updated anymore.
    ///	 - SyringeStatus: Mot IDLE-null, READY-1, EMPTY-2, FILLED-3, ACTIVE-4, FINISHED-5)
    ///	 - BodyType: To identify whether syringe body type is Glass (Glass object).
    ///	</summary>
	[ModelObject(ModelObjectType.MachineObject, "ToolLiquidD8_COCDescription")]
	public class ToolLiquidD8_COC: MachineObjectData, Telbezo.Palplus.PalPlusObjects.MachineObjects.IToolLiquid {
		public const string TypeName = "ToolLiquidD8_COCDescription";
		internal ToolLiquidD8_COC(MachineObjectData dataObject) 
		    : base(dataObject)
		{
		}
		public ToolLiquidD8_COC CreateUpdateObject() 
		{ 
			// Retypes the base update object so changes prepared on it can use these tool
			// accessors.
			return base.CreateUpdateObject().ToModelObject<ToolLiquidD8_COC>(); 
		}
		
		private static ModelObjectAttribute Metadata { get { return typeof(ToolLiquidD8_COC).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }
		/// <summary>
		/// Calibration vectors and reference point ids come in left-head and right-head pairs, one
		/// of each per head.
		/// </summary>
		public ParameterAccessor<Vector> CalibrationLeftHead { get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }
		public ParameterAccessor<Vector> CalibrationRightHead { get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); } }
		public ParameterAccessor<int> ReferencePointIdLeftHead { get { return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead"); } }
		public ParameterAccessor<int> ReferencePointIdRightHead { get { return new ParameterAccessor<int>(this, "ReferencePointIdRightHead"); } }
		/// <summary>
		/// Location and DisplayLocation are separate strings; setting one does not change the other
		/// in this class.
		/// </summary>
		public ParameterAccessor<string> Location { get { return new ParameterAccessor<string>(this, "Location"); } }
		public ParameterAccessor<string> DisplayLocation { get { return new ParameterAccessor<string>(this, "DisplayLocation"); } }
		public ParameterAccessor<double> Length { get { return new ParameterAccessor<double>(this, "Length"); } }
		public ParameterAccessor<double> MountingPlateThickness { get { return new ParameterAccessor<double>(this, "MountingPlateThickness"); } }
		public ParameterAccessor<int> ToolMapId { get { return new ParameterAccessor<int>(this, "ToolMapId"); } }
		public ParameterAccessor<int> CouplingCount { get { return new ParameterAccessor<int>(this, "CouplingCount"); } }
		/// <summary>
		/// ReservedParkSlot is held as a string, not a MachineObjectReference, so it names a slot
		/// by text.
		/// </summary>
		public ParameterAccessor<string> ReservedParkSlot { get { return new ParameterAccessor<string>(this, "ReservedParkSlot"); } }
		public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }
		public ParameterAccessor<string> Gauge { get { return new ParameterAccessor<string>(this, "Gauge"); } }
		public ParameterAccessor<double> NeedleLength { get { return new ParameterAccessor<double>(this, "NeedleLength"); } }
		public ParameterAccessor<string> PointStyle { get { return new ParameterAccessor<string>(this, "PointStyle"); } }
		public ParameterAccessor<double> ScaleLength { get { return new ParameterAccessor<double>(this, "ScaleLength"); } }
		public ParameterAccessor<int> NeedleGuideType { get { return new ParameterAccessor<int>(this, "NeedleGuideType"); } }
		public ParameterAccessor<string> ProductNumber { get { return new ParameterAccessor<string>(this, "ProductNumber"); } }
		public ParameterAccessor<int> SyringeStatus { get { return new ParameterAccessor<int>(this, "SyringeStatus"); } }
		public ParameterAccessor<string> PlungerTip { get { return new ParameterAccessor<string>(this, "PlungerTip"); } }
		public ParameterAccessor<int> BodyType { get { return new ParameterAccessor<int>(this, "BodyType"); } }
		/// <summary>
		/// StrokesCount, MaximumStrokesCount, RemainingStrokes and StrokesAboveMaximum are four
		/// independent parameters; for example, raising StrokesCount from 10 to 11 leaves
		/// RemainingStrokes unchanged unless it is written too.
		/// </summary>
		public ParameterAccessor<int> StrokesCount { get { return new ParameterAccessor<int>(this, "StrokesCount"); } }
		public ParameterAccessor<int> MaximumStrokesCount { get { return new ParameterAccessor<int>(this, "MaximumStrokesCount"); } }
		public ParameterAccessor<int> RemainingStrokes { get { return new ParameterAccessor<int>(this, "RemainingStrokes"); } }
		public ParameterAccessor<int> StrokesAboveMaximum { get { return new ParameterAccessor<int>(this, "StrokesAboveMaximum"); } }
		/// <summary>
		/// ExpiryDuration, DaysTillExpiry and ExpiredDays are likewise stored integers with no
		/// computation here, and FirstUsageDate is plain text, so no date parsing happens in this
		/// class.
		/// </summary>
		public ParameterAccessor<int> ExpiryDuration { get { return new ParameterAccessor<int>(this, "ExpiryDuration"); } }
		public ParameterAccessor<int> DaysTillExpiry { get { return new ParameterAccessor<int>(this, "DaysTillExpiry"); } }
		public ParameterAccessor<int> ExpiredDays { get { return new ParameterAccessor<int>(this, "ExpiredDays"); } }
		public ParameterAccessor<string> FirstUsageDate { get { return new ParameterAccessor<string>(this, "FirstUsageDate"); } }
		public ParameterAccessor<string> UserDescription1 { get { return new ParameterAccessor<string>(this, "UserDescription1"); } }
		public ParameterAccessor<string> UserDescription2 { get { return new ParameterAccessor<string>(this, "UserDescription2"); } }
		public ParameterAccessor<bool> IsNeedleExchangeable { get { return new ParameterAccessor<bool>(this, "IsNeedleExchangeable"); } }
		/// <summary>
		/// WearLevel is a double, unlike the integer stroke and day counters above.
		/// </summary>
		public ParameterAccessor<double> WearLevel { get { return new ParameterAccessor<double>(this, "WearLevel"); } }
		/// <summary>
		/// Holds a reference to a syringe type machine object; values such as Gauge or NeedleLength
		/// on this tool are separate parameters and are not read through this reference here.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> SyringeType { get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); } }
		public ParameterAccessor<double> InstrumentLength { get { return new ParameterAccessor<double>(this, "InstrumentLength"); } }
	}
}
