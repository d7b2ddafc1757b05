/*
 * Gives a generic tool's machine-object data typed, named parameters for calibration, liquid,
 * needle, syringe and V/W drive settings. The class wraps the MachineObjectData given to its
 * internal constructor and passes it to the base. It adds no fields of its own. Each property
 * returns a new ParameterAccessor built from this object and a parameter name, so no value is
 * cached here. CreateUpdateObject returns the base's update object as a ToolGeneric, and the
 * ModelObject attribute ties the class to its TypeName.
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
	/// Marks the class as a MachineObject model type under the TypeName constant; Metadata below
	/// reads this same attribute back by reflection.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class ToolGeneric : MachineObjectData, IToolDilutor, IToolNeedle, IClipHolder, IToolLiquid
	{
	/// <summary>
	/// Must be const so it can be used as the attribute argument above; changing the string changes
	/// the name the attribute carries for this type.
	/// </summary>
	public const string TypeName = "ToolGenericDescription";
		
	/// <summary>
	/// Internal, so only code in this assembly can wrap a data object in this type; the wrapped
	/// data goes straight to the base.
	/// </summary>
	internal ToolGeneric(MachineObjectData dataObject)
		: base(dataObject)
	{
	}

	// Clone

	public new ToolGeneric CreateUpdateObject()
	{
		// Declared with new to hide the base method, so callers get a ToolGeneric rather than the
		// base type: the base builds the update object and ToModelObject turns it into this class.
		return base.CreateUpdateObject().ToModelObject<ToolGeneric>();
	}

	// Meta data
	private static ModelObjectAttribute Metadata
	{
		// Takes element 0 of the non-inherited ModelObjectAttribute list, which is present because
		// the class carries that attribute; on a type without it the index would throw rather than
		// yield null.
		get { return (typeof(ToolGeneric).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
	}

	// Properties
	//inherited from Tool (0)
	public ParameterAccessor<Vector> CalibrationLeftHead
	{ get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }

	/// <summary>
	/// Each accessor is created fresh on every read and keyed only by its string literal, so a
	/// misspelt parameter name still compiles.
	/// </summary>
	public ParameterAccessor<Vector> CalibrationRightHead
	{ get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); } }
			
	/// <summary>
	/// The reference point ids are plain ints, one per head, alongside the calibration vectors;
	/// nothing in this class checks that the two agree.
	/// </summary>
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
	/// Values such as SyringeStatus, BodyType and NeedleGuideType are raw ints; their meaning is
	/// not defined in this class.
	/// </summary>
	public ParameterAccessor<int> SyringeStatus
	{ get { return new ParameterAccessor<int>(this, "SyringeStatus"); } }

	public ParameterAccessor<string> PlungerTip
	{ get { return new ParameterAccessor<string>(this, "PlungerTip"); } }

	public ParameterAccessor<int> BodyType
	{ get { return new ParameterAccessor<int>(this, "BodyType"); } }

	/// <summary>
	/// The four stroke parameters are stored independently: RemainingStrokes is not computed here
	/// from StrokesCount and MaximumStrokesCount, so any relation between them must be kept by
	/// whoever writes them.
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
	/// The expiry values are likewise independent ints, and FirstUsageDate is held as a string that
	/// is not parsed here.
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
	
	//ToolGeneric

	public ParameterAccessor<MachineObjectReference> GenericToolType
	{ get { return new ParameterAccessor<MachineObjectReference>(this, "GenericToolType"); } }

	/// <summary>
	/// SyringeType, Dilutor and NeedleType are typed MachineObjectReference, so they hold a
	/// reference value to another machine object rather than that object's parameters.
	/// </summary>
	public ParameterAccessor<MachineObjectReference> SyringeType
	{ get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); } }

	public ParameterAccessor<double> InstrumentLength
	{ get { return new ParameterAccessor<double>(this, "InstrumentLength"); } }

	/// <summary>
	/// The park, idle and homing values are separate doubles for the V and W drives; only W has a
	/// homing direction, stored as a bool.
	/// </summary>
	public ParameterAccessor<double> DriveVParkPosition
	{ get { return new ParameterAccessor<double>(this, "DriveVParkPosition"); } }

	public ParameterAccessor<double> DriveVIdlePosition
	{ get { return new ParameterAccessor<double>(this, "DriveVIdlePosition"); } }

	public ParameterAccessor<double> DriveWParkPosition
	{ get { return new ParameterAccessor<double>(this, "DriveWParkPosition"); } }

	public ParameterAccessor<double> DriveVHomingCurrent
	{ get { return new ParameterAccessor<double>(this, "DriveVHomingCurrent"); } }

	public ParameterAccessor<double> DriveWHomingCurrent
	{ get { return new ParameterAccessor<double>(this, "DriveWHomingCurrent"); } }

	public ParameterAccessor<bool> DriveWHomingDirection
	{ get { return new ParameterAccessor<bool>(this, "DriveWHomingDirection"); } }

	public ParameterAccessor<bool> PlungerPresent
	{ get { return new ParameterAccessor<bool>(this, "PlungerPresent"); } }

	public ParameterAccessor<bool> SupportsPlungerCalibration
	{ get { return new ParameterAccessor<bool>(this, "SupportsPlungerCalibration"); } }

	public ParameterAccessor<double> TransferTubeVolume
	{ get { return new ParameterAccessor<double>(this, "TransferTubeVolume"); } }

	public ParameterAccessor<MachineObjectReference> Dilutor
	{ get { return new ParameterAccessor<MachineObjectReference>(this, "Dilutor"); } }

	/// <summary>
	/// The X-axis bounds are two separate parameters; this class does not check their order.
	/// </summary>
	public ParameterAccessor<double> XAxisLowerBoundary
	{ get { return new ParameterAccessor<double>(this, "XAxisLowerBoundary"); } }

	public ParameterAccessor<double> XAxisUpperBoundary
	{ get { return new ParameterAccessor<double>(this, "XAxisUpperBoundary"); } }

	public ParameterAccessor<MachineObjectReference> NeedleType
	{ get { return new ParameterAccessor<MachineObjectReference>(this, "NeedleType"); } }

	}
}
