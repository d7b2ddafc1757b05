using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// The data service of an offline machine: reads and changes the objects of the in-memory machine. Objects are
	/// handed out as detached copies (update objects), so a client's changes take effect only when saved.
	/// </summary>
	internal sealed class OfflineMachineDataService : IMachineDataService
	{
		/// <summary>
		/// The parameter of a tool that tells whether its teaching adapter is mounted.
		/// </summary>
		private const string TeachingAdapterMountedParameter = "TeachingAdapterMounted";

		private readonly OfflineMachine machine;

		/// <summary>
		/// The tool and the state of its teaching adapter before the last adapter action, for Undo, Redo and Revert.
		/// </summary>
		private Guid lastAdapterTool;
		private bool lastAdapterStateBefore;
		private bool lastAdapterStateAfter;

		internal OfflineMachineDataService(OfflineMachine machine)
		{
			if (machine == null)
			{
				throw new ArgumentNullException("machine");
			}
			this.machine = machine;
			machine.MachineObjectChanged += OnMachineObjectChanged;
		}

		/// <summary>
		/// The machine the service works on.
		/// </summary>
		internal OfflineMachine Machine
		{
			get { return machine; }
		}

		public event EventHandler<MachineObjectEventArgs> MachineObjectChanged;

		/// <summary>
		/// The service works on the in-memory configuration, which validation may use.
		/// </summary>
		public bool UsesConfigurationCache
		{
			get { return true; }
		}

		private void OnMachineObjectChanged(object sender, MachineObjectEventArgs e)
		{
			var handler = MachineObjectChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#region Machine objects

		public IMachineObjectData GetMachineObject(MachineObjectReference reference)
		{
			return GetMachineObject(reference, ParameterFragment.None, false);
		}

		public IMachineObjectData GetMachineObject(MachineObjectReference reference, ParameterFragment fragment)
		{
			return GetMachineObject(reference, fragment, false);
		}

		/// <summary>
		/// Gets a copy of the object. An offline machine has no hardware, so the fragment and the cache bypass do not
		/// change the result. A description or capability reference gives the first matching object.
		/// </summary>
		public IMachineObjectData GetMachineObject(MachineObjectReference reference, ParameterFragment fragment, bool bypassCache)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			lock (machine.SyncRoot)
			{
				var stored = machine.FindAll(reference, true).FirstOrDefault();
				return stored == null ? null : stored.CreateUpdateObject();
			}
		}

		public IMachineObjectData GetMachineObject(Guid objectId, ParameterFragment fragment)
		{
			return machine.Snapshot(objectId);
		}

		public IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment fragment)
		{
			return GetMachineObjects(fragment, false);
		}

		public IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment fragment, bool recursive)
		{
			lock (machine.SyncRoot)
			{
				return (recursive ? machine.Objects : machine.RootObjects).Select(o => o.CreateUpdateObject()).ToList();
			}
		}

		public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference reference)
		{
			return GetMachineObjects(reference, ParameterFragment.None, true);
		}

		public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference reference, ParameterFragment fragment)
		{
			return GetMachineObjects(reference, fragment, true);
		}

		public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference reference, ParameterFragment fragment, bool recursive)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			lock (machine.SyncRoot)
			{
				return machine.FindAll(reference, recursive).Select(o => o.CreateUpdateObject()).ToList();
			}
		}

		/// <summary>
		/// Gets the objects with the name path: the first name selects objects anywhere in the tree, each further
		/// name a child of the objects found so far.
		/// </summary>
		public IEnumerable<IMachineObjectData> GetMachineObjectByName(params string[] namePath)
		{
			if (namePath == null || namePath.Length == 0)
			{
				return new List<IMachineObjectData>();
			}
			lock (machine.SyncRoot)
			{
				var found = machine.Objects.Where(o => o.Name == namePath[0]).ToList();
				foreach (var name in namePath.Skip(1))
				{
					found = found.SelectMany(o => machine.GetChildren(o.ObjectId)).Where(o => o.Name == name).ToList();
				}
				return found.Select(o => o.CreateUpdateObject()).ToList();
			}
		}

		public IEnumerable<MachineObjectReference> GetMachineObjectsReferences(MachineObjectReference reference)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			return machine.FindAll(reference, true).Select(o => o.GetReference()).ToList();
		}

		/// <summary>
		/// Gets the objects that may be the value of a reference parameter of the object: the objects of the
		/// description or capability the configuration names for the parameter; without such an entry, the objects
		/// of the description or capability named like the parameter (without a position or side prefix and a number
		/// suffix, e.g. VialType for Pos1VialType), or of the description of the current value.
		/// </summary>
		public IEnumerable<MachineObjectReference> GetMatchingObjects(MachineObjectReference reference, IParameterDescription<MachineObjectReference> parameterDescription)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			if (parameterDescription == null)
			{
				throw new ArgumentNullException("parameterDescription");
			}
			lock (machine.SyncRoot)
			{
				var owner = machine.FindAll(reference, true).FirstOrDefault();
				if (owner == null)
				{
					throw new PalResourceNotAvailableException(string.Format("The machine object '{0}' does not exist.", reference.ObjectName));
				}
				var targets = machine.GetReferenceTargets(owner.DescriptionName, parameterDescription.Name).ToList();
				if (targets.Count == 0)
				{
					var typeName = Regex.Replace(Regex.Replace(parameterDescription.Name, "^(Pos[0-9]*|Left|Right|Default|Calibrated|Reserved|Required)", string.Empty), "[0-9]+(And[0-9]+)?$", string.Empty);
					if (machine.GetCapabilityDescription("I" + typeName) != null)
					{
						targets.Add(MachineObjectReference.FromCapability("I" + typeName));
					}
					if (machine.GetMachineObjectDescription(typeName + "Description") != null)
					{
						targets.Add(MachineObjectReference.FromDescription(typeName + "Description"));
					}
					MachineObjectReference current;
					if (targets.Count == 0 && owner.TryGetValue(parameterDescription.Name, out current) && current != null)
					{
						targets.Add(MachineObjectReference.FromDescription(current.DescriptionName));
					}
				}
				return targets.SelectMany(t => machine.FindAll(t, true))
					.Where(o => o.ObjectId != owner.ObjectId)
					.Distinct()
					.Select(o => o.GetReference())
					.ToList();
			}
		}

		public bool HasMachineObject(MachineObjectReference reference)
		{
			return reference != null && machine.FindAll(reference, true).Count > 0;
		}

		public IEnumerable<string> GetMachineObjectPath(MachineObjectReference reference)
		{
			var stored = FindOrThrow(reference);
			return machine.GetPath(stored.ObjectId);
		}

		public IMachineObjectData GetMachineObjectParent(IMachineObjectData child, ParameterFragment fragment)
		{
			if (child == null)
			{
				throw new ArgumentNullException("child");
			}
			lock (machine.SyncRoot)
			{
				var parent = machine.GetParent(child.ObjectId);
				return parent == null ? null : parent.CreateUpdateObject();
			}
		}

		public MachineObjectTree GetMachineObjectTree(MachineObjectReference reference)
		{
			lock (machine.SyncRoot)
			{
				var stored = FindOrThrow(reference);
				var root = stored;
				for (var parent = machine.GetParent(root.ObjectId); parent != null; parent = machine.GetParent(root.ObjectId))
				{
					root = parent;
				}
				return machine.GetTree(root.ObjectId);
			}
		}

		public IEnumerable<MachineObjectTree> GetMachineObjectTrees()
		{
			lock (machine.SyncRoot)
			{
				return machine.RootObjects.Select(o => machine.GetTree(o.ObjectId)).ToList();
			}
		}

		/// <summary>
		/// Gets the spaces the robot must not enter: for each obstacle its cuboid parameters, or else the box that
		/// starts at its first teach point and has the extensions of its ExtensionX, ExtensionY and ExtensionZ
		/// parameters.
		/// </summary>
		public IEnumerable<InaccessibleSpaceData> GetObstacles()
		{
			lock (machine.SyncRoot)
			{
				var obstacles = new List<InaccessibleSpaceData>();
				foreach (var stored in machine.Objects.Where(o => machine.HasCapability(o, "IObstacle")))
				{
					var description = stored.MachineObjectDescription;
					bool hasCuboid = false;
					foreach (var parameterDescription in description.ParameterDescriptions.Where(d => d.ValueType == typeof(Cuboid)))
					{
						Cuboid cuboid;
						if (stored.TryGetValue(parameterDescription.Name, out cuboid) && cuboid != null)
						{
							obstacles.Add(new InaccessibleSpaceData(stored.GetReference(), cuboid));
							hasCuboid = true;
						}
					}
					var origin = stored.GetTeachPoints(RobotResources.Left | RobotResources.Right).ToList();
					if (!hasCuboid && origin.Count > 0 && description.HasParameter("ExtensionX") && description.HasParameter("ExtensionY") && description.HasParameter("ExtensionZ"))
					{
						var extents = new Vector(stored.GetQuantity("ExtensionX").ValueSI, stored.GetQuantity("ExtensionY").ValueSI, stored.GetQuantity("ExtensionZ").ValueSI, "m");
						obstacles.Add(new InaccessibleSpaceData(stored.GetReference(), new Cuboid(origin[0], extents)));
					}
				}
				return obstacles;
			}
		}

		#endregion

		#region Descriptions

		public IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName)
		{
			return machine.GetMachineObjectDescription(descriptionName);
		}

		public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions()
		{
			return machine.MachineObjectDescriptions;
		}

		public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptionsByCapability(string capability)
		{
			return machine.MachineObjectDescriptions.Where(d => machine.HasCapability(d, capability)).ToList();
		}

		/// <summary>
		/// Gets the descriptions of the objects that may be created below the object: the kinds of objects its
		/// children have (whether the user may edit them is the client's check, IEditChildrenProhibited).
		/// </summary>
		public IEnumerable<IMachineObjectDescriptionData> GetSupportedMachineObjectChildren(MachineObjectReference reference)
		{
			lock (machine.SyncRoot)
			{
				var stored = FindOrThrow(reference);
				var supported = machine.GetSupportedChildren(stored.DescriptionName).ToList();
				return supported
					.Select(machine.GetMachineObjectDescription)
					.Where(d => d != null && machine.HasCapability(d, "ICreatable"))
					.ToList();
			}
		}

		public IActivityDescriptionData GetActivityDescription(string activityName)
		{
			return GetActivityDescription(activityName, false);
		}

		public IActivityDescriptionData GetActivityDescription(string activityName, bool includeUnavailable)
		{
			var description = machine.GetActivityDescription(activityName);
			return description != null && (includeUnavailable || IsAvailable(description)) ? description : null;
		}

		public IEnumerable<IActivityDescriptionData> GetActivityDescriptions()
		{
			return GetActivityDescriptions(false);
		}

		public IEnumerable<IActivityDescriptionData> GetActivityDescriptions(bool includeUnavailable)
		{
			return machine.ActivityDescriptions.Where(d => includeUnavailable || IsAvailable(d)).ToList();
		}

		/// <summary>
		/// The capability that marks the utility activities of machine objects.
		/// </summary>
		private const string UtilityActivityCapability = "IUtilityActivity";

		/// <summary>
		/// Gets the utility activities of the object: the available activities marked as utility activities that
		/// belong to a capability of the object.
		/// </summary>
		public IEnumerable<IActivityDescriptionData> GetUtilityActivities(MachineObjectReference reference)
		{
			lock (machine.SyncRoot)
			{
				var stored = FindOrThrow(reference);
				return machine.ActivityDescriptions
					.Where(d => d.HasCapability(UtilityActivityCapability)
						&& ObjectCapabilities(d).Any(c => machine.HasCapability(stored, c))
						&& IsAvailable(d))
					.ToList();
			}
		}

		public bool CheckActivityAvailability(string activityName)
		{
			var description = machine.GetActivityDescription(activityName);
			return description != null && IsAvailable(description);
		}

		/// <summary>
		/// An activity is available if it belongs to no machine object capability, or if an object of the machine
		/// implements one of them. Capabilities that the machine does not describe (markers such as
		/// IUtilityActivity or IInternal) do not count.
		/// </summary>
		private bool IsAvailable(IActivityDescriptionData description)
		{
			var capabilities = ObjectCapabilities(description);
			if (capabilities.Count == 0)
			{
				return true;
			}
			lock (machine.SyncRoot)
			{
				return machine.Objects.Any(o => capabilities.Any(c => machine.HasCapability(o, c)));
			}
		}

		/// <summary>
		/// Gets the capabilities of the activity that are machine object capabilities.
		/// </summary>
		private List<string> ObjectCapabilities(IActivityDescriptionData description)
		{
			return description.Capabilities.Where(c => machine.GetCapabilityDescription(c) != null).ToList();
		}

		public ICapabilityDescriptionData GetCapabilityDescription(string capabilityName)
		{
			return machine.GetCapabilityDescription(capabilityName);
		}

		public IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions()
		{
			return machine.CapabilityDescriptions;
		}

		#endregion

		#region Changes

		public void SaveMachineObject(IMachineObjectData machineObject)
		{
			machine.Save(machineObject);
		}

		public IMachineObjectData CreateMachineObject(MachineObjectReference reference)
		{
			return CreateMachineObject(reference, null);
		}

		public IMachineObjectData CreateMachineObject(MachineObjectReference reference, MachineObjectReference parent)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			if (reference.IsCapabilityReference)
			{
				throw new PalInvalidOperationException("An object cannot be created from a capability.");
			}
			var created = machine.Create(reference.DescriptionName, reference.ObjectName, parent, reference.ObjectId);
			return machine.Snapshot(created.ObjectId);
		}

		/// <summary>
		/// Copies the object with its children below the same parent; the target reference gives the name of the copy
		/// (a generated name if it has none).
		/// </summary>
		public IMachineObjectData CopyMachineObject(MachineObjectReference source, MachineObjectReference target)
		{
			var stored = FindOrThrow(source);
			if (target != null && !target.IsCapabilityReference && !string.IsNullOrEmpty(target.DescriptionName)
				&& MachineObjectReference.ToDescriptionName(target.DescriptionName) != MachineObjectReference.ToDescriptionName(stored.DescriptionName))
			{
				throw new PalInvalidOperationException(string.Format("A {0} cannot be copied to a {1}.", stored.DescriptionName, target.DescriptionName));
			}
			var copy = machine.Copy(stored.ObjectId, target == null ? null : target.ObjectName, null);
			return machine.Snapshot(copy.ObjectId);
		}

		public void DeleteMachineObject(MachineObjectReference reference)
		{
			var stored = FindOrThrow(reference);
			if (machine.HasCapability(stored, "IPermanent"))
			{
				throw new PalInvalidOperationException(string.Format("The machine object '{0}' cannot be deleted.", stored.Name));
			}
			machine.Delete(stored.ObjectId);
		}

		public string GenerateObjectName(MachineObjectReference reference)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			return machine.GenerateName(reference.DescriptionName);
		}

		public void ResetMachineObjectParameters(MachineObjectReference reference, IEnumerable<IParameterDescription> parameterDescriptions)
		{
			var stored = FindOrThrow(reference);
			var values = new Dictionary<string, object>();
			foreach (var parameterDescription in parameterDescriptions ?? stored.MachineObjectDescription.ParameterDescriptions)
			{
				var own = stored.MachineObjectDescription.HasParameter(parameterDescription.Name)
					? stored.MachineObjectDescription.GetParameterDescription(parameterDescription.Name)
					: null;
				if (own != null && own.HasDefault)
				{
					values[own.Name] = own.DefaultValue;
				}
			}
			machine.SetValues(stored.ObjectId, values);
		}

		/// <summary>
		/// An offline machine keeps its configuration in memory; it is persisted by IMachineOfflineService.WriteConfiguration.
		/// </summary>
		public void PersistMachineConfiguration()
		{
		}

		/// <summary>
		/// Sets the state of a software input signal: the SignalOn parameter of the signal and of the input event that
		/// is its source.
		/// </summary>
		public void SetSignal(MachineObjectReference signal, bool state)
		{
			var stored = FindOrThrow(signal);
			const string signalOn = "SignalOn";
			MachineObjectReference sourceReference;
			var source = stored.MachineObjectDescription.HasParameter("Source") && stored.TryGetValue("Source", out sourceReference) && sourceReference != null
				? machine.Find(sourceReference)
				: null;
			if (!stored.MachineObjectDescription.HasParameter(signalOn) && (source == null || !source.MachineObjectDescription.HasParameter(signalOn)))
			{
				throw new PalInvalidOperationException(string.Format("The machine object '{0}' is no signal.", stored.Name));
			}
			if (source != null && source.MachineObjectDescription.HasParameter(signalOn))
			{
				machine.SetValue(source.ObjectId, signalOn, state);
			}
			if (stored.MachineObjectDescription.HasParameter(signalOn))
			{
				machine.SetValue(stored.ObjectId, signalOn, state);
			}
		}

		#endregion

		#region Teaching and calibration

		public void Teach(RobotResources robotArm, MachineObjectReference reference, IEnumerable<Vector> teachPoints)
		{
			var stored = FindOrThrow(reference);
			machine.SetTeachPoints(stored.ObjectId, ArmOf(robotArm), teachPoints);
		}

		/// <summary>
		/// Sets the teaching reference of the machine and of the robot arms and reference points that keep one.
		/// </summary>
		public void SetTeachingReference(Vector teachingReference)
		{
			machine.TeachingReference = teachingReference;
			foreach (var arm in machine.FindAll(MachineObjectReference.FromCapability("IRobotArm"), true).Concat(machine.FindAll(MachineObjectReference.FromCapability("IReferencePoint"), true)))
			{
				if (arm.MachineObjectDescription.HasParameter("TeachingReference"))
				{
					machine.SetValue(arm.ObjectId, "TeachingReference", teachingReference);
				}
			}
		}

		public void ResetTeachPoints()
		{
			foreach (var stored in machine.Objects.Where(o => o.GetTeachPoints(RobotResources.Left | RobotResources.Right).Any()))
			{
				machine.SetTeachPoints(stored.ObjectId, RobotResources.Left | RobotResources.Right, Enumerable.Empty<Vector>());
			}
		}

		/// <summary>
		/// Clears the teach points and resets the calibration parameters (calibrations, reference point ids,
		/// calibrated flags) of the object with the name and of its children to their defaults.
		/// </summary>
		public void ResetTeachingAndCalibration(string objectName)
		{
			var top = machine.Objects.FirstOrDefault(o => o.Name == objectName);
			if (top == null)
			{
				throw new PalResourceNotAvailableException(string.Format("The machine object '{0}' does not exist.", objectName));
			}
			var subtree = new List<MachineObjectData>();
			Collect(top, subtree);
			foreach (var stored in subtree)
			{
				if (stored.GetTeachPoints(RobotResources.Left | RobotResources.Right).Any())
				{
					machine.SetTeachPoints(stored.ObjectId, RobotResources.Left | RobotResources.Right, Enumerable.Empty<Vector>());
				}
				var values = stored.MachineObjectDescription.ParameterDescriptions
					.Where(d => d.HasDefault && (d.Name.StartsWith("Calibration") || d.Name.StartsWith("ReferencePointId") || d.Name == "IsCalibrated"))
					.ToDictionary(d => d.Name, d => d.DefaultValue);
				if (values.Count > 0)
				{
					machine.SetValues(stored.ObjectId, values);
				}
			}
		}

		private void Collect(MachineObjectData stored, List<MachineObjectData> result)
		{
			result.Add(stored);
			foreach (var child in machine.GetChildren(stored.ObjectId))
			{
				Collect(child, result);
			}
		}

		/// <summary>
		/// Stores the calibration of the tool for the head of the arm (parameters CalibrationLeftHead /
		/// CalibrationRightHead and ReferencePointIdLeftHead / ReferencePointIdRightHead).
		/// </summary>
		public void SetToolCalibration(RobotResources robotArm, MachineObjectReference tool, Vector compensation, int referencePointId)
		{
			var stored = FindOrThrow(tool);
			var side = ArmOf(robotArm) == RobotResources.Right ? "Right" : "Left";
			var values = new Dictionary<string, object>();
			if (stored.MachineObjectDescription.HasParameter("Calibration" + side + "Head"))
			{
				values["Calibration" + side + "Head"] = compensation;
			}
			if (stored.MachineObjectDescription.HasParameter("ReferencePointId" + side + "Head"))
			{
				values["ReferencePointId" + side + "Head"] = referencePointId;
			}
			if (values.Count == 0)
			{
				throw new PalInvalidOperationException(string.Format("The machine object '{0}' cannot be calibrated.", stored.Name));
			}
			machine.SetValues(stored.ObjectId, values);
		}

		/// <summary>
		/// Applies the action to the tool the adapter was used with last (Do: to the mounted tool if there is none).
		/// </summary>
		public void ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction action)
		{
			Guid toolId = lastAdapterTool;
			if (toolId == Guid.Empty || machine.Find(toolId) == null)
			{
				var mounted = machine.FindAll(MachineObjectReference.FromCapability("IToolControl"), true)
					.SelectMany(c => machine.GetChildren(c.ObjectId))
					.FirstOrDefault(t => t.MachineObjectDescription.HasParameter(TeachingAdapterMountedParameter));
				if (mounted == null)
				{
					throw new PalInvalidOperationException("No tool with a teaching adapter is mounted.");
				}
				toolId = mounted.ObjectId;
			}
			var tool = machine.Find(toolId);
			ExecuteToolTeachingAdapterAction(tool.GetReference(), action);
		}

		public void ExecuteToolTeachingAdapterAction(MachineObjectReference tool, ToolTeachingAdapterAction action)
		{
			var stored = FindOrThrow(tool);
			if (!stored.MachineObjectDescription.HasParameter(TeachingAdapterMountedParameter))
			{
				throw new PalInvalidOperationException(string.Format("The tool '{0}' has no teaching adapter.", stored.Name));
			}
			bool mounted = stored.GetValue<bool>(TeachingAdapterMountedParameter);
			bool target;
			switch (action)
			{
				case ToolTeachingAdapterAction.Do:
					lastAdapterTool = stored.ObjectId;
					lastAdapterStateBefore = mounted;
					lastAdapterStateAfter = true;
					target = true;
					break;
				case ToolTeachingAdapterAction.Undo:
					target = stored.ObjectId == lastAdapterTool ? lastAdapterStateBefore : false;
					break;
				case ToolTeachingAdapterAction.Redo:
					target = stored.ObjectId == lastAdapterTool ? lastAdapterStateAfter : true;
					break;
				default:
					target = stored.ObjectId == lastAdapterTool ? lastAdapterStateBefore : false;
					lastAdapterTool = Guid.Empty;
					break;
			}
			if (target != mounted)
			{
				machine.SetValue(stored.ObjectId, TeachingAdapterMountedParameter, target);
			}
		}

		/// <summary>
		/// Sets the MagnetPlateLocation parameter of the drawer.
		/// </summary>
		public void SetStackDrawerMagnetPlateLocation(MachineObjectReference drawer, StackDrawerMagnetPlateLocation location)
		{
			var stored = FindOrThrow(drawer);
			if (!stored.MachineObjectDescription.HasParameter("MagnetPlateLocation"))
			{
				throw new PalInvalidOperationException(string.Format("The machine object '{0}' has no magnet plate.", stored.Name));
			}
			machine.SetValue(stored.ObjectId, "MagnetPlateLocation", (int)location);
		}

		private static RobotResources ArmOf(RobotResources robotArm)
		{
			if ((robotArm & RobotResources.Left) != 0)
			{
				return RobotResources.Left;
			}
			if ((robotArm & RobotResources.Right) != 0)
			{
				return RobotResources.Right;
			}
			throw new ArgumentException("The resource does not select a robot arm.", "robotArm");
		}

		#endregion

		#region Templates and device configurations

		/// <summary>
		/// Writes the objects (with their children) as template files to the template folder of the external storage
		/// device, named as <c>ITemplateBasedMachineObject.GetDefaultExportFilePath</c> names them:
		/// "&lt;type&gt;.&lt;name&gt;.xml" with the type being the description name without "Description".
		/// </summary>
		public void ExportTemplates(IEnumerable<MachineObjectReference> references)
		{
			var folder = Path.Combine(ExternalStorage(), TemplateFolderName);
			Directory.CreateDirectory(folder);
			foreach (var reference in references)
			{
				var stored = FindOrThrow(reference);
				machine.ExportObject(stored.ObjectId, true).Save(Path.Combine(folder, FileNameOf(stored)));
			}
		}

		/// <summary>
		/// Reads the template files of the folder (the template folder of the external storage device for an empty
		/// path); they can then be added to the configuration with <see cref="RegisterTemplates"/>. The templates keep
		/// the ids of the objects they were exported from.
		/// </summary>
		public IEnumerable<IMachineObjectData> ImportTemplates(string path)
		{
			var folder = string.IsNullOrEmpty(path) ? Path.Combine(ExternalStorage(), TemplateFolderName) : path;
			var imported = new List<IMachineObjectData>();
			if (!Directory.Exists(folder))
			{
				return imported;
			}
			foreach (var file in Directory.GetFiles(folder, "*.xml").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
			{
				var document = new XmlDocument();
				try
				{
					document.Load(file);
					imported.Add(machine.AddTemplate(document.DocumentElement));
				}
				catch (XmlException e)
				{
					throw new PalInvalidResourceException(string.Format("The template file '{0}' cannot be read: {1}", Path.GetFileName(file), e.Message), e);
				}
			}
			return imported;
		}

		/// <summary>
		/// Adds imported templates (see <see cref="ImportTemplates"/>) to the configuration as root objects.
		/// </summary>
		public void RegisterTemplates(IEnumerable<MachineObjectReference> templates)
		{
			machine.RegisterTemplates(templates.Select(t => t.ObjectId).ToList());
		}

		/// <summary>
		/// Writes the configuration of the devices to files in the device configuration folder of the external
		/// storage device ("&lt;type&gt;.&lt;name&gt;.xml").
		/// </summary>
		public void ExportDeviceConfig(IEnumerable<MachineObjectReference> references)
		{
			var folder = Path.Combine(ExternalStorage(), DeviceConfigFolderName);
			Directory.CreateDirectory(folder);
			foreach (var device in Devices(references))
			{
				machine.ExportObject(device.ObjectId, false).Save(Path.Combine(folder, FileNameOf(device)));
			}
		}

		/// <summary>
		/// Sets the configuration of the devices from their files in the device configuration folder of the external
		/// storage device.
		/// </summary>
		public void ImportDeviceConfig(IEnumerable<MachineObjectReference> references)
		{
			var folder = Path.Combine(ExternalStorage(), DeviceConfigFolderName);
			foreach (var device in Devices(references))
			{
				var file = Path.Combine(folder, FileNameOf(device));
				if (!File.Exists(file))
				{
					throw new PalInvalidOperationException(string.Format("The device configuration file '{0}' does not exist.", Path.GetFileName(file)),
						PalError.General_ImportDeviceConfig_FileNotFound, null, null, null);
				}
				var document = new XmlDocument();
				document.Load(file);
				machine.ImportObject(device.ObjectId, document.DocumentElement);
			}
		}

		/// <summary>
		/// Writes the current configuration of the devices into the devices' own memories.
		/// </summary>
		public void PersistDeviceConfig(IEnumerable<MachineObjectReference> references)
		{
			machine.StoreDeviceMemories(Devices(references).Select(d => d.ObjectId).ToList());
		}

		private const string TemplateFolderName = "Templates";

		private const string DeviceConfigFolderName = "DeviceConfig";

		/// <summary>
		/// Gets the directory of the external storage device; throws if no device is present.
		/// </summary>
		private static string ExternalStorage()
		{
			var path = OfflineMachineMaintenanceService.ExternalStoragePath;
			if (!Directory.Exists(path))
			{
				throw new PalResourceNotAvailableException("No external storage device is present.");
			}
			return path;
		}

		private static string FileNameOf(IMachineObjectData machineObject)
		{
			return string.Format("{0}.{1}.xml", machineObject.DescriptionName.Replace("Description", string.Empty), machineObject.Name);
		}

		private List<MachineObjectData> Devices(IEnumerable<MachineObjectReference> references)
		{
			var devices = new List<MachineObjectData>();
			foreach (var reference in references)
			{
				var found = machine.FindAll(reference, true);
				if (found.Count == 0)
				{
					throw new PalResourceNotAvailableException(string.Format("The machine object '{0}' does not exist.", reference.ObjectName));
				}
				devices.AddRange(found.Where(d => !devices.Contains(d)));
			}
			return devices;
		}

		public string[] GetValveDriveConfigurationFileNames()
		{
			return machine.ValveDriveConfigurationFileNames;
		}

		public Stream GetValveDriveConfiguration(string fileName)
		{
			var data = machine.GetValveDriveConfiguration(fileName);
			if (data == null)
			{
				throw new PalResourceNotAvailableException(string.Format("The valve drive configuration '{0}' does not exist.", fileName));
			}
			return new MemoryStream(data, false);
		}

		public void SaveValveDriveConfiguration(string fileName, byte[] data)
		{
			machine.SaveValveDriveConfiguration(fileName, data);
		}

		public void DeleteValveDriveConfiguration(string fileName)
		{
			if (!machine.DeleteValveDriveConfiguration(fileName))
			{
				throw new PalResourceNotAvailableException(string.Format("The valve drive configuration '{0}' does not exist.", fileName));
			}
		}

		#endregion

		public ISystemInformation GetSystemInformation()
		{
			return machine.SystemInformation;
		}

		private MachineObjectData FindOrThrow(MachineObjectReference reference)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			var stored = machine.FindAll(reference, true).FirstOrDefault();
			if (stored == null)
			{
				throw new PalResourceNotAvailableException(string.Format("The machine object '{0}' does not exist.", reference.ObjectName ?? reference.DescriptionName));
			}
			return stored;
		}
	}
}
