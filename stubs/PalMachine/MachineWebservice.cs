using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Session;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Routing;

namespace PalMachine
{
	/// <summary>
	/// The machine web service of the robot stand-in: each operation maps onto the in-process services of the
	/// robot (<see cref="PalPlusMachineServiceFactory.CreateSimulatedOffline"/>), converting the wire types; the
	/// changes and messages of those services go to the connected clients as events.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	internal sealed class MachineWebservice : PalPlusMachineWebserviceSoap
	{
		private readonly IMachineDataService data;
		private readonly IMachineControlService control;
		private readonly IMachineExecutionService execution;
		private readonly IMachineStatusService status;
		private readonly IMachineMaintenanceService maintenance;
		private readonly IMachineOfflineService offline;
		private readonly IMachineLocalService local;
		private readonly ClientConnections connections;
		private readonly int eventPort;

		private readonly object sessionLock = new object();
		private readonly Dictionary<uint, ActivitySessionEntry> sessions = new Dictionary<uint, ActivitySessionEntry>();
		private int lastSessionId;

		internal MachineWebservice(IServiceFactory robot, ClientConnections connections, int eventPort)
		{
			data = robot.GetService<IMachineDataService>();
			control = robot.GetService<IMachineControlService>();
			execution = robot.GetService<IMachineExecutionService>();
			status = robot.GetService<IMachineStatusService>();
			maintenance = robot.GetService<IMachineMaintenanceService>();
			offline = robot.GetService<IMachineOfflineService>();
			local = robot.GetService<IMachineLocalService>();
			this.connections = connections;
			this.eventPort = eventPort;

			connections.ConnectionClosed += OnConnectionClosed;
			data.MachineObjectChanged += (sender, e) => connections.Broadcast(new EventMessageType
			{
				Kind = EventMessageType.MachineObjectChangedKind,
				MachineObject = MachineObjectType.FromMachineObject(e.ModifiedMachineObject),
				ChangedType = (int)e.ChangedType,
				Parent = ReferenceType.FromReference(e.Parent),
			});
			control.OperationModeChanged += (sender, e) => connections.Broadcast(new EventMessageType
			{
				Kind = EventMessageType.OperationModeChangedKind,
				StateDescription = StateDescriptionType.FromStateDescription(e.StateDescription),
			});
			control.SystemAlarmsChanged += (sender, e) => connections.Broadcast(new EventMessageType { Kind = EventMessageType.SystemAlarmsChangedKind });
			status.StatusMessageChanged += (sender, e) => connections.Broadcast(new EventMessageType
			{
				Kind = EventMessageType.StatusMessageKind,
				StatusMessage = StatusMessageType.FromStatusMessage(e.StatusMessage),
			});
			status.NotificationReceived += (sender, e) => connections.Broadcast(new EventMessageType
			{
				Kind = EventMessageType.NotificationKind,
				Notification = (int)e.NotificationEvent,
			});
		}

		#region Conversions

		private static MachineObjectReference Ref(ReferenceType reference)
		{
			return reference != null ? reference.ToReference() : null;
		}

		private static MachineObjectReference[] Refs(ReferenceType[] references)
		{
			return ReferenceType.ToReferences(references) ?? new MachineObjectReference[0];
		}

		private static ReferenceType[] Wire(IEnumerable<MachineObjectReference> references)
		{
			return ReferenceType.FromReferences(references) ?? new ReferenceType[0];
		}

		private IMachineObjectData ToMachineObject(MachineObjectType machineObject)
		{
			return machineObject != null ? machineObject.ToMachineObject(data.GetMachineObjectDescription) : null;
		}

		private ActivitySessionEntry GetSession(uint sessionId)
		{
			lock (sessionLock)
			{
				ActivitySessionEntry entry;
				if (!sessions.TryGetValue(sessionId, out entry))
				{
					throw new PalInvalidOperationException(string.Format("The activity session {0} is not open.", sessionId));
				}
				return entry;
			}
		}

		#endregion

		#region Client sessions

		public ClientCheckType CheckClient(Guid clientId, string role)
		{
			return connections.Check(clientId, role);
		}

		public ClientSessionType OpenClientSession(Guid clientId, Guid connectionId, string role, string clientLabel, string[] protocolInformation)
		{
			if (connections.Open(clientId, connectionId, role, clientLabel) && local != null)
			{
				local.OpenClientSession(clientId, ClientLocation.Remote, role, clientLabel);
			}
			return new ClientSessionType
			{
				ProtocolInformation = RemoteProtocol.GetProtocolInformation(),
				EventPort = eventPort,
				EventPath = RemoteProtocol.EventServiceName,
			};
		}

		public void CloseClientSession(Guid clientId, Guid connectionId)
		{
			connections.Close(connectionId);
		}

		/// <summary>
		/// Releases what a connection held: its data logging subscriptions, and with the last connection of the
		/// client its activity sessions and its client session.
		/// </summary>
		private void OnConnectionClosed(ClientConnections.Connection connection, bool lastOfClient)
		{
			List<int> subscriptions;
			lock (connection.DataLoggingSubscriptions)
			{
				subscriptions = connection.DataLoggingSubscriptions.ToList();
				connection.DataLoggingSubscriptions.Clear();
			}
			foreach (int subscription in subscriptions)
			{
				Try(() => status.RemoveDataLoggingSubscription(subscription));
			}
			if (!lastOfClient)
			{
				return;
			}
			List<ActivitySessionEntry> clientSessions;
			lock (sessionLock)
			{
				clientSessions = sessions.Values.Where(s => s.ClientId == connection.ClientId).ToList();
				foreach (var entry in clientSessions)
				{
					sessions.Remove(entry.Id);
				}
			}
			foreach (var entry in clientSessions)
			{
				Try(() => entry.Session.Dispose());
			}
			if (local != null)
			{
				Try(() => local.CloseClientSession(connection.ClientId));
			}
		}

		private static void Try(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				NLog.LogManager.GetLogger(typeof(MachineWebservice).FullName).Warn("Releasing a resource of a client failed: {0}", e.Message);
			}
		}

