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
			var information = dataService.GetSystemInformation();
			var copy = new OfflineMachine();
			lock (copy.SyncRoot)
			{
				copy.Reset(information.Name, information.SerialNumber, information.ProductId, information.ProductVersion,
					information.SoftwareVersion, information.ChangeSet, information.Edition, information.Encryption,
					dataService.GetMachineObjectDescriptions().Select(d => (IMachineObjectDescriptionData)OfflineConfigurationXml.ToSerializable(d)).ToList(),
					dataService.GetCapabilityDescriptions().Select(OfflineConfigurationXml.ToLocal).ToList(),
					dataService.GetActivityDescriptions(true).Select(d => (IActivityDescriptionData)OfflineConfigurationXml.ToSerializable(d)).ToList());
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
		/// Copies an object with its children, and what the connected machine tells about the object's kind: the
		/// objects that may be the values of its reference parameters and the objects that may be created below it.
		/// </summary>
		private void CopyTree(IMachineDataService dataService, OfflineMachine copy, MachineObjectTree tree, Guid? parentId)
		{
			var source = dataService.GetMachineObject(tree.Node, synchronizedParameterFragment);
			if (source == null)
			{
				return;
			}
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
			foreach (MachineObjectTree child in tree.Children)
			{
				CopyTree(dataService, copy, child, added.ObjectId);
			}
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
