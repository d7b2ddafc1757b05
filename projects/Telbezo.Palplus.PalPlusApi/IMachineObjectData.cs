using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A machine object of the robot: its description, its parameters, its place in the object tree
	/// (parent and children) and its teach points.
	/// </summary>
	public interface IMachineObjectData : IParameterContainer, IXmlSerializable
	{
		/// <summary>
		/// The unique id of the object.
		/// </summary>
		Guid ObjectId { get; }

		/// <summary>
		/// The name of the description the object is built from, e.g. "AgitatorDescription".
		/// </summary>
		string DescriptionName { get; }

		/// <summary>
		/// The description the object is built from; it describes the parameters and capabilities.
		/// </summary>
		IMachineObjectDescriptionData MachineObjectDescription { get; }

		/// <summary>
		/// References to the child objects.
		/// </summary>
		IEnumerable<MachineObjectReference> Children { get; }

		/// <summary>
		/// Reference to the parent object, null for a root object.
		/// </summary>
		MachineObjectReference Parent { get; }

		/// <summary>
		/// True if the object has a parent.
		/// </summary>
		bool HasParent { get; }

		/// <summary>
		/// The state of the object on the machine.
		/// </summary>
		DataObjectState ObjectState { get; }

		/// <summary>
		/// True if the object is in the error state.
		/// </summary>
		bool HasError { get; }

		/// <summary>
		/// Gets a unique reference to this object.
		/// </summary>
		MachineObjectReference GetReference();

		/// <summary>
		/// Gets the teach points of the object for the given robot arm.
		/// </summary>
		IEnumerable<Vector> GetTeachPoints(RobotResources robotArm);

		/// <summary>
		/// Replaces the teach points of the object for the given robot arm.
		/// </summary>
		void SetTeachPoints(RobotResources robotArm, IEnumerable<Vector> teachPoints);

		/// <summary>
		/// Creates a copy of this object whose changes can be saved with IMachineDataService.SaveMachineObject.
		/// </summary>
		IMachineObjectData CreateUpdateObject();

		/// <summary>
		/// Creates an update copy of this object (see <see cref="CreateUpdateObject()"/>) that carries a new name;
		/// IMachineDataService.SaveMachineObject then saves the object under that name.
		/// </summary>
		IMachineObjectData CreateUpdateObject(string name);

		/// <summary>
		/// True if a value has been set for the parameter (a parameter that only has a default returns false).
		/// </summary>
		bool IsSet(string parameterName);
	}
}