		public byte[] GetConfiguration()
		{
			using (var stream = new MemoryStream())
			{
				var provider = new GZipOfflineDataProvider(stream);
				offline.WriteConfiguration(provider);
				provider.Flush();
				return stream.ToArray();
			}
		}

		public long GetEventSequence(Guid connectionId)
		{
			var connection = connections.Find(connectionId);
			return connection != null ? connection.Sequence : 0;
		}

		#endregion

		#region Machine data

		public MachineObjectType GetMachineObject(ReferenceType reference, int fragment, bool bypassCache)
		{
			return MachineObjectType.FromMachineObject(data.GetMachineObject(Ref(reference), (ParameterFragment)fragment, bypassCache));
		}

		public MachineObjectType GetMachineObjectById(Guid objectId, int fragment)
		{
			return MachineObjectType.FromMachineObject(data.GetMachineObject(objectId, (ParameterFragment)fragment));
		}

		public MachineObjectType[] GetMachineObjects(ReferenceType reference, int fragment, bool recursive)
		{
			var machineObjects = reference == null
				? data.GetMachineObjects((ParameterFragment)fragment, recursive)
				: data.GetMachineObjects(Ref(reference), (ParameterFragment)fragment, recursive);
			return MachineObjectType.FromMachineObjects(machineObjects);
		}

		public MachineObjectType[] GetMachineObjectByName(string[] namePath)
		{
			return MachineObjectType.FromMachineObjects(data.GetMachineObjectByName(namePath ?? new string[0]));
		}

		public ReferenceType[] GetMachineObjectsReferences(ReferenceType reference)
		{
			return Wire(data.GetMachineObjectsReferences(Ref(reference)));
		}

		public ReferenceType[] GetMatchingObjects(ReferenceType reference, ParameterDescriptionType parameterDescription)
		{
			var description = parameterDescription != null ? parameterDescription.ToDescription() as IParameterDescription<MachineObjectReference> : null;
			if (description == null)
			{
				throw new PalInvalidOperationException("The parameter description is not the description of a reference parameter.");
			}
			return Wire(data.GetMatchingObjects(Ref(reference), description));
		}

		public bool HasMachineObject(ReferenceType reference)
		{
			return data.HasMachineObject(Ref(reference));
		}

		public string[] GetMachineObjectPath(ReferenceType reference)
		{
			var path = data.GetMachineObjectPath(Ref(reference));
			return path != null ? path.ToArray() : null;
		}

		public MachineObjectType GetMachineObjectParent(ReferenceType child, int fragment)
		{
			var childObject = data.GetMachineObject(Ref(child), ParameterFragment.None);
			if (childObject == null)
			{
				throw new PalInvalidResourceException(string.Format("The machine object {0} does not exist.", Ref(child)));
			}
			return MachineObjectType.FromMachineObject(data.GetMachineObjectParent(childObject, (ParameterFragment)fragment));
		}

		public MachineObjectTreeType GetMachineObjectTree(ReferenceType reference)
		{
			return MachineObjectTreeType.FromTree(data.GetMachineObjectTree(Ref(reference)));
		}

		public MachineObjectTreeType[] GetMachineObjectTrees()
		{
			return data.GetMachineObjectTrees().Select(MachineObjectTreeType.FromTree).ToArray();
		}

		public ObstacleType[] GetObstacles()
		{
			return data.GetObstacles().Select(ObstacleType.FromObstacle).ToArray();
		}

