/*
 * Gives the machine-object data of one tool model typed, named parameters covering common tool
 * placement, liquid volume, needle and syringe wear and expiry, fan state and syringe type. The
 * class wraps the data object passed to its internal constructor. Each property returns a new
 * ParameterAccessor holding this object and a parameter name. CreateUpdateObject returns the
 * base's update object retyped as this class, and the ModelObject attribute links the class to its
 * TypeName.
 */
using System.Linq;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Registers the class as a MachineObject model type under TypeName; Metadata reads the
	/// attribute back.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class ToolItex1300 : MachineObjectData, IToolItex
	{
	public const string TypeName = "ToolItex1300Description";
		
	/// <summary>
	/// Internal, so only this assembly can wrap a MachineObjectData as this tool; the class adds no
	/// fields.
	/// </summary>
	internal ToolItex1300(MachineObjectData dataObject)
		: base(dataObject)
	{
	}

	// Clone

	public new ToolItex1300 CreateUpdateObject()
	{
		// Hides the base method with new so callers receive a ToolItex1300; ToModelObject converts
		// the base result.
		return base.CreateUpdateObject().ToModelObject<ToolItex1300>();
	}

	// Meta data
	private static ModelObjectAttribute Metadata
	{
		// Element 0 of the non-inherited attribute list is the attribute declared above; a type
		// without it would throw on the index.
		get { return (typeof(ToolItex1300).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
	}

	// Properties
	//inherited from Tool (0)
	public ParameterAccessor<Vector> CalibrationLeftHead
	{ get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }

	/// <summary>
	/// Calibration is kept as one Vector per head, each with its own reference point id below.
	/// </summary>
	public ParameterAccessor<Vector> CalibrationRightHead
	{ get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); } }
			
	public ParameterAccessor<int> ReferencePointIdLeftHead
	{ get { return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead"); } }

	public ParameterAccessor<int> ReferencePointIdRightHead
	{ get { return new ParameterAccessor<int>(this, "ReferencePointIdRightHead"); } }

	public ParameterAccessor<string> Location
	{ get { return new ParameterAccessor<string>(this, "Location"); } }

	public ParameterAccessor<string> DisplayLocation
	{ get { return new ParameterAccessor<string>(this, "DisplayLocation"); } }

	public ParameterAccessor<double> Length
	{ get { return new ParameterAccessor<double>(this, "Length"); } }

	public ParameterAccessor<double> MountingPlateThickness
	{ get { return new ParameterAccessor<double>(this, "MountingPlateThickness"); } }

	public ParameterAccessor<int> ToolMapId
	{ get { return new ParameterAccessor<int>(this, "ToolMapId"); } }

	public ParameterAccessor<int> CouplingCount
	{ get { return new ParameterAccessor<int>(this, "CouplingCount"); } }

	public ParameterAccessor<string> ReservedParkSlot
	{ get { return new ParameterAccessor<string>(this, "ReservedParkSlot"); } }
	//inherited from ToolLiquid (2)
	public ParameterAccessor<double> Volume
	{ get { return new ParameterAccessor<double>(this, "Volume"); } }


	//ToolNeedle
	public ParameterAccessor<string> Gauge
	{ get { return new ParameterAccessor<string>(this, "Gauge"); } }

	/// <summary>
	/// The needle dimensions are doubles, while Gauge and PointStyle are free strings not validated
	/// here.
	/// </summary>
	public ParameterAccessor<double> NeedleLength
	{ get { return new ParameterAccessor<double>(this, "NeedleLength"); } }

	public ParameterAccessor<string> PointStyle
	{ get { return new ParameterAccessor<string>(this, "PointStyle"); } }

	public ParameterAccessor<double> ScaleLength
	{ get { return new ParameterAccessor<double>(this, "ScaleLength"); } }

	public ParameterAccessor<int> NeedleGuideType
	{ get { return new ParameterAccessor<int>(this, "NeedleGuideType"); } }
		//inherited throug ToolNeedleAndPlugerStrategy (4)
	public ParameterAccessor<string> ProductNumber
	{ get { return new ParameterAccessor<string>(this, "ProductNumber"); } }

	/// <summary>
	/// SyringeStatus and BodyType are raw ints whose meaning is not defined in this class.
	/// </summary>
	public ParameterAccessor<int> SyringeStatus
	{ get { return new ParameterAccessor<int>(this, "SyringeStatus"); } }

	public ParameterAccessor<string> PlungerTip
	{ get { return new ParameterAccessor<string>(this, "PlungerTip"); } }

	public ParameterAccessor<int> BodyType
	{ get { return new ParameterAccessor<int>(this, "BodyType"); } }

	/// <summary>
	/// StrokesCount, MaximumStrokesCount, RemainingStrokes and StrokesAboveMaximum are four stored
	/// values; none is computed from the others here, so a writer must keep them consistent.
	/// </summary>
	public ParameterAccessor<int> StrokesCount
	{ get { return new ParameterAccessor<int>(this, "StrokesCount"); } }

	public ParameterAccessor<int> MaximumStrokesCount
	{ get { return new ParameterAccessor<int>(this, "MaximumStrokesCount"); } }

	public ParameterAccessor<int> RemainingStrokes
	{ get { return new ParameterAccessor<int>(this, "RemainingStrokes"); } }

	public ParameterAccessor<int> StrokesAboveMaximum
	{ get { return new ParameterAccessor<int>(this, "StrokesAboveMaximum"); } }

	/// <summary>
	/// ExpiryDuration, DaysTillExpiry and ExpiredDays are also independent ints, and FirstUsageDate
	/// is a string that is not parsed here.
	/// </summary>
	public ParameterAccessor<int> ExpiryDuration
	{ get { return new ParameterAccessor<int>(this, "ExpiryDuration"); } }

	public ParameterAccessor<int> DaysTillExpiry
	{ get { return new ParameterAccessor<int>(this, "DaysTillExpiry"); } }

	public ParameterAccessor<int> ExpiredDays
	{ get { return new ParameterAccessor<int>(this, "ExpiredDays"); } }

	public ParameterAccessor<string> FirstUsageDate
	{ get { return new ParameterAccessor<string>(this, "FirstUsageDate"); } }

	public ParameterAccessor<string> UserDescription1
	{ get { return new ParameterAccessor<string>(this, "UserDescription1"); } }

	public ParameterAccessor<string> UserDescription2
	{ get { return new ParameterAccessor<string>(this, "UserDescription2"); } }

	public ParameterAccessor<bool> IsNeedleExchangeable
	{ get { return new ParameterAccessor<bool>(this, "IsNeedleExchangeable"); } }
		//ToolNeedle
	public ParameterAccessor<double> WearLevel
	{ get { return new ParameterAccessor<double>(this, "WearLevel"); } }
	//ToolItex1300
	public ParameterAccessor<int> FanState
	{ get { return new ParameterAccessor<int>(this, "FanState"); } }

	/// <summary>
	/// EmptySyringeOnReset is only a stored flag here; nothing in this class acts on it during a
	/// reset.
	/// </summary>
	public ParameterAccessor<bool> EmptySyringeOnReset
	{ get { return new ParameterAccessor<bool>(this, "EmptySyringeOnReset"); } }

	/// <summary>
	/// SyringeType is a MachineObjectReference, so it points to another machine object rather than
	/// holding syringe parameters itself.
	/// </summary>
	public ParameterAccessor<MachineObjectReference> SyringeType
	{ get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); } }

	public ParameterAccessor<double> InstrumentLength
	{ get { return new ParameterAccessor<double>(this, "InstrumentLength"); } }


	}
}
