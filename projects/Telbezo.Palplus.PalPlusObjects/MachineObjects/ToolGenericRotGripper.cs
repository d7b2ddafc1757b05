/*
 * Gives a rotating gripper tool's machine-object data typed, named parameters. It repeats the
 * common tool and gripper parameters of the plain gripper and adds a RotationResetPosition. The
 * class wraps the data object given to its internal constructor. Each property builds a new
 * ParameterAccessor from this object and a name string, so reads and writes go through the
 * accessor and nothing is stored in the class. CreateUpdateObject converts the base's update
 * object back to this type.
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
	/// Pairs the class with the MachineObject kind and its own TypeName, which is distinct from the
	/// plain gripper's name.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class ToolGenericRotGripper : MachineObjectData, IToolGenericGripper
	{
	public const string TypeName = "ToolGenericRotGripperDescription";
		
	/// <summary>
	/// Internal, so only this assembly can build the wrapper; the data object is handed straight to
	/// the base.
	/// </summary>
	internal ToolGenericRotGripper(MachineObjectData dataObject)
		: base(dataObject)
	{
	}

	// Clone

	public new ToolGenericRotGripper CreateUpdateObject()
	{
		// Hides the base method to return a ToolGenericRotGripper; the base creates the update
		// object and ToModelObject retypes it.
		return base.CreateUpdateObject().ToModelObject<ToolGenericRotGripper>();
	}

	// Meta data
	private static ModelObjectAttribute Metadata
	{
		// Reads this class's own ModelObjectAttribute without inheritance; element 0 is present
		// because of the attribute above, and the as-cast yields that attribute.
		get { return (typeof(ToolGenericRotGripper).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
	}

	// Properties
	//inherited from Tool (0)
	public ParameterAccessor<Vector> CalibrationLeftHead
	{ get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); } }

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
	//ToolGenericGripper
	public ParameterAccessor<MachineObjectReference> AdapterType
	{ get { return new ParameterAccessor<MachineObjectReference>(this, "AdapterType"); } }

	/// <summary>
	/// The teaching-adapter flags and length are separate parameters; the class does not tie the
	/// mounted state to the use flag.
	/// </summary>
	public ParameterAccessor<bool> UseTeachingAdapter
	{ get { return new ParameterAccessor<bool>(this, "UseTeachingAdapter"); } }

	public ParameterAccessor<bool> TeachingAdapterMounted
	{ get { return new ParameterAccessor<bool>(this, "TeachingAdapterMounted"); } }

	public ParameterAccessor<double> TeachingAdapterLength
	{ get { return new ParameterAccessor<double>(this, "TeachingAdapterLength"); } }

	public ParameterAccessor<double> ActuationSpeed
	{ get { return new ParameterAccessor<double>(this, "ActuationSpeed"); } }

	/// <summary>
	/// The grip currents are three independent doubles, with minimums for each direction and one
	/// maximum; nothing here keeps them in order.
	/// </summary>
	public ParameterAccessor<double> MinGripCurrentInward
	{ get { return new ParameterAccessor<double>(this, "MinGripCurrentInward"); } }

	public ParameterAccessor<double> MinGripCurrentOutward
	{ get { return new ParameterAccessor<double>(this, "MinGripCurrentOutward"); } }

	public ParameterAccessor<double> MaxGripCurrent
	{ get { return new ParameterAccessor<double>(this, "MaxGripCurrent"); } }

	public ParameterAccessor<bool> HasMagnet
	{ get { return new ParameterAccessor<bool>(this, "HasMagnet"); } }

	public ParameterAccessor<bool> SupportsPlungerCalibration
	{ get { return new ParameterAccessor<bool>(this, "SupportsPlungerCalibration"); } }

	/// <summary>
	/// Each name string is the only link to the stored parameter, so renaming a property here does
	/// not rename the parameter it reads.
	/// </summary>
	public ParameterAccessor<double> InstrumentLength
	{ get { return new ParameterAccessor<double>(this, "InstrumentLength"); } }
	//ToolGenericRotGripper

	public ParameterAccessor<double> RotationResetPosition
	{ get { return new ParameterAccessor<double>(this, "RotationResetPosition"); } }

	}
}