		public MachineObjectDescriptionData[] GetMachineObjectDescriptions()
		{
			return data.GetMachineObjectDescriptions().Select(ToWire).ToArray();
		}

		public string[] GetMachineObjectDescriptionsByCapability(string capability)
		{
			return data.GetMachineObjectDescriptionsByCapability(capability).Select(d => d.Name).ToArray();
		}

		public string[] GetSupportedMachineObjectChildren(ReferenceType reference)
		{
			return data.GetSupportedMachineObjectChildren(Ref(reference)).Select(d => d.Name).ToArray();
		}

		public ActivityDescriptionData[] GetActivityDescriptions(bool includeUnavailable)
		{
			return data.GetActivityDescriptions(includeUnavailable).Select(ToWire).ToArray();
		}

		public string[] GetAvailableActivityNames()
		{
			return data.GetActivityDescriptions(false).Select(d => d.ActivityName).ToArray();
		}

		public string[] GetUtilityActivities(ReferenceType reference)
		{
			return data.GetUtilityActivities(Ref(reference)).Select(d => d.ActivityName).ToArray();
		}

		public CapabilityDescriptionType[] GetCapabilityDescriptions()
		{
			return data.GetCapabilityDescriptions().Select(CapabilityDescriptionType.FromDescription).ToArray();
		}

		public void SaveMachineObject(MachineObjectType machineObject)
		{
			data.SaveMachineObject(ToMachineObject(machineObject));
		}

		public MachineObjectType CreateMachineObject(ReferenceType reference, ReferenceType parent)
		{
			return MachineObjectType.FromMachineObject(parent == null
				? data.CreateMachineObject(Ref(reference))
				: data.CreateMachineObject(Ref(reference), Ref(parent)));
		}

		public MachineObjectType CopyMachineObject(ReferenceType source, ReferenceType target)
		{
			return MachineObjectType.FromMachineObject(data.CopyMachineObject(Ref(source), Ref(target)));
		}

		public void DeleteMachineObject(ReferenceType reference)
		{
			data.DeleteMachineObject(Ref(reference));
		}

		public string GenerateObjectName(ReferenceType reference)
		{
			return data.GenerateObjectName(Ref(reference));
		}

		public void ResetMachineObjectParameters(ReferenceType reference, ParameterDescriptionType[] parameterDescriptions)
		{
			data.ResetMachineObjectParameters(Ref(reference), (parameterDescriptions ?? new ParameterDescriptionType[0]).Select(d => d.ToDescription()).ToList());
		}

		public void PersistMachineConfiguration()
		{
			data.PersistMachineConfiguration();
		}

		public void SetSignal(ReferenceType signal, bool state)
		{
			data.SetSignal(Ref(signal), state);
		}

		public void Teach(int robotArm, ReferenceType reference, PositionType[] teachPoints)
		{
			data.Teach((RobotResources)robotArm, Ref(reference), (teachPoints ?? new PositionType[0]).Select(p => p.ToVector()).ToList());
		}

		public void SetTeachingReference(PositionType teachingReference)
		{
			data.SetTeachingReference(teachingReference.ToVector());
		}

		public void ResetTeachPoints()
		{
			data.ResetTeachPoints();
		}

		public void ResetTeachingAndCalibration(string objectName)
		{
			data.ResetTeachingAndCalibration(objectName);
		}

		public void SetToolCalibration(int robotArm, ReferenceType tool, PositionType compensation, int referencePointId)
		{
			data.SetToolCalibration((RobotResources)robotArm, Ref(tool), compensation.ToVector(), referencePointId);
		}

		public void ExecuteToolTeachingAdapterAction(ReferenceType tool, int action)
		{
			if (tool == null)
			{
				data.ExecuteToolTeachingAdapterAction((ToolTeachingAdapterAction)action);
			}
			else
			{
				data.ExecuteToolTeachingAdapterAction(Ref(tool), (ToolTeachingAdapterAction)action);
			}
		}

		public void SetStackDrawerMagnetPlateLocation(ReferenceType drawer, int location)
		{
			data.SetStackDrawerMagnetPlateLocation(Ref(drawer), (StackDrawerMagnetPlateLocation)location);
		}

		public void ExportTemplates(ReferenceType[] references)
		{
			data.ExportTemplates(Refs(references));
		}

		public MachineObjectType[] ImportTemplates(string path)
		{
			return MachineObjectType.FromMachineObjects(data.ImportTemplates(path));
		}

		public void RegisterTemplates(ReferenceType[] templates)
		{
			data.RegisterTemplates(Refs(templates));
		}

		public void ExportDeviceConfig(ReferenceType[] references)
		{
			data.ExportDeviceConfig(Refs(references));
		}

