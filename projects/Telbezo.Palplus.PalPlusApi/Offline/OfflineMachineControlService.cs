using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.Session;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// The control of the in-memory machine: the operation mode, shared or exclusive access, the locks of the robot
	/// resources (a resource locked by one client is refused to the others), teaching, collision avoidance, tool
	/// memory access, the pending system messages (alarms) and the sessions of the clients. One instance serves all
	/// clients of a machine.
	/// </summary>
	internal sealed class OfflineMachineControlService : IMachineControlService
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(OfflineMachineControlService).FullName);

		/// <summary>
		/// The single robot resources a lock is kept for; a combined resource (e.g. Hardware) locks each of them.
		/// </summary>
		private static readonly RobotResources[] lockableResources = { RobotResources.Left, RobotResources.Right, RobotResources.Maintenance, RobotResources.TerminalStop };

		/// <summary>
		/// The operation modes of the machine.
		/// </summary>
		internal enum OperationMode
		{
			/// <summary>
			/// Activities may be executed.
			/// </summary>
			ActivityExecution,

			/// <summary>
			/// The machine is set up by hand: teaching, manual moves.
			/// </summary>
			OperationSetup,

			/// <summary>
			/// A backup is created or restored.
			/// </summary>
			BackupRestore,
		}

		/// <summary>
		/// A client that opened a session on the machine.
		/// </summary>
		private sealed class ClientSession
		{
			internal ClientLocation Location;
			internal string Role;
			internal string Label;
		}

		private readonly OfflineMachine machine;
		private readonly Guid clientId;
		private readonly object syncRoot = new object();
		private readonly Dictionary<RobotResources, Guid> locks = new Dictionary<RobotResources, Guid>();
		private readonly Dictionary<Guid, Guid> teaching = new Dictionary<Guid, Guid>();
		private readonly HashSet<Guid> toolEepromAccess = new HashSet<Guid>();
		private readonly List<ISystemMessage> systemMessages = new List<ISystemMessage>();
		private readonly Dictionary<Guid, ClientSession> clients = new Dictionary<Guid, ClientSession>();
		private OperationMode operationMode = OperationMode.ActivityExecution;
		private Guid? exclusiveClient;
		private bool collisionAvoidance = true;
		private int runningActivities;
		private int waitingActivities;
		private bool isShutDown;

		/// <summary>
		/// Initializes the control of a machine.
		/// </summary>
		/// <param name="machine">The machine.</param>
		/// <param name="clientId">The id of the client the service factory stands for.</param>
		internal OfflineMachineControlService(OfflineMachine machine, Guid clientId)
		{
			if (machine == null)
			{
				throw new ArgumentNullException("machine");
			}
			this.machine = machine;
			this.clientId = clientId;
		}

		public event EventHandler<StateDescriptionEventArgs> OperationModeChanged;

		public event EventHandler SystemAlarmsChanged;

		public Guid ClientId
		{
			get { return clientId; }
		}

		public bool IsTerminalOperation { get; set; }

		/// <summary>
		/// The current operation mode.
		/// </summary>
		internal OperationMode Mode
		{
			get { lock (syncRoot) { return operationMode; } }
		}

		/// <summary>
		/// True while the collision avoidance system is enabled.
		/// </summary>
		internal bool IsCollisionAvoidanceEnabled
		{
			get { lock (syncRoot) { return collisionAvoidance; } }
		}

		#region Operation modes and access

		public void EnterActivityExecutionMode(Guid clientId)
		{
			ChangeMode(clientId, OperationMode.ActivityExecution);
		}

		public void EnterOperationSetupMode(Guid clientId)
		{
			ChangeMode(clientId, OperationMode.OperationSetup);
		}

		public void EnterBackupRestoreMode(Guid clientId)
		{
			ChangeMode(clientId, OperationMode.BackupRestore);
		}

		private void ChangeMode(Guid client, OperationMode mode)
		{
			lock (syncRoot)
			{
				CheckNotReservedByOther(client);
				if (operationMode == mode)
				{
					return;
				}
				if (mode != OperationMode.ActivityExecution && runningActivities > 0)
				{
					throw new PalInvalidOperationException(string.Format("The machine cannot enter the {0} mode while activities are running.", mode));
				}
				if (mode != OperationMode.OperationSetup)
				{
					teaching.Clear();
				}
				operationMode = mode;
				logger.Info("Client {0} changed the operation mode to {1}.", client, mode);
			}
			RaiseOperationModeChanged();
		}

		public void SetSharedAccess(Guid clientId)
		{
			lock (syncRoot)
			{
				CheckNotReservedByOther(clientId);
				if (!exclusiveClient.HasValue)
				{
					return;
				}
				exclusiveClient = null;
			}
			RaiseOperationModeChanged();
		}

		public void SetExclusiveAccess(Guid clientId)
		{
			lock (syncRoot)
			{
				CheckNotReservedByOther(clientId);
				var lockedByOther = locks.Where(l => l.Value != clientId).Select(l => l.Key).ToList();
				if (lockedByOther.Count > 0)
				{
					throw new PalAccessDeniedException(string.Format("The machine cannot be reserved: {0} locked by another client.", NamesOf(lockedByOther)));
				}
				if (exclusiveClient == clientId)
				{
					return;
				}
				exclusiveClient = clientId;
			}
			RaiseOperationModeChanged();
		}

		public StateDescription GetStateDescription()
		{
			lock (syncRoot)
			{
				var idle = runningActivities == 0;
				var pendingErrors = systemMessages.Any(m => m.MessageSeverity == SystemMessageSeverity.Error || m.MessageSeverity == SystemMessageSeverity.Fatal);
				IndicatorState indicator;
				if (operationMode != OperationMode.ActivityExecution)
				{
					indicator = IndicatorState.SpecialSolid;
				}
				else if (pendingErrors)
				{
					indicator = idle ? IndicatorState.WarningSolid : IndicatorState.Warning;
				}
				else
				{
					indicator = idle ? IndicatorState.SuccessSolid : IndicatorState.Success;
				}
				return new StateDescription
				{
					IsMachineIdle = idle,
					IsMachineIdleOrWaiting = idle || runningActivities == waitingActivities,
					IsActivityExecution = operationMode == OperationMode.ActivityExecution,
					IndicatorState = indicator,
					LockedResources = locks.ContainsKey(RobotResources.TerminalStop) ? PalLockableResources.StopAbort : PalLockableResources.None,
					ReservationMode = exclusiveClient.HasValue ? AccessMode.Exclusive : AccessMode.Shared,
				};
			}
		}

		private void CheckNotReservedByOther(Guid client)
		{
			if (exclusiveClient.HasValue && exclusiveClient.Value != client)
			{
				throw new PalAccessDeniedException("The machine is reserved by another client.");
			}
		}

		private void RaiseOperationModeChanged()
		{
			var handler = OperationModeChanged;
			if (handler != null)
			{
				handler(this, new StateDescriptionEventArgs(GetStateDescription()));
			}
		}

		#endregion

		#region Locks

		public bool LockResource(Guid clientId, RobotResources resources)
		{
			lock (syncRoot)
			{
				if (!CanLock(clientId, resources))
				{
					logger.Info("Lock of {0} refused to client {1}.", resources, clientId);
					return false;
				}
				foreach (var resource in Split(resources))
				{
					locks[resource] = clientId;
				}
			}
			RaiseOperationModeChanged();
			return true;
		}

		/// <summary>
		/// Releases the client's locks of the resources; false if one of them is locked by another client. Releasing
		/// the maintenance lock also ends the client's reservation of the machine.
		/// </summary>
		public bool UnlockResource(Guid clientId, RobotResources resources)
		{
			bool released = true;
			lock (syncRoot)
			{
				foreach (var resource in Split(resources))
				{
					Guid owner;
					if (!locks.TryGetValue(resource, out owner))
					{
						continue;
					}
					if (owner != clientId)
					{
						released = false;
						continue;
					}
					locks.Remove(resource);
					if (resource == RobotResources.Maintenance && exclusiveClient == clientId)
					{
						// the reservation of the machine belongs to its maintenance and ends with it
						exclusiveClient = null;
					}
				}
			}
			RaiseOperationModeChanged();
			return released;
		}

		public bool CanLockResource(Guid clientId, RobotResources resources)
		{
			lock (syncRoot)
			{
				return CanLock(clientId, resources);
			}
		}

		private bool CanLock(Guid client, RobotResources resources)
		{
			if (exclusiveClient.HasValue && exclusiveClient.Value != client)
			{
				return false;
			}
			foreach (var resource in Split(resources))
			{
				Guid owner;
				if (locks.TryGetValue(resource, out owner) && owner != client)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Throws if another client holds a lock on one of the resources or reserved the machine, so the client
		/// cannot use them.
		/// </summary>
		internal void CheckAccess(Guid client, RobotResources resources)
		{
			lock (syncRoot)
			{
				if (exclusiveClient.HasValue && exclusiveClient.Value != client)
				{
					throw new PalAccessDeniedException("Activity execution requires a valid lock: the machine is reserved by another client.");
				}
				var lockedByOther = Split(resources).Where(r => locks.ContainsKey(r) && locks[r] != client).ToList();
				if (lockedByOther.Count > 0)
				{
					throw new PalAccessDeniedException(string.Format("Activity execution requires a valid lock: {0} locked by another client.", NamesOf(lockedByOther)));
				}
			}
		}

		private static IEnumerable<RobotResources> Split(RobotResources resources)
		{
			return lockableResources.Where(r => (resources & r) != 0);
		}

		/// <summary>
		/// Gets the names of single robot resources for messages.
		/// </summary>
		private static string NamesOf(IEnumerable<RobotResources> resources)
		{
			return string.Join(", ", resources.Select(r => r == RobotResources.Left ? "left arm" : r == RobotResources.Right ? "right arm"
				: r == RobotResources.Maintenance ? "maintenance" : "terminal stop").ToArray());
		}

		#endregion

		#region Activity state

		/// <summary>
		/// Called by the execution when an activity starts.
		/// </summary>
		/// <param name="isWaiting">True for an activity that only waits (for a time or a signal).</param>
		internal void ActivityStarted(bool isWaiting)
		{
			bool becameBusy;
			lock (syncRoot)
			{
				if (isShutDown)
				{
					throw new PalInvalidStateException("The machine is shut down; it executes no activities until it is restarted.");
				}
				if (operationMode == OperationMode.BackupRestore)
				{
					throw new PalInvalidOperationException("Activities cannot be executed while a backup is created or restored.");
				}
				becameBusy = runningActivities == 0;
				runningActivities++;
				if (isWaiting)
				{
					waitingActivities++;
				}
			}
			if (becameBusy)
			{
				RaiseOperationModeChanged();
			}
		}

		/// <summary>
		/// Called by the execution when an activity ended (also after a failure).
		/// </summary>
		internal void ActivityEnded(bool isWaiting)
		{
			bool becameIdle;
			lock (syncRoot)
			{
				runningActivities = Math.Max(0, runningActivities - 1);
				if (isWaiting)
				{
					waitingActivities = Math.Max(0, waitingActivities - 1);
				}
				becameIdle = runningActivities == 0;
			}
			if (becameIdle)
			{
				RaiseOperationModeChanged();
			}
		}

		/// <summary>
		/// Raised when the machine restarts or shuts down, before the locks and modes are reset; the execution aborts
		/// its activities.
		/// </summary>
		internal event EventHandler Stopping;

		/// <summary>
		/// True after a shutdown until the next restart; no activities are executed then.
		/// </summary>
		internal bool IsShutDown
		{
			get { lock (syncRoot) { return isShutDown; } }
		}

		/// <summary>
		/// Restarts or shuts down the machine: the activities are aborted, the locks, the reservation, the teaching
		/// and the operation mode of all clients end, and the system messages are cleared.
		/// </summary>
		/// <param name="shutdown">True to shut down (no execution until a restart), false to restart.</param>
		internal void Restart(bool shutdown)
		{
			var handler = Stopping;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
			lock (syncRoot)
			{
				locks.Clear();
				exclusiveClient = null;
				teaching.Clear();
				toolEepromAccess.Clear();
				operationMode = OperationMode.ActivityExecution;
				collisionAvoidance = true;
				systemMessages.Clear();
				isShutDown = shutdown;
			}
			RaiseSystemAlarmsChanged();
		}

		#endregion

		#region System messages

		public IEnumerable<ISystemMessage> GetSystemMessages()
		{
			lock (syncRoot)
			{
				return systemMessages.ToList();
			}
		}

		public void ResolveAlarm(ISystemMessage message, MessageAction action)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}
			lock (syncRoot)
			{
				var pending = systemMessages.FirstOrDefault(m => m.Id == message.Id);
				if (pending == null)
				{
					throw new PalInvalidOperationException(string.Format("The system message {0} is not pending.", message.Id));
				}
				if (action != null && pending.AvailableActions.Any() && !pending.AvailableActions.Contains(action))
				{
					throw new PalInvalidOperationException(string.Format("The action {0} is not available for the system message {1}.", action, message.Id));
				}
				systemMessages.Remove(pending);
				logger.Info("System message {0} ({1}) resolved with {2}.", pending.Id, pending.LocalizationKey, action ?? pending.DefaultAction);
			}
			RaiseSystemAlarmsChanged();
		}

		/// <summary>
		/// Adds a pending system message, unless an equal one (same key and arguments) is pending already.
		/// </summary>
		internal void AddSystemMessage(ISystemMessage message)
		{
			lock (syncRoot)
			{
				if (systemMessages.Any(m => m.LocalizationKey == message.LocalizationKey && m.Arguments.SequenceEqual(message.Arguments)))
				{
					return;
				}
				systemMessages.Add(message);
				logger.Info("System message {0}: {1} {2}", message.MessageSeverity, message.LocalizationKey, string.Join(", ", message.Arguments.Select(a => Convert.ToString(a)).ToArray()));
			}
			RaiseSystemAlarmsChanged();
		}

		/// <summary>
		/// Removes the pending system messages with the key.
		/// </summary>
		internal void RemoveSystemMessages(string localizationKey)
		{
			lock (syncRoot)
			{
				if (systemMessages.RemoveAll(m => m.LocalizationKey == localizationKey) == 0)
				{
					return;
				}
			}
			RaiseSystemAlarmsChanged();
		}

		private void RaiseSystemAlarmsChanged()
		{
			var handler = SystemAlarmsChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
			RaiseOperationModeChanged();
		}

		#endregion

		#region Access levels and client sessions

		public AccessLevels CheckAccessLevels()
		{
			lock (syncRoot)
			{
				ClientSession session;
				var role = clients.TryGetValue(clientId, out session) ? session.Role : null;
				return LevelsOfRole(role);
			}
		}

		/// <summary>
		/// Gets the access levels of a role: the levels up to the named one (an operator has the operator level, a
		/// service user the operator, administrator and service levels, ...); no role gives the operator levels.
		/// </summary>
		internal static AccessLevels LevelsOfRole(string role)
		{
			AccessLevels level;
			if (string.IsNullOrEmpty(role) || !Enum.TryParse(role, true, out level) || level == 0)
			{
				level = AccessLevels.Administrator;
			}
			if (level == AccessLevels.All)
			{
				return AccessLevels.All;
			}
			var highest = (int)level;
			var bit = 1;
			while ((bit << 1) <= highest)
			{
				bit <<= 1;
			}
			return (AccessLevels)((bit << 1) - 1) & AccessLevels.All;
		}

		/// <summary>
		/// Registers a client session.
		/// </summary>
		internal void OpenClientSession(Guid client, ClientLocation location, string role, string clientLabel)
		{
			lock (syncRoot)
			{
				clients[client] = new ClientSession { Location = location, Role = role, Label = clientLabel };
			}
			logger.Info("Client session {0} ({1}, {2}, role {3}) opened.", client, clientLabel, location, role ?? "-");
		}

		/// <summary>
		/// Ends a client session: its locks, its reservation of the machine, and its teaching are released.
		/// </summary>
		internal void CloseClientSession(Guid client)
		{
			lock (syncRoot)
			{
				ClientSession session;
				if (clients.TryGetValue(client, out session))
				{
					logger.Info("Client session {0} ({1}, {2}) closed.", client, session.Label, session.Location);
				}
				clients.Remove(client);
				foreach (var resource in locks.Where(l => l.Value == client).Select(l => l.Key).ToList())
				{
					locks.Remove(resource);
				}
				if (exclusiveClient == client)
				{
					exclusiveClient = null;
				}
				foreach (var taught in teaching.Where(t => t.Value == client).Select(t => t.Key).ToList())
				{
					teaching.Remove(taught);
				}
			}
			RaiseOperationModeChanged();
		}

		#endregion

		#region Teaching, collision avoidance, tool memory

		public void EnableTeaching(Guid clientId, TeachingMode teachingMode, MachineObjectReference reference)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			var target = machine.Find(reference);
			if (target == null)
			{
				throw new PalInvalidResourceException(string.Format("The object {0} to teach does not exist.", reference));
			}
			lock (syncRoot)
			{
				CheckNotReservedByOther(clientId);
				if (operationMode != OperationMode.OperationSetup)
				{
					throw new PalInvalidOperationException("Teaching needs the operation setup mode.");
				}
				Guid teacher;
				if (teaching.TryGetValue(target.ObjectId, out teacher) && teacher != clientId)
				{
					throw new PalAccessDeniedException(string.Format("The object {0} is taught by another client.", target.Name));
				}
				teaching[target.ObjectId] = clientId;
			}
			logger.Info("Teaching of {0} ({1}) enabled for client {2}.", target.Name, teachingMode, clientId);
		}

		public void DisableTeaching(Guid clientId, MachineObjectReference reference)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			var target = machine.Find(reference);
			lock (syncRoot)
			{
				Guid teacher;
				if (target == null || !teaching.TryGetValue(target.ObjectId, out teacher))
				{
					return;
				}
				if (teacher != clientId)
				{
					throw new PalAccessDeniedException(string.Format("The object {0} is taught by another client.", target.Name));
				}
				teaching.Remove(target.ObjectId);
			}
		}

		/// <summary>
		/// True if the client may move the robot arm by hand: the machine is in the operation setup mode, and the arm
		/// or an object is being taught by the client.
		/// </summary>
		internal bool IsManualMoveAllowed(Guid client)
		{
			lock (syncRoot)
			{
				return operationMode == OperationMode.OperationSetup
					&& (!exclusiveClient.HasValue || exclusiveClient.Value == client)
					&& teaching.Any(t => t.Value == client);
			}
		}

		public void EnableCollisionAvoidance()
		{
			lock (syncRoot)
			{
				collisionAvoidance = true;
			}
		}

		public void DisableCollisionAvoidance()
		{
			lock (syncRoot)
			{
				collisionAvoidance = false;
			}
		}

		public void EnableToolEepromAccess(MachineObjectReference robotArm)
		{
			var arm = FindRobotArm(robotArm);
			lock (syncRoot)
			{
				toolEepromAccess.Add(arm.ObjectId);
			}
			SetToolEepromAccessParameter(arm, true);
		}

		public void DisableToolEepromAccess(MachineObjectReference robotArm)
		{
			var arm = FindRobotArm(robotArm);
			lock (syncRoot)
			{
				toolEepromAccess.Remove(arm.ObjectId);
			}
			SetToolEepromAccessParameter(arm, false);
		}

		/// <summary>
		/// True if the EEPROM of the tool on the arm may be written: the tool controls of the arm show it (their
		/// ToolEepromAccess parameter), or access was enabled for an arm whose controls do not show it.
		/// </summary>
		public bool IsToolEepromAccessEnabled(MachineObjectReference robotArm)
		{
			var arm = FindRobotArm(robotArm);
			var shown = ToolControlsOf(arm).ToList();
			if (shown.Count > 0)
			{
				bool enabled;
				return shown.Any(c => c.TryGetValue("ToolEepromAccess", out enabled) && enabled);
			}
			lock (syncRoot)
			{
				return toolEepromAccess.Contains(arm.ObjectId);
			}
		}

		private MachineObjectData FindRobotArm(MachineObjectReference robotArm)
		{
			if (robotArm == null)
			{
				throw new ArgumentNullException("robotArm");
			}
			var arm = machine.Find(robotArm);
			if (arm == null || !machine.HasCapability(arm, ParametersNames.IRobotArm))
			{
				throw new PalInvalidResourceException(string.Format("{0} is not a robot arm of the machine.", robotArm));
			}
			return arm;
		}

		/// <summary>
		/// Shows the access on the tool controls of the arm (their ToolEepromAccess parameter).
		/// </summary>
		private void SetToolEepromAccessParameter(MachineObjectData arm, bool enabled)
		{
			foreach (var control in ToolControlsOf(arm))
			{
				machine.SetValue(control.ObjectId, "ToolEepromAccess", enabled);
			}
		}

		private IEnumerable<MachineObjectData> ToolControlsOf(MachineObjectData arm)
		{
			return machine.GetChildren(arm.ObjectId).Where(c => c.MachineObjectDescription != null && c.MachineObjectDescription.HasParameter("ToolEepromAccess"));
		}

		#endregion
	}
}
