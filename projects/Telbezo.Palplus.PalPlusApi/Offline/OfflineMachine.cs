using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// The in-memory machine that all services of one offline service factory work on: the descriptions of machine
	/// objects, capabilities and activities, the tree of machine objects with their parameter values and teach
	/// points, and the data kept beside them (identity, teaching reference, valve drive configurations, the
	/// configurations kept in the devices' memories, imported templates). The stored objects may be read freely; they are changed only through the methods of this
	/// class, which raise <see cref="MachineObjectChanged"/> (outside the lock) with a detached copy of the object.
	/// </summary>
	internal sealed class OfflineMachine
	{
		/// <summary>
		/// A machine object in the tree. Its data object is replaced when its name, parent or children change, so
		/// that the data object always carries the current structure.
		/// </summary>
		private sealed class Node
		{
			internal MachineObjectData Data;
			internal string Name;
			internal Guid? ParentId;
			internal readonly List<Guid> ChildIds = new List<Guid>();
		}

		private readonly object syncRoot = new object();

		private readonly Dictionary<string, IMachineObjectDescriptionData> objectDescriptions = new Dictionary<string, IMachineObjectDescriptionData>();
		private readonly Dictionary<string, IActivityDescriptionData> activityDescriptions = new Dictionary<string, IActivityDescriptionData>();
		private readonly Dictionary<string, ICapabilityDescriptionData> capabilityDescriptions = new Dictionary<string, ICapabilityDescriptionData>();

		private readonly Dictionary<Guid, Node> nodes = new Dictionary<Guid, Node>();
		private readonly List<Guid> rootIds = new List<Guid>();

		private readonly Dictionary<string, byte[]> valveDriveConfigurations = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// The imported templates (not part of the configuration), by id.
		/// </summary>
		private readonly Dictionary<Guid, XmlElement> templates = new Dictionary<Guid, XmlElement>();
		private readonly Dictionary<Guid, XmlElement> deviceMemories = new Dictionary<Guid, XmlElement>();

		/// <summary>
		/// For reference parameters ("Description/Parameter"): the description or capability references of the objects
		/// that may be their value.
		/// </summary>
		private readonly Dictionary<string, List<MachineObjectReference>> referenceTargets = new Dictionary<string, List<MachineObjectReference>>();

		/// <summary>
		/// For descriptions: the descriptions of the objects that may be created below their objects.
		/// </summary>
		private readonly Dictionary<string, List<string>> childRules = new Dictionary<string, List<string>>();

		private bool isLoaded;
		private string name = "PAL System";
		private string serialNumber = string.Empty;
		private string productId = string.Empty;
		private string productVersion = "2.4.0";
		private Version softwareVersion = new Version(2, 4, 0, 0);
		private string changeSet = string.Empty;
		private string edition = string.Empty;
		private string encryption = string.Empty;
		private Vector? teachingReference;

		/// <summary>
		/// Raised when a machine object was created, modified or deleted; the arguments carry a detached copy.
		/// </summary>
		internal event EventHandler<MachineObjectEventArgs> MachineObjectChanged;

		/// <summary>
		/// Raised after a whole configuration was read or restored (the tree was replaced).
		/// </summary>
		internal event EventHandler Loaded;

		/// <summary>
		/// The lock that guards the machine; hold it to make several reads consistent.
		/// </summary>
		internal object SyncRoot
		{
			get { return syncRoot; }
		}

		/// <summary>
		/// True once a configuration was read.
		/// </summary>
		internal bool IsLoaded
		{
			get { lock (syncRoot) { return isLoaded; } }
		}

		#region Identity

		internal string Name
		{
			get { lock (syncRoot) { return name; } }
			set { lock (syncRoot) { name = value ?? string.Empty; } }
		}

		internal string SerialNumber
		{
			get { lock (syncRoot) { return serialNumber; } }
			set { lock (syncRoot) { serialNumber = value ?? string.Empty; } }
		}

		internal string ProductId
		{
			get { lock (syncRoot) { return productId; } }
			set { lock (syncRoot) { productId = value ?? string.Empty; } }
		}

		/// <summary>
		/// The identity and versions of the machine.
		/// </summary>
		internal ISystemInformation SystemInformation
		{
			get
			{
				lock (syncRoot)
				{
					return new OfflineSystemInformation(name, serialNumber, productId, productVersion, softwareVersion,
						ProtocolVersionOf(), changeSet, edition, encryption);
				}
			}
		}

		private static Version ProtocolVersionOf()
		{
			var version = ProtocolFeaturesManager.Version;
			return new Version(version.Substring(version.IndexOf(':') + 1));
		}

		/// <summary>
		/// The teaching reference point of the robot, null if none was set.
		/// </summary>
		internal Vector? TeachingReference
		{
			get { lock (syncRoot) { return teachingReference; } }
			set { lock (syncRoot) { teachingReference = value; } }
		}

		#endregion

		#region Descriptions

		internal IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName)
		{
			if (string.IsNullOrEmpty(descriptionName))
			{
				return null;
			}
			lock (syncRoot)
			{
				IMachineObjectDescriptionData description;
				if (!objectDescriptions.TryGetValue(descriptionName, out description))
				{
					objectDescriptions.TryGetValue(MachineObjectReference.ToDescriptionName(descriptionName), out description);
				}
				return description;
			}
		}

		internal IEnumerable<IMachineObjectDescriptionData> MachineObjectDescriptions
		{
			get { lock (syncRoot) { return objectDescriptions.Values.ToList(); } }
		}

		internal IActivityDescriptionData GetActivityDescription(string activityName)
		{
			if (string.IsNullOrEmpty(activityName))
			{
				return null;
			}
			lock (syncRoot)
			{
				IActivityDescriptionData description;
				activityDescriptions.TryGetValue(activityName, out description);
				return description;
			}
		}

		internal IEnumerable<IActivityDescriptionData> ActivityDescriptions
		{
			get { lock (syncRoot) { return activityDescriptions.Values.ToList(); } }
		}

		internal ICapabilityDescriptionData GetCapabilityDescription(string capabilityName)
		{
			if (string.IsNullOrEmpty(capabilityName))
			{
				return null;
			}
			lock (syncRoot)
			{
				ICapabilityDescriptionData description;
				capabilityDescriptions.TryGetValue(capabilityName, out description);
				return description;
			}
		}

		internal IEnumerable<ICapabilityDescriptionData> CapabilityDescriptions
		{
			get { lock (syncRoot) { return capabilityDescriptions.Values.ToList(); } }
		}

		/// <summary>
		/// True if objects of the description implement the capability, directly or through a capability they
		/// implement that inherits from it.
		/// </summary>
		internal bool HasCapability(IMachineObjectDescriptionData description, string capability)
		{
			if (description == null || string.IsNullOrEmpty(capability))
			{
				return false;
			}
			if (description.HasCapability(capability))
			{
				return true;
			}
			lock (syncRoot)
			{
				foreach (var implemented in description.Capabilities)
				{
					ICapabilityDescriptionData capabilityDescription;
					if (capabilityDescriptions.TryGetValue(implemented, out capabilityDescription) && capabilityDescription.Implements(capability))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// True if the object implements the capability (see <see cref="HasCapability(IMachineObjectDescriptionData, string)"/>).
		/// </summary>
		internal bool HasCapability(IMachineObjectData machineObject, string capability)
		{
			return machineObject != null && HasCapability(machineObject.MachineObjectDescription, capability);
		}

		/// <summary>
		/// Gets the description and capability references of the objects that may be the value of the reference
		/// parameter of objects of the description (empty if the configuration names none).
		/// </summary>
		internal IEnumerable<MachineObjectReference> GetReferenceTargets(string descriptionName, string parameterName)
		{
			lock (syncRoot)
			{
				List<MachineObjectReference> targets;
				return referenceTargets.TryGetValue(descriptionName + "/" + parameterName, out targets) ? targets.ToList() : new List<MachineObjectReference>();
			}
		}

		internal void AddReferenceTarget(string descriptionName, string parameterName, MachineObjectReference target)
		{
			lock (syncRoot)
			{
				List<MachineObjectReference> targets;
				var key = descriptionName + "/" + parameterName;
				if (!referenceTargets.TryGetValue(key, out targets))
				{
					referenceTargets[key] = targets = new List<MachineObjectReference>();
				}
				if (!targets.Any(t => t.IsCapabilityReference == target.IsCapabilityReference && t.DescriptionName == target.DescriptionName))
				{
					targets.Add(target);
				}
			}
		}

		internal IEnumerable<KeyValuePair<string, List<MachineObjectReference>>> ReferenceTargets
		{
			get { return referenceTargets.ToList(); }
		}

		/// <summary>
		/// Gets the descriptions of the objects that may be created below objects of the description: those the
		/// configuration names, and those of the children objects of the description have.
		/// </summary>
		internal IEnumerable<string> GetSupportedChildren(string descriptionName)
		{
			lock (syncRoot)
			{
				var supported = new List<string>();
				List<string> rule;
				if (childRules.TryGetValue(descriptionName, out rule))
				{
					supported.AddRange(rule);
				}
				foreach (var node in nodes.Values.Where(n => n.Data.DescriptionName == descriptionName))
				{
					supported.AddRange(node.ChildIds.Select(id => nodes[id].Data.DescriptionName));
				}
				return supported.Distinct().ToList();
			}
		}

		internal void AddChildRule(string descriptionName, string childDescriptionName)
		{
			lock (syncRoot)
			{
				List<string> rule;
				if (!childRules.TryGetValue(descriptionName, out rule))
				{
					childRules[descriptionName] = rule = new List<string>();
				}
				if (!rule.Contains(childDescriptionName))
				{
					rule.Add(childDescriptionName);
				}
			}
		}

		internal IEnumerable<KeyValuePair<string, List<string>>> ChildRules
		{
			get { return childRules.ToList(); }
		}

		#endregion

		#region Reading objects

		/// <summary>
		/// All objects, depth-first in tree order.
		/// </summary>
		internal IList<MachineObjectData> Objects
		{
			get
			{
				lock (syncRoot)
				{
					var result = new List<MachineObjectData>();
					foreach (var rootId in rootIds)
					{
						CollectSubtree(rootId, result);
					}
					return result;
				}
			}
		}

		internal IList<MachineObjectData> RootObjects
		{
			get { lock (syncRoot) { return rootIds.Select(id => nodes[id].Data).ToList(); } }
		}

		/// <summary>
		/// Gets the stored object with the id, null if there is none.
		/// </summary>
		internal MachineObjectData Find(Guid objectId)
		{
			lock (syncRoot)
			{
				Node node;
				return nodes.TryGetValue(objectId, out node) ? node.Data : null;
			}
		}

		/// <summary>
		/// Gets the stored object an object reference names: by id if the reference has one, otherwise by name (an
		/// object of the referenced description first, else the only object of that name). Null if there is none, or
		/// if the reference names no object.
		/// </summary>
		internal MachineObjectData Find(MachineObjectReference reference)
		{
			if (reference == null)
			{
				return null;
			}
			lock (syncRoot)
			{
				if (reference.IsUniqueReference)
				{
					Node node;
					return nodes.TryGetValue(reference.ObjectId, out node) ? node.Data : null;
				}
				if (!reference.IsObjectReference)
				{
					return null;
				}
				var byName = Objects.Where(o => o.Name == reference.ObjectName).ToList();
				return byName.FirstOrDefault(o => Matches(o, reference, false)) ?? (byName.Count == 1 ? byName[0] : null);
			}
		}

		/// <summary>
		/// Gets the stored objects a reference matches: the object of an object reference, or the objects of a
		/// description or capability reference. With recursive, all matching objects of the tree are returned;
		/// without, the matching objects that are not below another matching object (for instance all tools, but not
		/// the objects of the same capability inside them; the root objects for a reference every object matches).
		/// </summary>
		internal IList<MachineObjectData> FindAll(MachineObjectReference reference, bool recursive)
		{
			if (reference == null)
			{
				return new List<MachineObjectData>();
			}
			lock (syncRoot)
			{
				if (reference.IsObjectReference || reference.IsUniqueReference)
				{
					var found = Find(reference);
					return found == null ? new List<MachineObjectData>() : new List<MachineObjectData> { found };
				}
				if (recursive)
				{
					return Objects.Where(o => Matches(o, reference, true)).ToList();
				}
				var topmost = new List<MachineObjectData>();
				foreach (var rootId in rootIds)
				{
					CollectTopmost(rootId, reference, topmost);
				}
				return topmost;
			}
		}

		/// <summary>
		/// True if the object is of the referenced description, implements the referenced capability, or is the
		/// referenced object.
		/// </summary>
		internal bool Matches(IMachineObjectData machineObject, MachineObjectReference reference, bool ignoreName)
		{
			if (reference.IsCapabilityReference)
			{
				return HasCapability(machineObject, reference.CapabilityName);
			}
			if (!ignoreName && reference.IsUniqueReference && reference.ObjectId != machineObject.ObjectId)
			{
				return false;
			}
			if (!ignoreName && reference.IsObjectReference && reference.ObjectName != machineObject.Name)
			{
				return false;
			}
			return string.IsNullOrEmpty(reference.DescriptionName)
				|| MachineObjectReference.ToDescriptionName(reference.DescriptionName) == MachineObjectReference.ToDescriptionName(machineObject.DescriptionName);
		}

		internal IList<MachineObjectData> GetChildren(Guid parentId)
		{
			lock (syncRoot)
			{
				Node node;
				return nodes.TryGetValue(parentId, out node) ? node.ChildIds.Select(id => nodes[id].Data).ToList() : new List<MachineObjectData>();
			}
		}

		/// <summary>
		/// Gets the parent of the object, null for a root object or an unknown object.
		/// </summary>
		internal MachineObjectData GetParent(Guid childId)
		{
			lock (syncRoot)
			{
				Node node;
				return nodes.TryGetValue(childId, out node) && node.ParentId.HasValue ? nodes[node.ParentId.Value].Data : null;
			}
		}

		/// <summary>
		/// Gets the names from the root object down to the object; empty for an unknown object.
		/// </summary>
		internal IList<string> GetPath(Guid objectId)
		{
			lock (syncRoot)
			{
				var path = new List<string>();
				Node node;
				while (nodes.TryGetValue(objectId, out node))
				{
					path.Insert(0, node.Name);
					if (!node.ParentId.HasValue)
					{
						break;
					}
					objectId = node.ParentId.Value;
				}
				return path;
			}
		}

		/// <summary>
		/// Gets the tree of references below the object, null for an unknown object.
		/// </summary>
		internal MachineObjectTree GetTree(Guid objectId)
		{
			lock (syncRoot)
			{
				Node node;
				if (!nodes.TryGetValue(objectId, out node))
				{
					return null;
				}
				return new MachineObjectTree(node.Data.GetReference(), node.ChildIds.Select(GetTree).ToList());
			}
		}

		/// <summary>
		/// Gets a detached copy of the object for a client (an update object: saving it saves what was changed on
		/// it). Null if there is no such object.
		/// </summary>
		internal IMachineObjectData Snapshot(Guid objectId)
		{
			var stored = Find(objectId);
			return stored == null ? null : stored.CreateUpdateObject();
		}

		private void CollectTopmost(Guid objectId, MachineObjectReference reference, List<MachineObjectData> result)
		{
			var node = nodes[objectId];
			if (Matches(node.Data, reference, true))
			{
				result.Add(node.Data);
				return;
			}
			foreach (var childId in node.ChildIds)
			{
				CollectTopmost(childId, reference, result);
			}
		}

		private void CollectSubtree(Guid objectId, List<MachineObjectData> result)
		{
			var node = nodes[objectId];
			result.Add(node.Data);
			foreach (var childId in node.ChildIds)
			{
				CollectSubtree(childId, result);
			}
		}

		#endregion

		#region Changing objects

		/// <summary>
		/// Creates an object with the default parameter values of its description.
		/// </summary>
		/// <param name="descriptionName">The description of the new object.</param>
		/// <param name="objectName">The name of the new object; null or empty for a generated name.</param>
		/// <param name="parent">The parent of the new object; null for a root object.</param>
		/// <param name="objectId">The id of the new object; Guid.Empty for a new id.</param>
		internal MachineObjectData Create(string descriptionName, string objectName, MachineObjectReference parent, Guid objectId = default(Guid))
		{
			var events = new List<MachineObjectEventArgs>();
			MachineObjectData created;
			lock (syncRoot)
			{
				var description = GetMachineObjectDescription(descriptionName);
				if (description == null)
				{
					throw new PalInvalidOperationException(string.Format("The machine object description '{0}' does not exist.", descriptionName));
				}
				Node parentNode = ParentNodeOf(parent);
				if (string.IsNullOrEmpty(objectName))
				{
					objectName = GenerateName(description.Name);
				}
				CheckNameIsFree(objectName, parentNode, null);
				if (nodes.ContainsKey(objectId))
				{
					throw new PalInvalidOperationException(string.Format("An object with the id '{0}' already exists.", objectId));
				}
				created = Insert(description, objectId == Guid.Empty ? Guid.NewGuid() : objectId, objectName, Enumerable.Empty<IParameter>(), null, null, parentNode);
				events.Add(new MachineObjectEventArgs(created.CreateUpdateObject(), ParentReferenceOf(created.ObjectId), MachineObjectChangedType.Created));
				// A three-slot tray holder is created with its three tray slots, as the robot does.
				var slotDescription = description.HasCapability("I3SlotTrayHolder") ? GetMachineObjectDescription("TraySlotRectangleDescription") : null;
				if (slotDescription != null)
				{
					for (int slot = 1; slot <= 3; slot++)
					{
						var slotData = Insert(slotDescription, Guid.NewGuid(), "Slot" + slot, Enumerable.Empty<IParameter>(), null, null, nodes[created.ObjectId]);
						events.Add(new MachineObjectEventArgs(slotData.CreateUpdateObject(), ParentReferenceOf(slotData.ObjectId), MachineObjectChangedType.Created));
					}
					nodes[created.ObjectId].Data.SetValue("SlotCount", 3);
					created = nodes[created.ObjectId].Data;
				}
			}
			Raise(events);
			return created;
		}

		/// <summary>
		/// Applies the changes of an object (an update object carries only what was changed on it) to the stored
		/// object with the same id; an update with another name renames the object.
		/// </summary>
		internal void Save(IMachineObjectData update)
		{
			if (update == null)
			{
				throw new ArgumentNullException("update");
			}
			var events = new List<MachineObjectEventArgs>();
			Guid? sensedSlot;
			lock (syncRoot)
			{
				var stored = Find(update.ObjectId) ?? (update.Name != null ? Find(update.GetReference()) : null);
				if (stored == null)
				{
					throw new PalInvalidOperationException(string.Format("The machine object '{0}' does not exist.", update.Name));
				}
				if (update.Name != null)
				{
					RenameNode(stored.ObjectId, update.Name);
				}
				stored = Find(stored.ObjectId);
				var newRackType = update.Parameters.Where(p => p.Name == "RackType").Select(p => p.Value as MachineObjectReference).FirstOrDefault();
				var oldRackType = stored.MachineObjectDescription.HasParameter("RackType") ? stored.GetValue("RackType") as MachineObjectReference : null;
				bool wasPresent = false, present;
				bool sensor = (HasCapability(stored, ParametersNames.IParkSlot) || HasCapability(stored, ParametersNames.IToolControl)) && stored.TryGetValue("ToolPresent", out wasPresent);
				stored.ApplyUpdates(update);
				// A tray takes its positions from its rack type (whatever the update still carried); a new rack type
				// undoes its three-point teaching.
				var rackType = stored.MachineObjectDescription.HasCapability("ITray") && stored.MachineObjectDescription.HasParameter("RackType") ? stored.GetValue("RackType") as MachineObjectReference : null;
				var type = rackType != null ? Find(rackType) : null;
				int rows, columns;
				if (type != null && type.TryGetValue("Rows", out rows) && type.TryGetValue("Columns", out columns) && stored.MachineObjectDescription.HasParameter("PositionCount"))
				{
					stored.SetValue("PositionCount", rows * columns);
					stored.SetValue("MaxIndex", rows * columns);
				}
				if (newRackType != null && (oldRackType == null || oldRackType.ObjectId != newRackType.ObjectId) && stored.MachineObjectDescription.HasParameter("IsThreePointTaught"))
				{
					stored.SetValue("IsThreePointTaught", false);
				}
				events.Add(ModifiedEvent(stored.ObjectId));
				sensedSlot = sensor && stored.TryGetValue("ToolPresent", out present) && present != wasPresent ? (Guid?)stored.ObjectId : null;
			}
			Raise(events);
			if (sensedSlot.HasValue)
			{
				FollowToolSensor(sensedSlot.Value);
			}
		}

		/// <summary>
		/// A park slot's tool sensor (ToolPresent, reported by the hardware) changed: a tool docked in the slot is the
		/// one an arm's tool control holds; taken out, it goes back to the tool control that still holds a tool, else
		/// it leaves the robot (taken out by hand). An arm's tool control's sensor: a tool taken off by hand leaves the
		/// robot; a tool put on by hand is the one the operator holds (on no slot and no arm: the one taken off or out last); its
		/// location follows.
		/// </summary>
		private void FollowToolSensor(Guid slotId)
		{
			var slot = Find(slotId);
			if (HasCapability(slot, ParametersNames.IToolControl))
			{
				bool on = slot.GetValue<bool>("ToolPresent");
				var tool = on ? HeldTool() : GetChildren(slotId).FirstOrDefault();
				if (tool != null && GetChildren(slotId).Any() != on)
				{
					Move(tool.ObjectId, on ? slot.GetReference() : null);
					string location = on && GetParent(slotId) != null ? GetParent(slotId).Name : string.Empty;
					if (tool.MachineObjectDescription.HasParameter("Location"))
					{
						SetValues(tool.ObjectId, new Dictionary<string, object> { { "Location", location }, { "DisplayLocation", location } });
					}
				}
				return;
			}
			bool held;
			var holding = FindAll(MachineObjectReference.FromCapability(ParametersNames.IToolControl), true).Where(c => c.TryGetValue("ToolPresent", out held) && held).ToList();
			var inSlot = GetChildren(slotId).FirstOrDefault();
			if (slot.GetValue<bool>("ToolPresent") && inSlot == null)
			{
				var control = holding.FirstOrDefault(c => GetChildren(c.ObjectId).Any());
				if (control != null)
				{
					Move(GetChildren(control.ObjectId).First().ObjectId, slot.GetReference());
				}
			}
			else if (!slot.GetValue<bool>("ToolPresent") && inSlot != null)
			{
				var control = holding.FirstOrDefault(c => !GetChildren(c.ObjectId).Any());
				Move(inSlot.ObjectId, control != null ? control.GetReference() : null);
			}
		}

		/// <summary>
		/// The tool the operator holds: on no slot and no arm (taken off or out by hand), the one taken last; null if none.
		/// </summary>
		internal MachineObjectData HeldTool()
		{
			return FindAll(MachineObjectReference.FromCapability("ITool"), false).LastOrDefault(t => GetParent(t.ObjectId) == null);
		}

		internal void SetValue(Guid objectId, string parameterName, object value)
		{
			SetValues(objectId, new Dictionary<string, object> { { parameterName, value } });
		}

		/// <summary>
		/// Sets parameter values of the stored object (raises one Modified event). Values of double parameters are
		/// given in SI units, or as a <see cref="Quantity"/>.
		/// </summary>
		internal void SetValues(Guid objectId, IDictionary<string, object> values)
		{
			var events = new List<MachineObjectEventArgs>();
			lock (syncRoot)
			{
				var stored = FindOrThrow(objectId);
				foreach (var value in values)
				{
					if (value.Value is Quantity)
					{
						stored.SetQuantity(value.Key, (Quantity)value.Value);
					}
					else
					{
						stored.SetValue(value.Key, value.Value);
					}
				}
				events.Add(ModifiedEvent(objectId));
			}
			Raise(events);
		}

		internal void SetTeachPoints(Guid objectId, RobotResources robotArm, IEnumerable<Vector> teachPoints)
		{
			var events = new List<MachineObjectEventArgs>();
			lock (syncRoot)
			{
				FindOrThrow(objectId).SetTeachPoints(robotArm, teachPoints);
				events.Add(ModifiedEvent(objectId));
			}
			Raise(events);
		}

		/// <summary>
		/// Renames the object; the name must be unused among its siblings.
		/// </summary>
		internal void Rename(Guid objectId, string newName)
		{
			if (string.IsNullOrEmpty(newName))
			{
				throw new ArgumentNullException("newName");
			}
			var events = new List<MachineObjectEventArgs>();
			lock (syncRoot)
			{
				FindOrThrow(objectId);
				if (!RenameNode(objectId, newName))
				{
					return;
				}
				events.Add(ModifiedEvent(objectId));
			}
			Raise(events);
		}

		/// <summary>
		/// Renames the object (under the lock); false if it already has the name.
		/// </summary>
		private bool RenameNode(Guid objectId, string newName)
		{
			var node = nodes[objectId];
			if (node.Name == newName)
			{
				return false;
			}
			CheckNameIsFree(newName, node.ParentId.HasValue ? nodes[node.ParentId.Value] : null, objectId);
			node.Name = newName;
			Rebuild(objectId);
			if (node.ParentId.HasValue)
			{
				Rebuild(node.ParentId.Value);
			}
			foreach (var childId in node.ChildIds)
			{
				Rebuild(childId);
			}
			return true;
		}

		/// <summary>
		/// Moves the object (with its children) below another parent, or makes it a root object.
		/// </summary>
		internal void Move(Guid objectId, MachineObjectReference newParent)
		{
			var events = new List<MachineObjectEventArgs>();
			lock (syncRoot)
			{
				FindOrThrow(objectId);
				var node = nodes[objectId];
				var parentNode = ParentNodeOf(newParent);
				for (var ancestor = parentNode; ancestor != null; ancestor = ancestor.ParentId.HasValue ? nodes[ancestor.ParentId.Value] : null)
				{
					if (ancestor == node)
					{
						throw new PalInvalidOperationException("An object cannot be moved below itself.");
					}
				}
				var oldParentId = node.ParentId;
				Detach(objectId);
				if (parentNode == null)
				{
					rootIds.Add(objectId);
				}
				else
				{
					parentNode.ChildIds.Add(objectId);
					node.ParentId = parentNode.Data.ObjectId;
					Rebuild(node.ParentId.Value);
				}
				Rebuild(objectId);
				if (oldParentId.HasValue)
				{
					events.Add(ModifiedEvent(oldParentId.Value));
				}
				if (node.ParentId.HasValue)
				{
					events.Add(ModifiedEvent(node.ParentId.Value));
				}
				events.Add(ModifiedEvent(objectId));
			}
			Raise(events);
		}

		/// <summary>
		/// Copies the object with its children (all with new ids).
		/// </summary>
		/// <param name="sourceId">The object to copy.</param>
		/// <param name="newName">The name of the copy; null or empty for a generated name.</param>
		/// <param name="parent">The parent of the copy; null for the parent of the source.</param>
		internal MachineObjectData Copy(Guid sourceId, string newName, MachineObjectReference parent)
		{
			var events = new List<MachineObjectEventArgs>();
			MachineObjectData copy;
			lock (syncRoot)
			{
				var source = FindOrThrow(sourceId);
				var sourceNode = nodes[sourceId];
				Node parentNode = parent != null ? ParentNodeOf(parent) : (sourceNode.ParentId.HasValue ? nodes[sourceNode.ParentId.Value] : null);
				if (string.IsNullOrEmpty(newName))
				{
					newName = GenerateName(source.DescriptionName);
				}
				CheckNameIsFree(newName, parentNode, null);
				copy = CopySubtree(sourceId, newName, parentNode, events);
			}
			Raise(events);
			return copy;
		}

		private MachineObjectData CopySubtree(Guid sourceId, string newName, Node parentNode, List<MachineObjectEventArgs> events)
		{
			var sourceNode = nodes[sourceId];
			var source = sourceNode.Data;
			var parameters = source.Parameters.Where(p => p.ParameterDescription != null)
				.Select(p => p.ParameterDescription.CreateParameterFromObject(p.Value)).ToList();
			var copy = Insert(source.MachineObjectDescription, Guid.NewGuid(), newName, parameters,
				source.GetTeachPoints(RobotResources.Left), source.GetTeachPoints(RobotResources.Right), parentNode);
			events.Add(new MachineObjectEventArgs(copy.CreateUpdateObject(), ParentReferenceOf(copy.ObjectId), MachineObjectChangedType.Created));
			var copyNode = nodes[copy.ObjectId];
			foreach (var childId in sourceNode.ChildIds.ToList())
			{
				CopySubtree(childId, nodes[childId].Name, copyNode, events);
			}
			return nodes[copy.ObjectId].Data;
		}

		/// <summary>
		/// Deletes the object with its children (a Deleted event for each, the children first).
		/// </summary>
		internal void Delete(Guid objectId)
		{
			var events = new List<MachineObjectEventArgs>();
			lock (syncRoot)
			{
				FindOrThrow(objectId);
				var parentReference = ParentReferenceOf(objectId);
				var parentId = nodes[objectId].ParentId;
				var subtree = new List<MachineObjectData>();
				CollectSubtree(objectId, subtree);
				subtree.Reverse();
				foreach (var deleted in subtree)
				{
					events.Add(new MachineObjectEventArgs(deleted.CreateUpdateObject(), ParentReferenceOf(deleted.ObjectId), MachineObjectChangedType.Deleted));
				}
				Detach(objectId);
				foreach (var deleted in subtree)
				{
					nodes.Remove(deleted.ObjectId);
					deviceMemories.Remove(deleted.ObjectId);
				}
				if (parentId.HasValue)
				{
					events.Add(ModifiedEvent(parentId.Value));
				}
			}
			Raise(events);
		}

		/// <summary>
		/// Generates a name for a new object of the description that no object has: the type name followed by the
		/// lowest free number, e.g. "Agitator1".
		/// </summary>
		internal string GenerateName(string descriptionName)
		{
			lock (syncRoot)
			{
				var description = GetMachineObjectDescription(descriptionName);
				var baseName = description != null && !string.IsNullOrEmpty(description.GetDisplayName())
					? description.GetDisplayName()
					: MachineObjectReference.ToTypeName(descriptionName);
				var used = new HashSet<string>(nodes.Values.Select(n => n.Name));
				for (int i = 1; ; i++)
				{
					var candidate = baseName + i;
					if (!used.Contains(candidate))
					{
						return candidate;
					}
				}
			}
		}

		private MachineObjectData FindOrThrow(Guid objectId)
		{
			var stored = Find(objectId);
			if (stored == null)
			{
				throw new PalInvalidOperationException(string.Format("The machine object {0} does not exist.", objectId));
			}
			return stored;
		}

		private Node ParentNodeOf(MachineObjectReference parent)
		{
			if (parent == null)
			{
				return null;
			}
			var parentObject = Find(parent);
			if (parentObject == null)
			{
				throw new PalInvalidOperationException(string.Format("The parent object '{0}' does not exist.", parent.ObjectName));
			}
			return nodes[parentObject.ObjectId];
		}

		private void CheckNameIsFree(string objectName, Node parentNode, Guid? except)
		{
			var siblings = parentNode == null ? rootIds : parentNode.ChildIds;
			if (siblings.Any(id => id != except && nodes[id].Name == objectName))
			{
				throw new PalInvalidOperationException(string.Format("An object with the name '{0}' already exists there.", objectName));
			}
		}

		/// <summary>
		/// Adds a new object to the tree (as last child of the parent, or as last root).
		/// </summary>
		private MachineObjectData Insert(IMachineObjectDescriptionData description, Guid objectId, string objectName, IEnumerable<IParameter> parameters,
			IEnumerable<Vector> leftTeachPoints, IEnumerable<Vector> rightTeachPoints, Node parentNode)
		{
			var node = new Node { Name = objectName, ParentId = parentNode == null ? (Guid?)null : parentNode.Data.ObjectId };
			node.Data = new MachineObjectData(description, objectId, objectName, parameters, null, leftTeachPoints, rightTeachPoints,
				parentNode == null ? null : parentNode.Data.GetReference());
			nodes.Add(objectId, node);
			if (parentNode == null)
			{
				rootIds.Add(objectId);
			}
			else
			{
				parentNode.ChildIds.Add(objectId);
				Rebuild(parentNode.Data.ObjectId);
			}
			return node.Data;
		}

		/// <summary>
		/// Removes the object from its parent's children (or from the roots); the object keeps its children.
		/// </summary>
		private void Detach(Guid objectId)
		{
			var node = nodes[objectId];
			if (node.ParentId.HasValue)
			{
				var parentId = node.ParentId.Value;
				nodes[parentId].ChildIds.Remove(objectId);
				node.ParentId = null;
				Rebuild(parentId);
			}
			else
			{
				rootIds.Remove(objectId);
			}
		}

		/// <summary>
		/// Replaces the data object of a node by one with the node's current name, parent and children; parameter
		/// values, teach points and state are taken over.
		/// </summary>
		private void Rebuild(Guid objectId)
		{
			var node = nodes[objectId];
			var old = node.Data;
			node.Data = new MachineObjectData(old.MachineObjectDescription, objectId, node.Name, old.Parameters,
				node.ChildIds.Select(id => nodes[id].Data.GetReference()).ToList(),
				old.GetTeachPoints(RobotResources.Left), old.GetTeachPoints(RobotResources.Right),
				node.ParentId.HasValue ? nodes[node.ParentId.Value].Data.GetReference() : null);
			node.Data.ObjectState = old.ObjectState;
		}

		private MachineObjectReference ParentReferenceOf(Guid objectId)
		{
			var node = nodes[objectId];
			return node.ParentId.HasValue ? nodes[node.ParentId.Value].Data.GetReference() : null;
		}

		private MachineObjectEventArgs ModifiedEvent(Guid objectId)
		{
			return new MachineObjectEventArgs(nodes[objectId].Data.CreateUpdateObject(), ParentReferenceOf(objectId), MachineObjectChangedType.Modified);
		}

		private void Raise(IEnumerable<MachineObjectEventArgs> events)
		{
			var handler = MachineObjectChanged;
			if (handler == null)
			{
				return;
			}
			foreach (var e in events)
			{
				handler(this, e);
			}
		}

		#endregion

		#region Events for remote clients

		private readonly List<KeyValuePair<string, Action<object, object>>> eventConsumers = new List<KeyValuePair<string, Action<object, object>>>();

		/// <summary>
		/// Registers a consumer of the events published with the name (all events for an empty name).
		/// </summary>
		internal void AddEventConsumer(string eventName, Action<object, object> consumer)
		{
			if (consumer == null)
			{
				throw new ArgumentNullException("consumer");
			}
			lock (eventConsumers)
			{
				eventConsumers.Add(new KeyValuePair<string, Action<object, object>>(eventName ?? string.Empty, consumer));
			}
		}

		/// <summary>
		/// Passes an event to the consumers registered for its name or for all events.
		/// </summary>
		internal void PublishEvent(string eventName, object message, object args)
		{
			List<Action<object, object>> consumers;
			lock (eventConsumers)
			{
				consumers = eventConsumers.Where(c => c.Key.Length == 0 || c.Key == eventName).Select(c => c.Value).ToList();
			}
			foreach (var consumer in consumers)
			{
				consumer(message, args);
			}
		}

		#endregion

		#region Valve drive configurations, templates, device memories

		internal string[] ValveDriveConfigurationFileNames
		{
			get { lock (syncRoot) { return valveDriveConfigurations.Keys.OrderBy(k => k, StringComparer.OrdinalIgnoreCase).ToArray(); } }
		}

		/// <summary>
		/// Gets a copy of the content of a valve drive configuration file, null if there is none.
		/// </summary>
		internal byte[] GetValveDriveConfiguration(string fileName)
		{
			lock (syncRoot)
			{
				byte[] data;
				return fileName != null && valveDriveConfigurations.TryGetValue(fileName, out data) ? (byte[])data.Clone() : null;
			}
		}

		internal void SaveValveDriveConfiguration(string fileName, byte[] data)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			lock (syncRoot)
			{
				valveDriveConfigurations[fileName] = (byte[])data.Clone();
			}
		}

		internal bool DeleteValveDriveConfiguration(string fileName)
		{
			lock (syncRoot)
			{
				return fileName != null && valveDriveConfigurations.Remove(fileName);
			}
		}

		/// <summary>
		/// Gets the object with its children as a document of its own (a MachineObject element with nested children;
		/// the format of templates and device configuration files).
		/// </summary>
		internal XmlDocument ExportObject(Guid objectId, bool withChildren)
		{
			lock (syncRoot)
			{
				FindOrThrow(objectId);
				var document = new XmlDocument();
				document.AppendChild(withChildren ? WriteSubtree(document, objectId) : WriteObjectElement(document, nodes[objectId], false));
				return document;
			}
		}

		/// <summary>
		/// Sets the parameter values and teach points of the object from a MachineObject element (see
		/// <see cref="ExportObject"/>); the values are checked against the object's description.
		/// </summary>
		internal void ImportObject(Guid objectId, XmlElement element)
		{
			var events = new List<MachineObjectEventArgs>();
			lock (syncRoot)
			{
				var stored = FindOrThrow(objectId);
				stored.ApplyUpdates(ReadDetached(element, stored.MachineObjectDescription));
				events.Add(ModifiedEvent(objectId));
			}
			Raise(events);
		}

		/// <summary>
		/// Adds a template (a MachineObject element with nested children, see <see cref="ExportObject"/>), replacing
		/// a template with the same id, and gets it as a detached object.
		/// </summary>
		internal IMachineObjectData AddTemplate(XmlElement element)
		{
			if (element == null || element.LocalName != "MachineObject")
			{
				throw new XmlException("A template must be a MachineObject element.");
			}
			lock (syncRoot)
			{
				var template = ReadDetached(element, null);
				var document = new XmlDocument();
				templates[template.ObjectId] = (XmlElement)document.AppendChild(document.ImportNode(element, true));
				return template;
			}
		}

		/// <summary>
		/// Adds the templates as root objects (with the id of the template unless an object has it, named as the
		/// template unless a root object has that name).
		/// </summary>
		internal IList<MachineObjectData> RegisterTemplates(IEnumerable<Guid> templateIds)
		{
			var events = new List<MachineObjectEventArgs>();
			var registered = new List<MachineObjectData>();
			lock (syncRoot)
			{
				foreach (var templateId in templateIds)
				{
					XmlElement element;
					if (!templates.TryGetValue(templateId, out element))
					{
						throw new PalInvalidOperationException(string.Format("The template {0} has not been imported.", templateId));
					}
					var templateName = element.GetAttribute("name");
					var objectName = rootIds.Any(id => nodes[id].Name == templateName)
						? GenerateName(element.GetAttribute("descriptionName"))
						: templateName;
					var created = ReadSubtree(element, null, ContainsAnyId(element), objectName);
					var subtree = new List<MachineObjectData>();
					CollectSubtree(created.ObjectId, subtree);
					events.AddRange(subtree.Select(o => new MachineObjectEventArgs(o.CreateUpdateObject(), ParentReferenceOf(o.ObjectId), MachineObjectChangedType.Created)));
					registered.Add(nodes[created.ObjectId].Data);
				}
			}
			Raise(events);
			return registered;
		}

		/// <summary>
		/// True if an object of the machine has the id of the element or of one of its nested elements.
		/// </summary>
		private bool ContainsAnyId(XmlElement element)
		{
			return element.SelectNodes("descendant-or-self::*").OfType<XmlElement>()
				.Where(e => e.LocalName == "MachineObject")
				.Any(e => nodes.ContainsKey(new Guid(e.GetAttribute("objectId"))));
		}

		/// <summary>
		/// Stores the parameter values and teach points of the objects in their device memories.
		/// </summary>
		internal void StoreDeviceMemories(IEnumerable<Guid> objectIds)
		{
			lock (syncRoot)
			{
				var document = new XmlDocument();
				foreach (var objectId in objectIds)
				{
					FindOrThrow(objectId);
					deviceMemories[objectId] = WriteObjectElement(document, nodes[objectId], false);
				}
			}
		}

		/// <summary>
		/// Sets the parameter values and teach points of the objects from their device memories; objects whose
		/// device memory holds nothing are left unchanged. Returns the number of objects that were set.
		/// </summary>
		internal int LoadDeviceMemories(IEnumerable<Guid> objectIds)
		{
			var events = new List<MachineObjectEventArgs>();
			lock (syncRoot)
			{
				foreach (var objectId in objectIds)
				{
					var stored = FindOrThrow(objectId);
					XmlElement element;
					if (!deviceMemories.TryGetValue(objectId, out element))
					{
						continue;
					}
					stored.ApplyUpdates(ReadDetached(element, stored.MachineObjectDescription));
					events.Add(ModifiedEvent(objectId));
				}
			}
			Raise(events);
			return events.Count;
		}

		#endregion

		#region The whole configuration

		/// <summary>
		/// Replaces the whole machine by the configuration of the document (see <see cref="OfflineConfigurationXml"/>).
		/// </summary>
		internal void Load(XmlDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			lock (syncRoot)
			{
				OfflineConfigurationXml.Read(this, document);
				isLoaded = true;
			}
			var handler = Loaded;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Writes the whole machine into a new document (see <see cref="OfflineConfigurationXml"/>).
		/// </summary>
		internal XmlDocument Save()
		{
			lock (syncRoot)
			{
				return OfflineConfigurationXml.Write(this);
			}
		}

		/// <summary>
		/// Gets the whole configuration as a gzip compressed XML document.
		/// </summary>
		internal byte[] Backup()
		{
			using (var stream = new MemoryStream())
			{
				using (var provider = new GZipOfflineDataProvider(new NonClosingStream(stream)))
				{
					provider.Write(Save());
				}
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Replaces the whole machine by a configuration made by <see cref="Backup"/>.
		/// </summary>
		internal void Restore(byte[] backup)
		{
			if (backup == null)
			{
				throw new ArgumentNullException("backup");
			}
			using (var provider = new GZipOfflineDataProvider(new MemoryStream(backup, false)))
			{
				Load(provider.Read());
			}
		}

		/// <summary>
		/// A stream that leaves the inner stream open when it is disposed.
		/// </summary>
		private sealed class NonClosingStream : Stream
		{
			private readonly Stream inner;

			internal NonClosingStream(Stream inner)
			{
				this.inner = inner;
			}

			public override bool CanRead { get { return inner.CanRead; } }
			public override bool CanSeek { get { return inner.CanSeek; } }
			public override bool CanWrite { get { return inner.CanWrite; } }
			public override long Length { get { return inner.Length; } }
			public override long Position { get { return inner.Position; } set { inner.Position = value; } }
			public override void Flush() { inner.Flush(); }
			public override int Read(byte[] buffer, int offset, int count) { return inner.Read(buffer, offset, count); }
			public override long Seek(long offset, SeekOrigin origin) { return inner.Seek(offset, origin); }
			public override void SetLength(long value) { inner.SetLength(value); }
			public override void Write(byte[] buffer, int offset, int count) { inner.Write(buffer, offset, count); }
		}

		#endregion

		#region Serialization helpers (used by OfflineConfigurationXml; the caller holds the lock)

		/// <summary>
		/// Clears the machine and sets its identity and descriptions.
		/// </summary>
		internal void Reset(string machineName, string machineSerialNumber, string machineProductId, string machineProductVersion,
			Version machineSoftwareVersion, string machineChangeSet, string machineEdition, string machineEncryption,
			IEnumerable<IMachineObjectDescriptionData> objectDescriptionList, IEnumerable<ICapabilityDescriptionData> capabilityDescriptionList,
			IEnumerable<IActivityDescriptionData> activityDescriptionList)
		{
			nodes.Clear();
			rootIds.Clear();
			valveDriveConfigurations.Clear();
			deviceMemories.Clear();
			referenceTargets.Clear();
			childRules.Clear();
			teachingReference = null;
			name = machineName ?? string.Empty;
			serialNumber = machineSerialNumber ?? string.Empty;
			productId = machineProductId ?? string.Empty;
			productVersion = machineProductVersion ?? string.Empty;
			softwareVersion = machineSoftwareVersion ?? new Version(0, 0);
			changeSet = machineChangeSet ?? string.Empty;
			edition = machineEdition ?? string.Empty;
			encryption = machineEncryption ?? string.Empty;
			objectDescriptions.Clear();
			foreach (var description in objectDescriptionList)
			{
				objectDescriptions[description.Name] = description;
			}
			capabilityDescriptions.Clear();
			foreach (var description in capabilityDescriptionList)
			{
				capabilityDescriptions[description.Name] = description;
			}
			activityDescriptions.Clear();
			foreach (var description in activityDescriptionList)
			{
				activityDescriptions[description.ActivityName] = description;
			}
		}

		internal string ProductVersion
		{
			get { lock (syncRoot) { return productVersion; } }
		}

		internal Version SoftwareVersion
		{
			get { lock (syncRoot) { return softwareVersion; } }
		}

		internal string ChangeSet
		{
			get { lock (syncRoot) { return changeSet; } }
		}

		internal string Edition
		{
			get { lock (syncRoot) { return edition; } }
		}

		internal string Encryption
		{
			get { lock (syncRoot) { return encryption; } }
		}

		internal IEnumerable<KeyValuePair<string, byte[]>> ValveDriveConfigurations
		{
			get { return valveDriveConfigurations.ToList(); }
		}

		internal IEnumerable<KeyValuePair<Guid, XmlElement>> DeviceMemoryElements
		{
			get { return deviceMemories.ToList(); }
		}

		internal void AddDeviceMemoryElement(Guid objectId, XmlElement element)
		{
			deviceMemories[objectId] = element;
		}

		/// <summary>
		/// Writes the object and its children as nested MachineObject elements.
		/// </summary>
		internal XmlElement WriteSubtree(XmlDocument document, Guid objectId)
		{
			var node = nodes[objectId];
			var element = WriteObjectElement(document, node, false);
			foreach (var childId in node.ChildIds)
			{
				element.AppendChild(WriteSubtree(document, childId));
			}
			return element;
		}

		/// <summary>
		/// Writes a MachineObject element: identity, parameter values, teach points and state; the description is
		/// referenced by name, or written inside the element with <paramref name="withDescription"/>.
		/// </summary>
		private static XmlElement WriteObjectElement(XmlDocument document, Node node, bool withDescription)
		{
			var fragment = document.CreateDocumentFragment();
			using (var writer = fragment.CreateNavigator().AppendChild())
			{
				var data = node.Data;
				writer.WriteStartElement("MachineObject", DataObjectXml.Namespace);
				writer.WriteAttributeString("descriptionName", data.DescriptionName);
				writer.WriteAttributeString("objectId", data.ObjectId.ToString());
				writer.WriteAttributeString("name", node.Name);
				if (data.ObjectState != DataObjectState.Ok)
				{
					writer.WriteAttributeString("state", data.ObjectState.ToString());
				}
				if (withDescription)
				{
					var description = data.MachineObjectDescription as System.Xml.Serialization.IXmlSerializable;
					if (description != null)
					{
						DataObjectXml.WriteElement(writer, "Description", () => description.WriteXml(writer));
					}
				}
				DataObjectXml.WriteParameters(writer, data.Parameters.OrderBy(p => p.Name, StringComparer.Ordinal));
				WriteTeachPoints(writer, "Left", data.GetTeachPoints(RobotResources.Left));
				WriteTeachPoints(writer, "Right", data.GetTeachPoints(RobotResources.Right));
				writer.WriteEndElement();
			}
			var element = (XmlElement)fragment.FirstChild;
			foreach (var declaringElement in element.SelectNodes("descendant-or-self::*").OfType<XmlElement>())
			{
				declaringElement.RemoveAttribute("xmlns");
			}
			return element;
		}

		private static void WriteTeachPoints(XmlWriter writer, string arm, IEnumerable<Vector> teachPoints)
		{
			var points = teachPoints.ToList();
			if (points.Count == 0)
			{
				return;
			}
			DataObjectXml.WriteElement(writer, "TeachPoints", () =>
			{
				writer.WriteAttributeString("arm", arm);
				foreach (var teachPoint in points)
				{
					Vector.ToXml(writer, teachPoint, DataObjectXml.Namespace);
				}
			});
		}

		/// <summary>
		/// Reads a MachineObject element with its nested children into the tree.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="parentNodeId">The parent, null for a root object.</param>
		/// <param name="newIds">True to give the objects new ids (templates), false to keep the ids of the element.</param>
		/// <param name="objectName">The name of the object, null for the name of the element.</param>
		internal MachineObjectData ReadSubtree(XmlElement element, Guid? parentNodeId, bool newIds, string objectName)
		{
			var description = GetMachineObjectDescription(element.GetAttribute("descriptionName"));
			if (description == null)
			{
				throw new XmlException(string.Format("The machine object description '{0}' of '{1}' does not exist.",
					element.GetAttribute("descriptionName"), element.GetAttribute("name")));
			}
			var detached = ReadDetached(element, description);
			var objectId = newIds ? Guid.NewGuid() : detached.ObjectId;
			if (nodes.ContainsKey(objectId))
			{
				throw new XmlException(string.Format("The machine object id {0} is used twice.", objectId));
			}
			var parentNode = parentNodeId.HasValue ? nodes[parentNodeId.Value] : null;
			var created = Insert(description, objectId, objectName ?? detached.Name, detached.Parameters,
				detached.GetTeachPoints(RobotResources.Left), detached.GetTeachPoints(RobotResources.Right), parentNode);
			created.ObjectState = detached.ObjectState;
			foreach (var childElement in element.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "MachineObject"))
			{
				ReadSubtree(childElement, objectId, newIds, null);
			}
			return created;
		}

		/// <summary>
		/// Reads a MachineObject element (without its nested children) into a detached object, completed with the
		/// description (or the description inside the element, or the machine's description of that name).
		/// </summary>
		private MachineObjectData ReadDetached(XmlElement element, IMachineObjectDescriptionData description)
		{
			var copy = (XmlElement)element.CloneNode(true);
			foreach (var child in copy.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "MachineObject").ToList())
			{
				copy.RemoveChild(child);
			}
			var data = new MachineObjectData();
			using (var reader = new XmlNodeReader(copy))
			{
				data.ReadXml(reader);
			}
			if (data.MachineObjectDescription == null)
			{
				var completing = description ?? GetMachineObjectDescription(data.DescriptionName);
				if (completing == null)
				{
					throw new XmlException(string.Format("The machine object description '{0}' does not exist.", data.DescriptionName));
				}
				((IPartialSerialized)data).CompleteDeserialization(new object[] { completing });
			}
			return data;
		}

		/// <summary>
		/// Adds a copy of an object of another machine (same id, name, parameter values and teach points; its
		/// description is this machine's description of the same name) below the parent.
		/// </summary>
		internal MachineObjectData AddCopy(IMachineObjectData source, Guid? parentId)
		{
			lock (syncRoot)
			{
				var description = GetMachineObjectDescription(source.DescriptionName);
				if (description == null)
				{
					throw new PalInvalidOperationException(string.Format("The machine object description '{0}' does not exist.", source.DescriptionName));
				}
				var parameters = source.Parameters
					.Where(p => description.HasParameter(p.Name))
					.Select(p => description.GetParameterDescription(p.Name).CreateParameterFromObject(p.Value))
					.ToList();
				var copy = Insert(description, source.ObjectId, source.Name, parameters,
					source.GetTeachPoints(RobotResources.Left), source.GetTeachPoints(RobotResources.Right),
					parentId.HasValue ? nodes[parentId.Value] : null);
				copy.ObjectState = source.ObjectState;
				return copy;
			}
		}

		internal IEnumerable<Guid> RootIds
		{
			get { return rootIds.ToList(); }
		}

		#endregion
	}
}