		public void ImportDeviceConfig(ReferenceType[] references)
		{
			data.ImportDeviceConfig(Refs(references));
		}

		public void PersistDeviceConfig(ReferenceType[] references)
		{
			data.PersistDeviceConfig(Refs(references));
		}

		public string[] GetValveDriveConfigurationFileNames()
		{
			return data.GetValveDriveConfigurationFileNames();
		}

		public byte[] GetValveDriveConfiguration(string fileName)
		{
			using (var stream = data.GetValveDriveConfiguration(fileName))
			{
				if (stream == null)
				{
					return null;
				}
				var copy = new MemoryStream();
				stream.CopyTo(copy);
				return copy.ToArray();
			}
		}

		public void SaveValveDriveConfiguration(string fileName, byte[] content)
		{
			data.SaveValveDriveConfiguration(fileName, content);
		}

		public void DeleteValveDriveConfiguration(string fileName)
		{
			data.DeleteValveDriveConfiguration(fileName);
		}

		public SystemInformationType GetSystemInformation()
		{
			return SystemInformationType.FromSystemInformation(data.GetSystemInformation());
		}

		/// <summary>
		/// The description types are sent as they are; another implementation is copied through its XML.
		/// </summary>
		private static MachineObjectDescriptionData ToWire(IMachineObjectDescriptionData description)
		{
			return description as MachineObjectDescriptionData ?? Copy<MachineObjectDescriptionData>((System.Xml.Serialization.IXmlSerializable)description);
		}

		private static ActivityDescriptionData ToWire(IActivityDescriptionData description)
		{
			return description as ActivityDescriptionData ?? Copy<ActivityDescriptionData>((System.Xml.Serialization.IXmlSerializable)description);
		}

		private static T Copy<T>(System.Xml.Serialization.IXmlSerializable source) where T : System.Xml.Serialization.IXmlSerializable, new()
		{
			var document = new System.Xml.Linq.XDocument();
			using (var writer = document.CreateWriter())
			{
				writer.WriteStartElement("Description", XmlSerialization.PalPlusApiNamespaceURI);
				source.WriteXml(writer);
				writer.WriteEndElement();
			}
			var copy = new T();
			using (var reader = document.Root.CreateReader())
			{
				reader.MoveToContent();
				copy.ReadXml(reader);
			}
			return copy;
		}

		#endregion

		#region Machine control

		public bool IsTerminalOperation()
		{
			return control.IsTerminalOperation;
		}

		public void SetTerminalOperation(bool isTerminalOperation)
		{
			control.IsTerminalOperation = isTerminalOperation;
		}

		public void EnterActivityExecutionMode(Guid clientId)
		{
			control.EnterActivityExecutionMode(clientId);
		}

		public void EnterOperationSetupMode(Guid clientId)
		{
			control.EnterOperationSetupMode(clientId);
		}

		public void EnterBackupRestoreMode(Guid clientId)
		{
			control.EnterBackupRestoreMode(clientId);
		}

		public void SetSharedAccess(Guid clientId)
		{
			control.SetSharedAccess(clientId);
		}

		public void SetExclusiveAccess(Guid clientId)
		{
			control.SetExclusiveAccess(clientId);
		}

		public StateDescriptionType GetStateDescription()
		{
			return StateDescriptionType.FromStateDescription(control.GetStateDescription());
		}

		public bool LockResource(Guid clientId, int resources)
		{
			return control.LockResource(clientId, (RobotResources)resources);
		}

		public bool UnlockResource(Guid clientId, int resources)
		{
			return control.UnlockResource(clientId, (RobotResources)resources);
		}

		public bool CanLockResource(Guid clientId, int resources)
		{
			return control.CanLockResource(clientId, (RobotResources)resources);
		}

		public SystemMessageType[] GetSystemMessages()
		{
			return control.GetSystemMessages().Select(SystemMessageType.FromSystemMessage).ToArray();
		}

		public void ResolveAlarm(string messageId, string action)
		{
			var message = control.GetSystemMessages().FirstOrDefault(m => m.Id == messageId);
			if (message == null)
			{
				throw new PalInvalidOperationException(string.Format("The system message {0} is not pending.", messageId));
			}
			var messageAction = message.AvailableActions.FirstOrDefault(a => a.Action == action);
			if (messageAction == null)
			{
				throw new PalInvalidOperationException(string.Format("The system message {0} has no action '{1}'.", messageId, action));
			}
			control.ResolveAlarm(message, messageAction);
		}

		public int CheckAccessLevels()
		{
			return (int)control.CheckAccessLevels();
		}

		public void EnableTeaching(Guid clientId, int teachingMode, ReferenceType reference)
		{
			control.EnableTeaching(clientId, (TeachingMode)teachingMode, Ref(reference));
		}

