/*
 * Answers machine data queries, either from a mirrored configuration or from the robot. Each read
 * takes Mirror once into a local; when it is present, the read is delegated to it. Otherwise the
 * read goes through Remote, and wire types are converted with the description caches.
 * LoadDescriptions fills the object, activity and capability caches under cacheLock, and lookups
 * by name then resolve descriptions without a request. Available activity names and per-capability
 * lists are fetched lazily and kept. Writes always go to the robot and end with AfterChange, so a
 * following read from the mirror sees the change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// <see cref="IMachineDataService"/> over the wire. The descriptions of the robot are read once per connection
	/// and kept; with configuration mirroring, the object reads are answered from the mirrored configuration.
	/// </summary>
	public partial class RemotePalPlusMachineService : IMachineDataService
	{
		/// <summary>
		/// Guards the four dictionaries and availableActivities. No remote call is made while it is
		/// held.
		/// </summary>
		private readonly object cacheLock = new object();
		/// <summary>
		/// Keyed by description name. LoadDescriptions replaces the whole dictionary rather than
		/// changing it.
		/// </summary>
		private Dictionary<string, IMachineObjectDescriptionData> objectDescriptions = new Dictionary<string, IMachineObjectDescriptionData>();
		private Dictionary<string, IActivityDescriptionData> activityDescriptions = new Dictionary<string, IActivityDescriptionData>();
		private Dictionary<string, ICapabilityDescriptionData> capabilityDescriptions = new Dictionary<string, ICapabilityDescriptionData>();
		/// <summary>
		/// Filled lazily by GetMachineObjectDescriptionsByCapability. It is emptied on each load,
		/// because its arrays hold description objects from the previous set.
		/// </summary>
		private Dictionary<string, IMachineObjectDescriptionData[]> descriptionsByCapability = new Dictionary<string, IMachineObjectDescriptionData[]>();
		/// <summary>
		/// Null means not yet known; the next read of AvailableActivities then fetches the names
		/// from the robot.
		/// </summary>
		private HashSet<string> availableActivities;

		public event EventHandler<MachineObjectEventArgs> MachineObjectChanged;

		/// <summary>
		/// True while a mirrored configuration is loaded (configuration mirroring, after connecting or
		/// <see cref="PreConnect(string)"/>).
		/// </summary>
		public bool UsesConfigurationCache
		{
			// Only tests for a mirror; whether the mirror holds any data is not checked.
			get { return Mirror != null; }
		}

		#region Descriptions kept by the client

		/// <summary>
		/// Reads the descriptions of the robot (while connecting).
		/// </summary>
		private void LoadDescriptions()
		{
			// All four reads finish before the lock is taken, so readers are not blocked during
			// network calls. A null answer becomes an empty array.
			var objects = Open(p => p.GetMachineObjectDescriptions()) ?? new MachineObjectDescriptionData[0];
			var activities = Open(p => p.GetActivityDescriptions(true)) ?? new ActivityDescriptionData[0];
			var available = Open(p => p.GetAvailableActivityNames()) ?? new string[0];
			var capabilities = Open(p => p.GetCapabilityDescriptions()) ?? new CapabilityDescriptionType[0];
			lock (cacheLock)
			{
				// Null entries are skipped. ToDictionary throws if two descriptions share a name
				// or a name is null, so the load then fails instead of keeping one of them.
				objectDescriptions = objects.Where(d => d != null).ToDictionary(d => d.Name, d => (IMachineObjectDescriptionData)d);
				activityDescriptions = activities.Where(d => d != null).ToDictionary(d => d.ActivityName, d => (IActivityDescriptionData)d);
				capabilityDescriptions = capabilities.Where(d => d != null).Select(d => d.ToDescription()).ToDictionary(d => d.Name, d => (ICapabilityDescriptionData)d);
				descriptionsByCapability = new Dictionary<string, IMachineObjectDescriptionData[]>();
				// `available` is never null here because of the fallback above, so after a load
				// the set is known and needs no remote read.
				availableActivities = new HashSet<string>(available);
			}
		}

		private IMachineObjectDescriptionData DescribeMachineObject(string descriptionName)
		{
			lock (cacheLock)
			{
				IMachineObjectDescriptionData description;
				// The null check comes first because Dictionary.TryGetValue throws on a null key;
				// an unknown name also gives null.
				return descriptionName != null && objectDescriptions.TryGetValue(descriptionName, out description) ? description : null;
			}
		}

		private IActivityDescriptionData DescribeActivity(string activityName)
		{
			lock (cacheLock)
			{
				IActivityDescriptionData description;
				// Same rule as DescribeMachineObject: a null or unknown activity name gives null.
				return activityName != null && activityDescriptions.TryGetValue(activityName, out description) ? description : null;
			}
		}

		/// <summary>
		/// Gets the names of the activities the configuration can run (read again after objects were created or deleted).
		/// </summary>
		private HashSet<string> AvailableActivities
		{
			get
			{
				lock (cacheLock)
				{
					// A cached set is returned under the lock. Otherwise the lock is released for
					// the remote call and taken again to store the result. If two threads miss at
					// once, both fetch, and the last one to store wins.
					if (availableActivities != null)
					{
						return availableActivities;
					}
				}
				// A null answer from the robot is stored as an empty set, not null, so it is not
				// fetched again until invalidated.
				var available = new HashSet<string>(Remote(p => p.GetAvailableActivityNames()) ?? new string[0]);
				lock (cacheLock)
				{
					availableActivities = available;
				}
				return available;
			}
		}

		private void InvalidateAvailableActivities()
		{
			lock (cacheLock)
			{
				// The next read of AvailableActivities then asks the robot again.
				availableActivities = null;
			}
		}

		private MachineObjectData ToMachineObject(MachineObjectType machineObject)
		{
			// The cached description lookup is passed to the conversion, so the converted object
			// gets its description from the cache rather than from the wire.
			return machineObject != null ? machineObject.ToMachineObject(DescribeMachineObject) : null;
		}

		private IEnumerable<IMachineObjectData> ToMachineObjects(MachineObjectType[] machineObjects)
		{
			// Null elements are kept as null entries; a null array becomes an empty list.
			return (machineObjects ?? new MachineObjectType[0]).Select(m => (IMachineObjectData)ToMachineObject(m)).ToList();
		}

		private static ReferenceType Wire(MachineObjectReference reference)
		{
			return ReferenceType.FromReference(reference);
		}

		private static ReferenceType[] Wire(IEnumerable<MachineObjectReference> references)
		{
			// A null collection becomes an empty array, so the remote call never receives null for
			// a list of references.
			return references == null ? new ReferenceType[0] : references.Select(ReferenceType.FromReference).ToArray();
		}

		private static IEnumerable<MachineObjectReference> ToReferences(ReferenceType[] references)
		{
			return (references ?? new ReferenceType[0]).Select(r => r.ToReference()).ToList();
		}

		/// <summary>
		/// After a change on the robot: waits until the mirrored configuration shows it.
		/// </summary>
		private void AfterChange()
		{
			// Without a mirror there is nothing to keep in step, so the write returns at once.
			if (Mirror != null)
			{
				WaitForEvents();
			}
		}

		#endregion

		#region Machine objects

		public IMachineObjectData GetMachineObject(MachineObjectReference reference)
		{
			return GetMachineObject(reference, ParameterFragment.All, false);
		}

		public IMachineObjectData GetMachineObject(MachineObjectReference reference, ParameterFragment fragment)
		{
			return GetMachineObject(reference, fragment, false);
		}

		public IMachineObjectData GetMachineObject(MachineObjectReference reference, ParameterFragment fragment, bool bypassCache)
		{
			var mirror = Mirror;
			// With bypassCache true the mirror is skipped and the flag is also forwarded to the
			// robot. For example, bypassCache true with a mirror present still makes a request;
			// false with a mirror present never does.
			if (mirror != null && !bypassCache)
			{
				return mirror.GetMachineObject(reference, fragment, false);
			}
			return ToMachineObject(Remote(p => p.GetMachineObject(Wire(reference), (int)fragment, bypassCache)));
		}

		public IMachineObjectData GetMachineObject(Guid objectId, ParameterFragment fragment)
		{
			var mirror = Mirror;
			// Unlike the reference overload, there is no bypass here: a present mirror always
			// answers.
			if (mirror != null)
			{
				return mirror.GetMachineObject(objectId, fragment);
			}
			return ToMachineObject(Remote(p => p.GetMachineObjectById(objectId, (int)fragment)));
		}

		public IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment fragment)
		{
			return GetMachineObjects(fragment, false);
		}

		public IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment fragment, bool recursive)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjects(fragment, recursive);
			}
			// Without a mirror, null is sent as the reference so that the robot chooses the
			// objects.
			return ToMachineObjects(Remote(p => p.GetMachineObjects(null, (int)fragment, recursive)));
		}

		public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference reference)
		{
			return GetMachineObjects(reference, ParameterFragment.All);
		}

		public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference reference, ParameterFragment fragment)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjects(reference, fragment);
			}
			// Without a mirror this calls the three-argument overload with recursive true. Only
			// that path throws ArgumentNullException for a null reference; the mirror path passes
			// it on.
			return GetMachineObjects(reference, fragment, true);
		}

		public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference reference, ParameterFragment fragment, bool recursive)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjects(reference, fragment, recursive);
			}
			return ToMachineObjects(Remote(p => p.GetMachineObjects(Wire(reference), (int)fragment, recursive)));
		}

		public IEnumerable<IMachineObjectData> GetMachineObjectByName(params string[] namePath)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjectByName(namePath);
			}
			// The name path array is sent as given, including when it is empty.
			return ToMachineObjects(Remote(p => p.GetMachineObjectByName(namePath)));
		}

		public IEnumerable<MachineObjectReference> GetMachineObjectsReferences(MachineObjectReference reference)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjectsReferences(reference);
			}
			return ToReferences(Remote(p => p.GetMachineObjectsReferences(Wire(reference))));
		}

		public IEnumerable<MachineObjectReference> GetMatchingObjects(MachineObjectReference reference, IParameterDescription<MachineObjectReference> parameterDescription)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMatchingObjects(reference, parameterDescription);
			}
			return ToReferences(Remote(p => p.GetMatchingObjects(Wire(reference), ParameterDescriptionType.FromDescription(parameterDescription))));
		}

		public bool HasMachineObject(MachineObjectReference reference)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.HasMachineObject(reference);
			}
			return Remote(p => p.HasMachineObject(Wire(reference)));
		}

		public IEnumerable<string> GetMachineObjectPath(MachineObjectReference reference)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjectPath(reference);
			}
			// A null path from the robot becomes an empty array.
			return Remote(p => p.GetMachineObjectPath(Wire(reference))) ?? new string[0];
		}

		public IMachineObjectData GetMachineObjectParent(IMachineObjectData child, ParameterFragment fragment)
		{
			if (child == null)
			{
				throw new ArgumentNullException("child");
			}
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjectParent(child, fragment);
			}
			// The parent is looked up by the child's reference, so the child must be able to
			// produce one.
			return ToMachineObject(Remote(p => p.GetMachineObjectParent(Wire(child.GetReference()), (int)fragment)));
		}

		public MachineObjectTree GetMachineObjectTree(MachineObjectReference reference)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjectTree(reference);
			}
			var tree = Remote(p => p.GetMachineObjectTree(Wire(reference)));
			// A null tree from the robot gives null; an empty tree list gives an empty list below.
			return tree != null ? tree.ToTree() : null;
		}

		public IEnumerable<MachineObjectTree> GetMachineObjectTrees()
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjectTrees();
			}
			return (Remote(p => p.GetMachineObjectTrees()) ?? new MachineObjectTreeType[0]).Select(t => t.ToTree()).ToList();
		}

		public IEnumerable<InaccessibleSpaceData> GetObstacles()
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetObstacles();
			}
			return (Remote(p => p.GetObstacles()) ?? new ObstacleType[0]).Select(o => o.ToObstacle()).ToList();
		}

		#endregion

		#region Descriptions

		public IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjectDescription(descriptionName);
			}
			// The description cache is filled while connecting, so the connection is checked
			// before answering from it.
			CheckConnected();
			return DescribeMachineObject(descriptionName);
		}

		public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions()
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjectDescriptions();
			}
			CheckConnected();
			lock (cacheLock)
			{
				// A copy of the values is returned, so later loads do not change what the caller
				// holds.
				return objectDescriptions.Values.ToList();
			}
		}

		public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptionsByCapability(string capability)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetMachineObjectDescriptionsByCapability(capability);
			}
			lock (cacheLock)
			{
				IMachineObjectDescriptionData[] descriptions;
				// A null capability never hits the cache here, but its result is stored under the
				// empty string. For example, a call with null always goes remote, while a later
				// call with an empty string gets null's stored array. The cached array itself is
				// returned.
				if (capability != null && descriptionsByCapability.TryGetValue(capability, out descriptions))
				{
					return descriptions;
				}
			}
			var names = Remote(p => p.GetMachineObjectDescriptionsByCapability(capability)) ?? new string[0];
			// Names the robot returns that are not in the description cache are dropped silently.
			var found = names.Select(DescribeMachineObject).Where(d => d != null).ToArray();
			lock (cacheLock)
			{
				// No connection check precedes this path; with an empty description cache every
				// name is dropped, and an empty array is cached.
				descriptionsByCapability[capability ?? string.Empty] = found;
			}
			return found;
		}

		public IEnumerable<IMachineObjectDescriptionData> GetSupportedMachineObjectChildren(MachineObjectReference reference)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetSupportedMachineObjectChildren(reference);
			}
			return (Remote(p => p.GetSupportedMachineObjectChildren(Wire(reference))) ?? new string[0])
				.Select(DescribeMachineObject).Where(d => d != null).ToList();
		}

		public IActivityDescriptionData GetActivityDescription(string activityName)
		{
			return GetActivityDescription(activityName, false);
		}

		public IActivityDescriptionData GetActivityDescription(string activityName, bool includeUnavailable)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetActivityDescription(activityName, includeUnavailable);
			}
			CheckConnected();
			var description = DescribeActivity(activityName);
			// Unknown names give null before availability is checked. A known name gives its
			// description when includeUnavailable is true or the name is available. For example, a
			// known but unavailable activity with includeUnavailable false gives null.
			if (description == null || includeUnavailable || AvailableActivities.Contains(activityName))
			{
				return description;
			}
			return null;
		}

		public IEnumerable<IActivityDescriptionData> GetActivityDescriptions()
		{
			return GetActivityDescriptions(false);
		}

		public IEnumerable<IActivityDescriptionData> GetActivityDescriptions(bool includeUnavailable)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetActivityDescriptions(includeUnavailable);
			}
			CheckConnected();
			// Availability is read before cacheLock is taken, because AvailableActivities may make
			// a remote call and takes the lock itself. Null means no filter.
			var available = includeUnavailable ? null : AvailableActivities;
			lock (cacheLock)
			{
				return activityDescriptions.Values.Where(d => available == null || available.Contains(d.ActivityName)).ToList();
			}
		}

		public IEnumerable<IActivityDescriptionData> GetUtilityActivities(MachineObjectReference reference)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetUtilityActivities(reference);
			}
			// Activity names returned by the robot are resolved through the cache; unknown names
			// are dropped.
			return (Remote(p => p.GetUtilityActivities(Wire(reference))) ?? new string[0]).Select(DescribeActivity).Where(d => d != null).ToList();
		}

		public bool CheckActivityAvailability(string activityName)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.CheckActivityAvailability(activityName);
			}
			CheckConnected();
			// A null name is false without touching the set.
			return activityName != null && AvailableActivities.Contains(activityName);
		}

		public ICapabilityDescriptionData GetCapabilityDescription(string capabilityName)
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetCapabilityDescription(capabilityName);
			}
			CheckConnected();
			lock (cacheLock)
			{
				ICapabilityDescriptionData description;
				return capabilityName != null && capabilityDescriptions.TryGetValue(capabilityName, out description) ? description : null;
			}
		}

		public IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions()
		{
			var mirror = Mirror;
			if (mirror != null)
			{
				return mirror.GetCapabilityDescriptions();
			}
			CheckConnected();
			lock (cacheLock)
			{
				return capabilityDescriptions.Values.ToList();
			}
		}

		#endregion

		#region Changes

		public void SaveMachineObject(IMachineObjectData machineObject)
		{
			if (machineObject == null)
			{
				throw new ArgumentNullException("machineObject");
			}
			// Only the changes of an update copy are sent, as the robot applies them in-process (a stale value of
			// another parameter, e.g. a sensor reading, must not overwrite the robot's).
			var update = machineObject as MachineObjectData;
			// Any object that is not a MachineObjectData is sent whole.
			Remote(p => p.SaveMachineObject(MachineObjectType.FromMachineObject(update != null ? update.GetChanges() : machineObject)));
			// AfterChange follows every write that changes objects, so reads that the mirror
			// answers afterwards see the write.
			AfterChange();
		}

		public IMachineObjectData CreateMachineObject(MachineObjectReference reference)
		{
			return CreateMachineObject(reference, null);
		}

		public IMachineObjectData CreateMachineObject(MachineObjectReference reference, MachineObjectReference parent)
		{
			// The created object is converted from the robot's reply before waiting, so it does
			// not depend on the mirror.
			var created = ToMachineObject(Remote(p => p.CreateMachineObject(Wire(reference), Wire(parent))));
			AfterChange();
			return created;
		}

		public IMachineObjectData CopyMachineObject(MachineObjectReference source, MachineObjectReference target)
		{
			var copy = ToMachineObject(Remote(p => p.CopyMachineObject(Wire(source), Wire(target))));
			AfterChange();
			return copy;
		}

		public void DeleteMachineObject(MachineObjectReference reference)
		{
			Remote(p => p.DeleteMachineObject(Wire(reference)));
			AfterChange();
		}

		public string GenerateObjectName(MachineObjectReference reference)
		{
			// This call and the persist and export calls below have no AfterChange step, so no
			// wait follows them.
			return Remote(p => p.GenerateObjectName(Wire(reference)));
		}

		public void ResetMachineObjectParameters(MachineObjectReference reference, IEnumerable<IParameterDescription> parameterDescriptions)
		{
			// A null list becomes an empty array and is converted before the request.
			var descriptions = (parameterDescriptions ?? new IParameterDescription[0]).Select(ParameterDescriptionType.FromDescription).ToArray();
			Remote(p => p.ResetMachineObjectParameters(Wire(reference), descriptions));
			AfterChange();
		}

		public void PersistMachineConfiguration()
		{
			Remote(p => p.PersistMachineConfiguration());
		}

		public void SetSignal(MachineObjectReference signal, bool state)
		{
			Remote(p => p.SetSignal(Wire(signal), state));
			AfterChange();
		}

		#endregion

		#region Teaching and calibration

		public void Teach(RobotResources robotArm, MachineObjectReference reference, IEnumerable<Vector> teachPoints)
		{
			// A null result from FromVectors is replaced by an empty array before sending.
			Remote(p => p.Teach((int)robotArm, Wire(reference), PositionType.FromVectors(teachPoints) ?? new PositionType[0]));
			AfterChange();
		}

		public void SetTeachingReference(Vector teachingReference)
		{
			// Only the reference point is sent, with no AfterChange step.
			Remote(p => p.SetTeachingReference(PositionType.FromVector(teachingReference)));
		}

		public void ResetTeachPoints()
		{
			Remote(p => p.ResetTeachPoints());
			AfterChange();
		}

		public void ResetTeachingAndCalibration(string objectName)
		{
			Remote(p => p.ResetTeachingAndCalibration(objectName));
			AfterChange();
		}

		public void SetToolCalibration(RobotResources robotArm, MachineObjectReference tool, Vector compensation, int referencePointId)
		{
			Remote(p => p.SetToolCalibration((int)robotArm, Wire(tool), PositionType.FromVector(compensation), referencePointId));
			AfterChange();
		}

		public void ExecuteToolTeachingAdapterAction(ToolTeachingAdapterAction action)
		{
			// Sends a null tool. The two-argument overload rejects null, so callers without a tool
			// must use this one.
			Remote(p => p.ExecuteToolTeachingAdapterAction(null, (int)action));
			AfterChange();
		}

		public void ExecuteToolTeachingAdapterAction(MachineObjectReference tool, ToolTeachingAdapterAction action)
		{
			if (tool == null)
			{
				throw new ArgumentNullException("tool");
			}
			Remote(p => p.ExecuteToolTeachingAdapterAction(Wire(tool), (int)action));
			AfterChange();
		}

		public void SetStackDrawerMagnetPlateLocation(MachineObjectReference drawer, StackDrawerMagnetPlateLocation location)
		{
			Remote(p => p.SetStackDrawerMagnetPlateLocation(Wire(drawer), (int)location));
			AfterChange();
		}

		#endregion

		#region Templates and device configurations

		public void ExportTemplates(IEnumerable<MachineObjectReference> references)
		{
			Remote(p => p.ExportTemplates(Wire(references)));
		}

		public IEnumerable<IMachineObjectData> ImportTemplates(string path)
		{
			return ToMachineObjects(Remote(p => p.ImportTemplates(path)));
		}

		public void RegisterTemplates(IEnumerable<MachineObjectReference> templates)
		{
			Remote(p => p.RegisterTemplates(Wire(templates)));
			AfterChange();
		}

		public void ExportDeviceConfig(IEnumerable<MachineObjectReference> references)
		{
			Remote(p => p.ExportDeviceConfig(Wire(references)));
		}

		public void ImportDeviceConfig(IEnumerable<MachineObjectReference> references)
		{
			Remote(p => p.ImportDeviceConfig(Wire(references)));
			AfterChange();
		}

		public void PersistDeviceConfig(IEnumerable<MachineObjectReference> references)
		{
			Remote(p => p.PersistDeviceConfig(Wire(references)));
		}

		public string[] GetValveDriveConfigurationFileNames()
		{
			return Remote(p => p.GetValveDriveConfigurationFileNames()) ?? new string[0];
		}

		/// <summary>
		/// Gets a valve drive configuration file; null if there is none of the name.
		/// </summary>
		public Stream GetValveDriveConfiguration(string fileName)
		{
			var data = Remote(p => p.GetValveDriveConfiguration(fileName));
			// MemoryStream wraps the received array as a read-only stream without copying it.
			return data != null ? new MemoryStream(data, false) : null;
		}

		public void SaveValveDriveConfiguration(string fileName, byte[] data)
		{
			Remote(p => p.SaveValveDriveConfiguration(fileName, data));
		}

		public void DeleteValveDriveConfiguration(string fileName)
		{
			Remote(p => p.DeleteValveDriveConfiguration(fileName));
		}

		#endregion

		public ISystemInformation GetSystemInformation()
		{
			var mirror = Mirror;
			// A mirror answers only while not connected. Once connected the robot is always asked,
			// and its result is returned as is.
			if (mirror != null && !IsConnected)
			{
				return mirror.GetSystemInformation();
			}
			return Remote(p => p.GetSystemInformation());
		}
	}
}
