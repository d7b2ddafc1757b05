using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// Reads and writes the configuration of an offline machine, or copies it from a connected machine.
	/// </summary>
	internal sealed class OfflineMachineOfflineService : IMachineOfflineService
	{
		private readonly OfflineMachine machine;
		private ParameterFragment synchronizedParameterFragment = ParameterFragment.All;

		internal OfflineMachineOfflineService(OfflineMachine machine)
		{
			if (machine == null)
			{
				throw new ArgumentNullException("machine");
			}
			this.machine = machine;
		}

		public bool IsLoaded
		{
			get { return machine.IsLoaded; }
		}

		public ParameterFragment SynchronizedParameterFragment
		{
			get { return synchronizedParameterFragment; }
			set { synchronizedParameterFragment = value; }
		}

		public void ReadConfiguration(IPalPlusDataProvider provider)
		{
			if (provider == null)
			{
				throw new ArgumentNullException("provider");
			}
			machine.Load(provider.Read());
		}

		/// <summary>
		/// Copies the identity, the descriptions, the object tree (the objects read with
		/// <see cref="SynchronizedParameterFragment"/>), the matching reference targets and creatable children of
		/// the objects and the valve drive configurations of a connected machine.
		/// The maintenance service is not needed to copy a configuration; it may be null.
		/// </summary>
		public void ReadConfiguration(IMachineDataService dataService, IMachineMaintenanceService maintenanceService)
		{
			if (dataService == null)
			{
				throw new ArgumentNullException("dataService");
			}
			var copy = new OfflineMachine();
			lock (copy.SyncRoot)
			{
				Reset(dataService, copy);
				foreach (var tree in dataService.GetMachineObjectTrees())
				{
					CopyTree(dataService, copy, tree, null);
				}
				foreach (var fileName in dataService.GetValveDriveConfigurationFileNames())
				{
					using (var stream = dataService.GetValveDriveConfiguration(fileName))
					using (var buffer = new MemoryStream())
					{
						stream.CopyTo(buffer);
						copy.SaveValveDriveConfiguration(fileName, buffer.ToArray());
					}
				}
			}
			machine.Load(copy.Save());
		}

		/// <summary>
		/// Copies an object with its children (keeping those the copy already has), and what the connected machine
		/// tells about the object's kind: the objects that may be the values of its reference parameters and the
		/// objects that may be created below it.
		/// </summary>
		private void CopyTree(IMachineDataService dataService, OfflineMachine copy, MachineObjectTree tree, Guid? parentId)
		{
			IMachineObjectData added = copy.Find(tree.Node.ObjectId);
			if (added == null)
			{
				var source = dataService.GetMachineObject(tree.Node, synchronizedParameterFragment);
				if (source == null)
				{
					return;
				}
				added = CopyObject(dataService, copy, source, parentId);
			}
			foreach (MachineObjectTree child in tree.Children)
			{
				CopyTree(dataService, copy, child, added.ObjectId);
			}
		}

		/// <summary>
		/// Copies an object (without its children), and what the connected machine tells about the object's kind:
		/// the objects that may be the values of its reference parameters and the objects that may be created below it.
		/// </summary>
		private static MachineObjectData CopyObject(IMachineDataService dataService, OfflineMachine copy, IMachineObjectData source, Guid? parentId)
		{
			var added = copy.AddCopy(source, parentId);
			var descriptionName = source.DescriptionName;
			foreach (var parameterDescription in source.MachineObjectDescription.ParameterDescriptions.OfType<IParameterDescription<MachineObjectReference>>())
			{
				if (copy.GetReferenceTargets(descriptionName, parameterDescription.Name).Any())
				{
					continue;
				}
				foreach (var match in dataService.GetMatchingObjects(source.GetReference(), parameterDescription))
				{
					copy.AddReferenceTarget(descriptionName, parameterDescription.Name, MachineObjectReference.FromDescription(match.DescriptionName));
				}
			}
			foreach (var child in dataService.GetSupportedMachineObjectChildren(source.GetReference()))
			{
				copy.AddChildRule(descriptionName, child.Name);
			}
			return added;
		}

		/// <summary>
		/// Copies only some objects of a connected machine, each where it sits on the machine (below the copies of
		/// its parents), with the identity and the descriptions: the given objects as they are, and the objects the
		/// references match, each with its children (read with <see cref="SynchronizedParameterFragment"/>).
		/// </summary>
		/// <param name="dataService">The data service of the connected machine.</param>
		/// <param name="maintenanceService">Not needed to copy a configuration; may be null.</param>
		/// <param name="objects">References to the objects to copy with their children; null for none.</param>
		/// <param name="additionalObjects">Objects to copy as they are; null for none.</param>
		public void ReadConfiguration(IMachineDataService dataService, IMachineMaintenanceService maintenanceService,
			IEnumerable<MachineObjectReference> objects, IEnumerable<IMachineObjectData> additionalObjects)
		{
			if (dataService == null)
			{
				throw new ArgumentNullException("dataService");
			}
			var given = new Dictionary<Guid, IMachineObjectData>();
			foreach (var machineObject in additionalObjects ?? Enumerable.Empty<IMachineObjectData>())
			{
				if (machineObject != null && !given.ContainsKey(machineObject.ObjectId))
				{
					given.Add(machineObject.ObjectId, machineObject);
				}
			}
			var copy = new OfflineMachine();
			lock (copy.SyncRoot)
			{
				Reset(dataService, copy);
				foreach (var machineObject in given.Values)
				{
					if (copy.Find(machineObject.ObjectId) == null)
					{
						CopyObject(dataService, copy, machineObject, CopyParents(dataService, copy, machineObject, given));
					}
				}
				if (objects != null)
				{
					var trees = dataService.GetMachineObjectTrees().ToList();
					foreach (var reference in objects)
					{
						foreach (var source in dataService.GetMachineObjects(reference, synchronizedParameterFragment, true))
						{
							var tree = trees.Select(t => FindTree(t, source.ObjectId)).FirstOrDefault(t => t != null);
							if (tree != null)
							{
								CopyTree(dataService, copy, tree, CopyParents(dataService, copy, source, given));
							}
						}
					}
				}
			}
			machine.Load(copy.Save());
		}

		/// <summary>
		/// Copies the parents of an object that the copy lacks, from the root down (a given object as it is, else
		/// read from the connected machine), and returns the id of the object's parent; null for a root object.
		/// </summary>
		private Guid? CopyParents(IMachineDataService dataService, OfflineMachine copy, IMachineObjectData child,
			IDictionary<Guid, IMachineObjectData> given)
		{
			if (!child.HasParent)
			{
				return null;
			}
			if (copy.Find(child.Parent.ObjectId) != null)
			{
				return child.Parent.ObjectId;
			}
			IMachineObjectData parent;
			if (!given.TryGetValue(child.Parent.ObjectId, out parent))
			{
				parent = dataService.GetMachineObjectParent(child, synchronizedParameterFragment);
			}
			if (parent == null)
			{
				return null;
			}
			if (copy.Find(parent.ObjectId) == null)
			{
				CopyObject(dataService, copy, parent, CopyParents(dataService, copy, parent, given));
			}
			return parent.ObjectId;
		}

		private static MachineObjectTree FindTree(MachineObjectTree tree, Guid objectId)
		{
			if (tree.Node.ObjectId == objectId)
			{
				return tree;
			}
			foreach (MachineObjectTree child in tree.Children)
			{
				var found = FindTree(child, objectId);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Clears the copy and sets the identity and the descriptions of the connected machine.
		/// </summary>
		private static void Reset(IMachineDataService dataService, OfflineMachine copy)
		{
			var information = dataService.GetSystemInformation();
			copy.Reset(information.Name, information.SerialNumber, information.ProductId, information.ProductVersion,
				information.SoftwareVersion, information.ChangeSet, information.Edition, information.Encryption,
				dataService.GetMachineObjectDescriptions().Select(d => (IMachineObjectDescriptionData)OfflineConfigurationXml.ToSerializable(d)).ToList(),
				dataService.GetCapabilityDescriptions().Select(OfflineConfigurationXml.ToLocal).ToList(),
				dataService.GetActivityDescriptions(true).Select(d => (IActivityDescriptionData)OfflineConfigurationXml.ToSerializable(d)).ToList());
		}

		public void WriteConfiguration(IPalPlusDataProvider provider)
		{
			if (provider == null)
			{
				throw new ArgumentNullException("provider");
			}
			provider.Write(machine.Save());
		}

		/// <summary>
		/// Sets the parameter values and teach points of the objects of the configuration with the ids of the given
		/// objects (an update object sets only what was changed on it); objects the configuration lacks are skipped.
		/// </summary>
		public void UpdateConfiguration(IEnumerable<IMachineObjectData> machineObjects)
		{
			if (machineObjects == null)
			{
				throw new ArgumentNullException("machineObjects");
			}
			foreach (var machineObject in machineObjects)
			{
				if (machineObject != null && machine.Find(machineObject.ObjectId) != null)
				{
					machine.Save(machineObject);
				}
			}
		}
	}
}