		public void DisableTeaching(Guid clientId, ReferenceType reference)
		{
			control.DisableTeaching(clientId, Ref(reference));
		}

		public void EnableCollisionAvoidance()
		{
			control.EnableCollisionAvoidance();
		}

		public void DisableCollisionAvoidance()
		{
			control.DisableCollisionAvoidance();
		}

		public void EnableToolEepromAccess(ReferenceType robotArm)
		{
			control.EnableToolEepromAccess(Ref(robotArm));
		}

		public void DisableToolEepromAccess(ReferenceType robotArm)
		{
			control.DisableToolEepromAccess(Ref(robotArm));
		}

		public bool IsToolEepromAccessEnabled(ReferenceType robotArm)
		{
			return control.IsToolEepromAccessEnabled(Ref(robotArm));
		}

		#endregion

		#region Machine execution

		public uint BeginActivitySession(Guid clientId, int resources, string scopeName)
		{
			var session = execution.BeginActivitySession(clientId, (RobotResources)resources, scopeName);
			lock (sessionLock)
			{
				var entry = new ActivitySessionEntry { Id = (uint)Interlocked.Increment(ref lastSessionId), ClientId = clientId, Session = session };
				sessions.Add(entry.Id, entry);
				return entry.Id;
			}
		}

		public void EndActivitySession(uint sessionId)
		{
			ActivitySessionEntry entry;
			lock (sessionLock)
			{
				if (!sessions.TryGetValue(sessionId, out entry))
				{
					return;
				}
				sessions.Remove(sessionId);
			}
			entry.Session.Dispose();
		}

		/// <summary>
		/// Starts the activities in the session; their results (or the error that ended them) go to the connection
		/// as an ActivitiesCompleted event.
		/// </summary>
		public void StartActivities(Guid connectionId, uint sessionId, Guid executionId, ActivityType[] activities)
		{
			var session = GetSession(sessionId).Session;
			var list = (activities ?? new ActivityType[0]).Select(a => (IActivityData)a.ToActivity(name => data.GetActivityDescription(name, true))).ToList();
			session.BeginExecuteActivities(list, asyncResult =>
			{
				var outcome = new ActivitiesResultType { ExecutionId = executionId };
				try
				{
					outcome.Results = session.EndExecuteActivities(asyncResult, false).Select(ActivityResultType.FromResult).ToArray();
				}
				catch (Exception e)
				{
					outcome.Error = ErrorType.FromException(e);
				}
				connections.Send(connectionId, new EventMessageType { Kind = EventMessageType.ActivitiesCompletedKind, ActivitiesResult = outcome });
			});
		}

		public void RequestAbort(uint sessionId)
		{
			GetSession(sessionId).Session.RequestAbort();
		}

		public void EmitSessionStatusMessage(uint sessionId, StatusMessageType message)
		{
			GetSession(sessionId).Session.EmitStatusMessage(message.ToStatusMessage());
		}

		public void EmitActivityEvent(uint sessionId, string name, DateTime time)
		{
			GetSession(sessionId).Session.EmitActivityEvent(new ActivityEventData(name, time));
		}

		public ReferenceType CreateVial(uint sessionId, ReferenceType source, int index)
		{
			return ReferenceType.FromReference(GetSession(sessionId).Session.CreateVial(Ref(source), index));
		}

		public MachineObjectType GetVolatileObject(uint sessionId, ReferenceType reference)
		{
			return MachineObjectType.FromMachineObject(GetSession(sessionId).Session.GetVolatileObject(Ref(reference)));
		}

		public void SuspendSystemFeatures(uint sessionId, SystemFeature systemFeatures)
		{
			GetSession(sessionId).Session.SuspendSystemFeatures(systemFeatures);
		}

		public void ResumeSystemFeatures(uint sessionId, SystemFeature systemFeatures)
		{
			GetSession(sessionId).Session.ResumeSystemFeatures(systemFeatures);
		}

		public QuantityValueType GetPosition(ReferenceType robotArm, int axis, int part)
		{
			return QuantityValueType.FromQuantity(execution.GetPosition(Ref(robotArm), (RobotAxis)axis, (RobotPart)part));
		}

		public void MoveToPosition(Guid clientId, ReferenceType robotArm, int axis, int part, QuantityValueType position, bool isAbsolute)
		{
			execution.MoveToPosition(clientId, Ref(robotArm), (RobotAxis)axis, (RobotPart)part, position.ToQuantity(), isAbsolute);
		}

		public void MoveToPositionSynchronized(Guid clientId, ReferenceType robotArm, int axis, int synchronizedAxis, int part, QuantityValueType position)
		{
			execution.MoveToPositionSynchronized(clientId, Ref(robotArm), (RobotAxis)axis, (RobotAxis)synchronizedAxis, (RobotPart)part, position.ToQuantity());
		}

