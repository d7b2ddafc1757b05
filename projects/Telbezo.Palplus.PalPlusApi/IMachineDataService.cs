using System;
using System.Collections.Generic;
using System.IO;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Access to the configuration of a machine: its machine objects, the descriptions of objects, capabilities and
	/// activities, templates, teach points and calibrations.
	/// </summary>
	public interface IMachineDataService : IService
	{
		/// <summary>
		/// Raised when a machine object was created, modified or deleted.
		/// </summary>
		event EventHandler<MachineObjectEventArgs> MachineObjectChanged;

		/// <summary>
		/// True if the service works on a cached copy of the configuration (which allows to validate against it).
		/// </summary>
		bool UsesConfigurationCache { get; }

		#region Machine objects

		/// <summary>
		/// Gets a machine object, null if there is none.
		/// </summary>
		IMachineObjectData GetMachineObject(MachineObjectReference reference);

		/// <summary>
		/// Gets a machine object with the parameters of the fragment, null if there is none.
		/// </summary>
		IMachineObjectData GetMachineObject(MachineObjectReference reference, ParameterFragment fragment);

		/// <summary>
		/// Gets a machine object with the parameters of the fragment, null if there is none.
		/// </summary>
		/// <param name="reference">The object.</param>
		/// <param name="fragment">The parameters to read.</param>
		/// <param name="bypassCache">True to read the values from the machine instead of a cache.</param>
		IMachineObjectData GetMachineObject(MachineObjectReference reference, ParameterFragment fragment, bool bypassCache);

		/// <summary>
		/// Gets a machine object by its id, null if there is none.
		/// </summary>
		IMachineObjectData GetMachineObject(Guid objectId, ParameterFragment fragment);

		/// <summary>
		/// Gets the root machine objects.
		/// </summary>
		IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment fragment);

		/// <summary>
		/// Gets the root machine objects, or all machine objects if recursive.
		/// </summary>
		IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment fragment, bool recursive);

		/// <summary>
		/// Gets the machine objects the reference matches (by object, description or capability).
		/// </summary>
		IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference reference);

		/// <summary>
		/// Gets the machine objects the reference matches (by object, description or capability).
		/// </summary>
		IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference reference, ParameterFragment fragment);

		/// <summary>
		/// Gets the machine objects the reference matches (by object, description or capability); with recursive,
		/// the whole tree is searched, otherwise the root objects only.
		/// </summary>
		IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference reference, ParameterFragment fragment, bool recursive);

		/// <summary>
		/// Gets the machine objects with the name (names need not be unique). Several names form a path from a root
		/// object down to the wanted objects, e.g. "Tray Holder", "Slot1".
		/// </summary>
		IEnumerable<IMachineObjectData> GetMachineObjectByName(params string[] namePath);

		/// <summary>
		/// Gets references to the machine objects the reference matches.
		/// </summary>
		IEnumerable<MachineObjectReference> GetMachineObjectsReferences(MachineObjectReference reference);

		/// <summary>
		/// Gets references to the objects that may be assigned to a reference parameter of the object.
		/// </summary>
		IEnumerable<MachineObjectReference> GetMatchingObjects(MachineObjectReference reference, IParameterDescription<MachineObjectReference> parameterDescription);

		/// <summary>
		/// True if the machine object exists.
		/// </summary>
		bool HasMachineObject(MachineObjectReference reference);

		/// <summary>
		/// Gets the names of the objects from the root down to the object.
		/// </summary>
		IEnumerable<string> GetMachineObjectPath(MachineObjectReference reference);

		/// <summary>
		/// Gets the parent of the object, null for a root object.
		/// </summary>
		IMachineObjectData GetMachineObjectParent(IMachineObjectData child, ParameterFragment fragment);

		/// <summary>
		/// Gets the tree of references below the root object of the object.
		/// </summary>
		MachineObjectTree GetMachineObjectTree(MachineObjectReference reference);

		/// <summary>
		/// Gets the trees of references below each root object.
		/// </summary>
		IEnumerable<MachineObjectTree> GetMachineObjectTrees();

		/// <summary>
		/// Gets the spaces the robot must not enter.
		/// </summary>
		IEnumerable<InaccessibleSpaceData> GetObstacles();

		#endregion

		#region Descriptions

		/// <summary>
		/// Gets the description with the name, null if there is none.
		/// </summary>
		IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName);

		IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions();

		IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptionsByCapability(string capability);

		/// <summary>
		/// Gets the descriptions of the objects that may be created as children of the object.
		/// </summary>
		IEnumerable<IMachineObjectDescriptionData> GetSupportedMachineObjectChildren(MachineObjectReference reference);

		/// <summary>
		/// Gets the description of an available activity, null if there is none.
		/// </summary>
		IActivityDescriptionData GetActivityDescription(string activityName);

		/// <summary>
		/// Gets the description of an activity, null if there is none.
		/// </summary>
		/// <param name="activityName">The name of the activity.</param>
		/// <param name="includeUnavailable">True to include activities the current configuration cannot run.</param>
		IActivityDescriptionData GetActivityDescription(string activityName, bool includeUnavailable);

		IEnumerable<IActivityDescriptionData> GetActivityDescriptions();

		IEnumerable<IActivityDescriptionData> GetActivityDescriptions(bool includeUnavailable);

		/// <summary>
		/// Gets the utility activities of the object (e.g. priming a wash station).
		/// </summary>
		IEnumerable<IActivityDescriptionData> GetUtilityActivities(MachineObjectReference reference);

		/// <summary>
		/// True if the activity can run with the current configuration.
		/// </summary>
		bool CheckActivityAvailability(string activityName);

		/// <summary>
		/// Gets the description of the capability, null if there is none.
		/// </summary>
		ICapabilityDescriptionData GetCapabilityDescription(string capabilityName);

		IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions();

		#endregion

		#region Changes

		/// <summary>
		/// Saves the changes of an object (usually an update object, see IMachineObjectData.CreateUpdateObject).
		/// </summary>
		void SaveMachineObject(IMachineObjectData machineObject);

		/// <summary>
		/// Creates a root object; the reference gives the description and the name.
		/// </summary>
		IMachineObjectData CreateMachineObject(MachineObjectReference reference);

		/// <summary>
		/// Creates an object below the parent; the reference gives the description and the name.
		/// </summary>
		IMachineObjectData CreateMachineObject(MachineObjectReference reference, MachineObjectReference parent);

		/// <summary>
		/// Copies an object (with its children); the target reference gives the description and the new name.
		/// </summary>
		IMachineObjectData CopyMachineObject(MachineObjectReference source, MachineObjectReference target);

		/// <summary>
		/// Deletes an object with its children.
		/// </summary>
		void DeleteMachineObject(MachineObjectReference reference);

		/// <summary>
		/// Generates an unused name for a new object of the referenced description.
		/// </summary>
		string GenerateObjectName(MachineObjectReference reference);

		/// <summary>
		/// Resets the parameters of the object to their defaults.
		/// </summary>
		void ResetMachineObjectParameters(MachineObjectReference reference, IEnumerable<IParameterDescription> parameterDescriptions);

		/// <summary>
		/// Writes the configuration to the persistent storage.
		/// </summary>
		void PersistMachineConfiguration();

		/// <summary>
		/// Sets a software input signal.
		/// </summary>
		void SetSignal(MachineObjectReference signal, bool state);

		#endregion

		#region Teaching and calibration

		/// <summary>
		/// Stores the teach points of the object for a robot arm.
		/// </summary>
		void Teach(RobotResources robotArm, MachineObjectReference reference, IEnumerable<Vector> teachPoints);

		/// <summary>
		/// Sets the teaching reference point of the robot.
		/// </summary>
		void SetTeachingReference(Vector teachingReference);

		/// <summary>
		/// Resets the teach points of all objects.
		/// </summary>
		void ResetTeachPoints();

		/// <summary>
		/// Resets the teach points and calibrations of the object with the name and of its children.
		/// </summary>
		void ResetTeachingAndCalibration(string objectName);

		/// <summary>
		/// Stores the calibration of a tool on a robot arm.
		/// </summary>
		/// <param name="robotArm">The robot arm.</param>
		/// <param name="tool">The tool.</param>
		/// <param name="compensation">The offset of the tool.</param>
		/// <param name="referencePointId">The reference point the tool was calibrated on.</param>
		void SetToolCalibration(RobotResources robotArm, MachineObjectReference tool, Vector compensation, int referencePointId);

		/// <summary>
		/// Mounts, unmounts, or restores the teaching adapter of the last tool it was used with.
		/// </summary>
		void ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction action);

		/// <summary>
		/// Mounts or unmounts the teaching adapter of the tool.
		/// </summary>
		void ExecuteToolTeachingAdapterAction(MachineObjectReference tool, ToolTeachingAdapterAction action);

		/// <summary>
		/// Sets where the magnet plate of a stack drawer is.
		/// </summary>
		void SetStackDrawerMagnetPlateLocation(MachineObjectReference drawer, StackDrawerMagnetPlateLocation location);

		#endregion

		#region Templates and device configurations

		/// <summary>
		/// Exports the objects as templates to the template folder.
		/// </summary>
		void ExportTemplates(IEnumerable<MachineObjectReference> references);

		/// <summary>
		/// Reads the templates of a folder (the template folder for an empty path).
		/// </summary>
		IEnumerable<IMachineObjectData> ImportTemplates(string path);

		/// <summary>
		/// Adds imported templates to the configuration.
		/// </summary>
		void RegisterTemplates(IEnumerable<MachineObjectReference> templates);

		void ExportDeviceConfig(IEnumerable<MachineObjectReference> references);

		void ImportDeviceConfig(IEnumerable<MachineObjectReference> references);

		/// <summary>
		/// Writes the configuration of the devices to the devices.
		/// </summary>
		void PersistDeviceConfig(IEnumerable<MachineObjectReference> references);

		string[] GetValveDriveConfigurationFileNames();

		Stream GetValveDriveConfiguration(string fileName);

		void SaveValveDriveConfiguration(string fileName, byte[] data);

		void DeleteValveDriveConfiguration(string fileName);

		#endregion

		/// <summary>
		/// Gets the identity and versions of the machine.
		/// </summary>
		ISystemInformation GetSystemInformation();
	}
}