		public PositionType GetHeadPosition(ReferenceType robotArm)
		{
			return PositionType.FromVector(execution.GetHeadPosition(Ref(robotArm)));
		}

		public PositionType GetToolPosition(ReferenceType robotArm)
		{
			return PositionType.FromVector(execution.GetToolPosition(Ref(robotArm)));
		}

		public PositionType GetToolTipPosition(ReferenceType robotArm)
		{
			return PositionType.FromVector(execution.GetToolTipPosition(Ref(robotArm)));
		}

		public void ExecutePlausibilityChecks()
		{
			execution.ExecutePlausibilityChecks();
		}

		public void ResetAll(Guid clientId)
		{
			execution.ResetAll(clientId);
		}

		#endregion

		#region Machine status

		/// <summary>
		/// Subscribes to data logging topics for a connection; the packets go to it as DataLogging events carrying
		/// the id the client gave the subscription.
		/// </summary>
		public int AddDataLoggingSubscription(Guid clientId, Guid connectionId, int clientSubscriptionId, int topics)
		{
			var connection = connections.Find(connectionId);
			if (connection == null)
			{
				throw new PalInvalidOperationException("The connection has no open client session.");
			}
			var endpoint = DataLoggerEndpoint.CreateLocal(packet =>
			{
				byte[] buffer;
				int length = DataLoggingPacketHelper.ToBinary((DataLoggingPacket)packet, out buffer);
				connection.Enqueue(new EventMessageType
				{
					Kind = EventMessageType.DataLoggingKind,
					SubscriptionId = clientSubscriptionId,
					Packet = buffer.Take(length).ToArray(),
				});
			});
			int subscriptionId = status.AddDataLoggingSubscription(clientId, new StatusSubscriptionData(endpoint, (SubscriptionTopics)topics));
			if (subscriptionId > 0)
			{
				lock (connection.DataLoggingSubscriptions)
				{
					connection.DataLoggingSubscriptions.Add(subscriptionId);
				}
			}
			return subscriptionId;
		}

		public void RemoveDataLoggingSubscription(int subscriptionId)
		{
			foreach (var connection in connections.All)
			{
				lock (connection.DataLoggingSubscriptions)
				{
					connection.DataLoggingSubscriptions.Remove(subscriptionId);
				}
			}
			status.RemoveDataLoggingSubscription(subscriptionId);
		}

		public void EmitStatusMessage(uint sessionId, StatusMessageType message)
		{
			status.EmitStatusMessage(sessionId, message.ToStatusMessage());
		}

		#endregion

		#region Machine maintenance

		public SystemSettingsType GetSystemSettings()
		{
			return SystemSettingsType.FromSettings(maintenance.GetSystemSettings());
		}

		public void SetSystemSettings(SystemSettingsType settings)
		{
			maintenance.SetSystemSettings(settings.ToSettings());
		}

		public DateTime GetDateTime()
		{
			return maintenance.GetDateTime();
		}

		public void SetDateTime(DateTime dateTime)
		{
			maintenance.SetDateTime(dateTime);
		}

		public TimeZoneType[] GetSupportedTimeZones()
		{
			return maintenance.GetSupportedTimeZones().Select(t => new TimeZoneType { Id = t[0], DisplayName = t.Length > 1 ? t[1] : t[0] }).ToArray();
		}

		public string[] GetSupportedCultures()
		{
			return maintenance.GetSupportedCultures().ToArray();
		}

		public string[] GetSupportedUICultures()
		{
			return maintenance.GetSupportedUICultures().ToArray();
		}

		public BackupArchiveType[] GetBackupArchives()
		{
			return maintenance.GetBackupArchives().Select(BackupArchiveType.FromBackup).ToArray();
		}

		public void CreateUserBackup(Guid clientId, string comment)
		{
			maintenance.CreateUserBackup(clientId, comment);
		}

		public void CopyBackup(Guid clientId, BackupArchiveType backup)
		{
			maintenance.CopyBackup(clientId, FindBackup(backup));
		}

		public void RestoreBackup(Guid clientId, BackupArchiveType backup)
		{
			maintenance.RestoreBackup(clientId, FindBackup(backup));
		}

		public int GetNumberOfChunksForBackup(Guid clientId, BackupArchiveType backup)
		{
			return maintenance.GetNumberOfChunksForBackup(clientId, FindBackup(backup));
		}

		public byte[] GetBackup(Guid clientId, BackupArchiveType backup, int chunkIndex)
		{
			return maintenance.GetBackup(clientId, FindBackup(backup), chunkIndex);
		}

		/// <summary>
		/// Gets the archive of the robot the client means (by name and creation time), or the archive as sent.
		/// </summary>
		private BackupArchiveData FindBackup(BackupArchiveType backup)
		{
			if (backup == null)
			{
				throw new ArgumentNullException("backup");
			}
			return maintenance.GetBackupArchives().FirstOrDefault(b => b.Name == backup.Name && b.Created == backup.Created) ?? backup.ToBackup();
		}

		public void CreateDiagnosticsBackup(Guid clientId)
		{
			maintenance.CreateDiagnosticsBackup(clientId);
		}

		public bool GetStorageDeviceState()
		{
			return maintenance.GetStorageDeviceState();
		}

		public string[] GetConfigurations()
		{
			return maintenance.GetConfigurations().ToArray();
		}

		public void ResetConfiguration(string configuration)
		{
			maintenance.ResetConfiguration(configuration);
		}

		public void RestartSystem(Guid clientId)
		{
			maintenance.RestartSystem(clientId);
		}

		public void ShutdownSystem(Guid clientId)
		{
			maintenance.ShutdownSystem(clientId);
		}

		public void PrepareSystemForDowngradeToSeries1()
		{
			maintenance.PrepareSystemForDowngradeToSeries1();
		}

		public PalBusDeviceType[] GetPalBusDevices()
		{
			return maintenance.GetPalBusDevices().Select(PalBusDeviceType.FromDevice).ToArray();
		}

		public ReferenceType[] GetMissingDevices()
		{
			return Wire(maintenance.GetMissingDevices());
		}

		public ReferenceType[] GetIncompleteComposites()
		{
			return Wire(maintenance.GetIncompleteComposites());
		}

		public string[] GetIncompleteDeviceFunctions(ReferenceType composite)
		{
			return maintenance.GetIncompleteDeviceFunctions(Ref(composite)).ToArray();
		}

		public ReferenceType[] GetCandidatesForDeviceFunction(ReferenceType composite, string deviceFunction)
		{
			return Wire(maintenance.GetCandidatesForDeviceFunction(Ref(composite), deviceFunction));
		}

		public ReferenceType[] GetCandidatesForMissingDevice(ReferenceType missingDevice)
		{
			return Wire(maintenance.GetCandidatesForMissingDevice(Ref(missingDevice)));
		}

		public void ReplaceMissingDevice(ReferenceType missingDevice, ReferenceType replacement)
		{
			maintenance.ReplaceMissingDevice(Ref(missingDevice), Ref(replacement));
		}

		public void AddToComposite(ReferenceType composite, ReferenceType device)
		{
			maintenance.AddToComposite(Ref(composite), Ref(device));
		}

		public void RemoveFromComposite(ReferenceType device)
		{
			maintenance.RemoveFromComposite(Ref(device));
		}

		public void PurgeMachineObject(ReferenceType reference)
		{
			maintenance.PurgeMachineObject(Ref(reference));
		}

		public void ChangeRobotArmType(int robotArm)
		{
			maintenance.ChangeRobotArmType((RobotResources)robotArm);
		}

		public void RebrandModuleIdentification(int robotArm)
		{
			maintenance.RebrandModuleIdentification((RobotResources)robotArm);
		}

		public bool CanRename(ReferenceType reference)
		{
			return maintenance.CanRename(Ref(reference));
		}

		public bool RenameMachineObject(ReferenceType reference, string newName)
		{
			return maintenance.RenameMachineObject(Ref(reference), newName);
		}

		public GetUnavailableToolsResponse GetUnavailableTools(GetUnavailableToolsRequest request)
		{
			return new GetUnavailableToolsResponse(Wire(maintenance.GetUnavailTools()));
		}

		public GetCandidatesForNeedleExchangeResponse GetCandidatesForNeedleExchange(GetCandidatesForNeedleExchangeRequest request)
		{
			return new GetCandidatesForNeedleExchangeResponse(Wire(maintenance.GetCandidatesForNeedleExchange(request.toolId)));
		}

		public bool ExchangeNeedle(Guid toolId, Guid templateId)
		{
			return maintenance.ExchangeNeedle(toolId, templateId);
		}

		public bool ReplacePlunger(Guid toolId)
		{
			return maintenance.ReplacePlunger(toolId);
		}

		public void PushSmartSyringeData(Guid toolId)
		{
			maintenance.PushSmartSyringeData(toolId);
		}

		public bool ModifyProductNumber(Guid toolId, string newProductNumber)
		{
			return maintenance.ModifyProductNumber(toolId, newProductNumber);
		}

		public bool SetSerialNumber(Guid clientId, string serialNumber)
		{
			return maintenance.SetSerialNumber(clientId, serialNumber);
		}

		public int AllowFwWebDownload()
		{
			int numberOfUnits;
			maintenance.AllowFwWebDownload(out numberOfUnits);
			return numberOfUnits;
		}

		public void DisallowFwWebDownload()
		{
			maintenance.DisallowFwWebDownload();
		}

		#endregion

		#region Asynchronous forms of the contract (the dispatcher calls the synchronous operations)

		public IAsyncResult BeginSuspendSystemFeatures(uint sessionId, SystemFeature systemFeatures, AsyncCallback callback, object asyncState)
		{
			return CompletedCall.Run(() => { SuspendSystemFeatures(sessionId, systemFeatures); return null; }, callback, asyncState);
		}

		public void EndSuspendSystemFeatures(IAsyncResult result)
		{
			CompletedCall.End(result);
		}

		public IAsyncResult BeginResumeSystemFeatures(uint sessionId, SystemFeature systemFeatures, AsyncCallback callback, object asyncState)
		{
			return CompletedCall.Run(() => { ResumeSystemFeatures(sessionId, systemFeatures); return null; }, callback, asyncState);
		}

		public void EndResumeSystemFeatures(IAsyncResult result)
		{
			CompletedCall.End(result);
		}

		public IAsyncResult BeginResetAll(Guid clientId, AsyncCallback callback, object asyncState)
		{
			return CompletedCall.Run(() => { ResetAll(clientId); return null; }, callback, asyncState);
		}

		public void EndResetAll(IAsyncResult result)
		{
			CompletedCall.End(result);
		}

		public IAsyncResult BeginAllowFwWebDownload(AsyncCallback callback, object asyncState)
		{
			return CompletedCall.Run(() => AllowFwWebDownload(), callback, asyncState);
		}

		public int EndAllowFwWebDownload(IAsyncResult result)
		{
			return (int)CompletedCall.End(result);
		}

		public IAsyncResult BeginDisallowFwWebDownload(AsyncCallback callback, object asyncState)
		{
			return CompletedCall.Run(() => { DisallowFwWebDownload(); return null; }, callback, asyncState);
		}

		public void EndDisallowFwWebDownload(IAsyncResult result)
		{
			CompletedCall.End(result);
		}

		public IAsyncResult BeginExchangeNeedle(Guid toolId, Guid templateId, AsyncCallback callback, object asyncState)
		{
			return CompletedCall.Run(() => ExchangeNeedle(toolId, templateId), callback, asyncState);
		}

		public bool EndExchangeNeedle(IAsyncResult result)
		{
			return (bool)CompletedCall.End(result);
		}

		public IAsyncResult BeginGetCandidatesForNeedleExchange(GetCandidatesForNeedleExchangeRequest request, AsyncCallback callback, object asyncState)
		{
			return CompletedCall.Run(() => GetCandidatesForNeedleExchange(request), callback, asyncState);
		}

		public GetCandidatesForNeedleExchangeResponse EndGetCandidatesForNeedleExchange(IAsyncResult result)
		{
			return (GetCandidatesForNeedleExchangeResponse)CompletedCall.End(result);
		}

		public IAsyncResult BeginGetUnavailableTools(GetUnavailableToolsRequest request, AsyncCallback callback, object asyncState)
		{
			return CompletedCall.Run(() => GetUnavailableTools(request), callback, asyncState);
		}

		public GetUnavailableToolsResponse EndGetUnavailableTools(IAsyncResult result)
		{
			return (GetUnavailableToolsResponse)CompletedCall.End(result);
		}

		public IAsyncResult BeginModifyProductNumber(Guid toolId, string newProductNumber, AsyncCallback callback, object asyncState)
		{
			return CompletedCall.Run(() => ModifyProductNumber(toolId, newProductNumber), callback, asyncState);
		}

		public bool EndModifyProductNumber(IAsyncResult result)
		{
			return (bool)CompletedCall.End(result);
		}

		public IAsyncResult BeginSetSerialNumber(Guid clientId, string serialNumber, AsyncCallback callback, object asyncState)
		{
			return CompletedCall.Run(() => SetSerialNumber(clientId, serialNumber), callback, asyncState);
		}

		public bool EndSetSerialNumber(IAsyncResult result)
		{
			return (bool)CompletedCall.End(result);
		}

		public IAsyncResult BeginPushSmartSyringeData(Guid toolId, AsyncCallback callback, object asyncState)
		{
			return CompletedCall.Run(() => { PushSmartSyringeData(toolId); return null; }, callback, asyncState);
		}

		public void EndPushSmartSyringeData(IAsyncResult result)
		{
			CompletedCall.End(result);
		}

		#endregion

		/// <summary>
		/// An activity session of a client on the robot.
		/// </summary>
		private sealed class ActivitySessionEntry
		{
			internal uint Id;
			internal Guid ClientId;
			internal IActivitySession Session;
		}
	}
}
