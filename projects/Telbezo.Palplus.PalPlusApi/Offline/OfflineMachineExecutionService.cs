using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi.Simulation;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// The execution on the in-memory machine: activity sessions (whose activities the simulator executes), the
	/// positions of the robot arms and their manual moves, the plausibility checks of the configuration, and the reset
	/// of all modules.
	/// </summary>
	internal sealed class OfflineMachineExecutionService : IMachineExecutionService
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(OfflineMachineExecutionService).FullName);

		private readonly OfflineMachine machine;
		private readonly OfflineMachineControlService controlService;
		private readonly OfflineMachineStatusService statusService;
		private readonly ActivitySimulator simulator;
		private readonly object syncRoot = new object();
		private readonly Dictionary<uint, OfflineActivitySession> sessions = new Dictionary<uint, OfflineActivitySession>();
		private uint nextSessionId = 1;

		/// <summary>
		/// Initializes the execution on a machine.
		/// </summary>
		internal OfflineMachineExecutionService(OfflineMachine machine, OfflineMachineControlService controlService, OfflineMachineStatusService statusService)
		{
			if (machine == null)
			{
				throw new ArgumentNullException("machine");
			}
			if (controlService == null)
			{
				throw new ArgumentNullException("controlService");
			}
			if (statusService == null)
			{
				throw new ArgumentNullException("statusService");
			}
			this.machine = machine;
			this.controlService = controlService;
			this.statusService = statusService;
			simulator = new ActivitySimulator(machine);
			controlService.Stopping += (sender, e) => AbortActivities();
		}

		/// <summary>
		/// The wall clock time each activity takes; null for none (activities complete as fast as they are simulated).
		/// </summary>
		internal TimeSpan? ActivityExecutionSimulationDelayTime { get; set; }

		/// <summary>
		/// True to send intermediate states (positions, temperatures) and Busy/Ready notifications while activities
		/// run.
		/// </summary>
		internal bool EnableSimulatedNotificationUpdates { get; set; }

		internal OfflineMachine Machine
		{
			get { return machine; }
		}

		internal OfflineMachineControlService ControlService
		{
			get { return controlService; }
		}

		internal OfflineMachineStatusService StatusService
		{
			get { return statusService; }
		}

		internal ActivitySimulator Simulator
		{
			get { return simulator; }
		}

		#region Sessions

		public IActivitySession BeginActivitySession(Guid clientId, RobotResources resources, string scopeName)
		{
			if (controlService.IsShutDown)
			{
				throw new PalInvalidStateException("The machine is shut down; it opens no activity sessions until it is restarted.");
			}
			lock (syncRoot)
			{
				var id = nextSessionId++;
				var session = new OfflineActivitySession(this, id, clientId, resources, scopeName);
				sessions.Add(id, session);
				Log("Session {0} '{1}' of client {2} on {3} opened.", id, scopeName, clientId, resources);
				return session;
			}
		}

		/// <summary>
		/// Called by a session when it is disposed.
		/// </summary>
		internal void SessionClosed(OfflineActivitySession session)
		{
			lock (syncRoot)
			{
				sessions.Remove(session.SessionId);
			}
			Log("Session {0} '{1}' closed.", session.SessionId, session.ScopeName);
		}

		/// <summary>
		/// Aborts the activities of all sessions.
		/// </summary>
		internal void AbortActivities()
		{
			List<OfflineActivitySession> open;
			lock (syncRoot)
			{
				open = sessions.Values.ToList();
			}
			foreach (var session in open)
			{
				session.RequestAbort(false);
			}
		}

		/// <summary>
		/// Aborts and closes the sessions of a client.
		/// </summary>
		internal void CloseSessions(Guid clientId)
		{
			List<OfflineActivitySession> open;
			lock (syncRoot)
			{
				open = sessions.Values.Where(s => s.ClientId == clientId).ToList();
			}
			foreach (var session in open)
			{
				session.Dispose();
			}
		}

		/// <summary>
		/// Writes a line of the execution (sessions, activities, events) to the log of the machine.
		/// </summary>
		internal void Log(string format, params object[] args)
		{
			if (logger.IsDebugEnabled)
			{
				logger.Debug(string.Format(format, args));
			}
		}

		#endregion

		#region Positions

		public Quantity GetPosition(MachineObjectReference robotArm, RobotAxis axis, RobotPart part)
		{
			var arm = simulator.FindArm(robotArm);
			return new Quantity(UnitPool.GetUnit("mm").ConvertFromSI(simulator.AxisPosition(arm, axis, part)), UnitPool.GetUnit("mm"));
		}

		public void MoveToPosition(Guid clientId, MachineObjectReference robotArm, RobotAxis axis, RobotPart part, Quantity position, bool isAbsolute)
		{
			var arm = PrepareManualMove(clientId, robotArm);
			var current = simulator.AxisPosition(arm, axis, part);
			var target = isAbsolute ? position.ValueSI : current + position.ValueSI;
			MoveAxis(arm, axis, part, target);
		}

		public void MoveToPositionSynchronized(Guid clientId, MachineObjectReference robotArm, RobotAxis axis, RobotAxis synchronizedAxis, RobotPart part, Quantity position)
		{
			var arm = PrepareManualMove(clientId, robotArm);
			var distance = position.ValueSI - simulator.AxisPosition(arm, axis, part);
			var synchronizedTarget = simulator.AxisPosition(arm, synchronizedAxis, part) + distance;
			CheckAxisTarget(arm, axis, part, position.ValueSI);
			CheckAxisTarget(arm, synchronizedAxis, part, synchronizedTarget);
			MoveAxis(arm, axis, part, position.ValueSI);
			MoveAxis(arm, synchronizedAxis, part, synchronizedTarget);
		}

		public Vector GetHeadPosition(MachineObjectReference robotArm)
		{
			return simulator.HeadPosition(simulator.FindArm(robotArm));
		}

		public Vector GetToolPosition(MachineObjectReference robotArm)
		{
			return simulator.ToolPosition(simulator.FindArm(robotArm));
		}

		public Vector GetToolTipPosition(MachineObjectReference robotArm)
		{
			return simulator.ToolTipPosition(simulator.FindArm(robotArm));
		}

		/// <summary>
		/// Checks that the client may move the arm by hand: the machine is in the operation setup mode with teaching
		/// enabled by the client, no activity is running, and the arm is not locked by another client.
		/// </summary>
		private MachineObjectData PrepareManualMove(Guid clientId, MachineObjectReference robotArm)
		{
			var arm = simulator.FindArm(robotArm);
			if (!controlService.IsManualMoveAllowed(clientId))
			{
				throw new PalInvalidOperationException("Moving the robot arm by hand needs the operation setup mode with teaching enabled.");
			}
			if (!controlService.GetStateDescription().IsMachineIdle)
			{
				throw new PalInvalidOperationException("The robot arm cannot be moved by hand while activities are running.");
			}
			controlService.CheckAccess(clientId, simulator.ResourceOf(arm));
			return arm;
		}

		/// <summary>
		/// Throws if the part of the arm cannot reach the position (SI) on the axis.
		/// </summary>
		private void CheckAxisTarget(MachineObjectData arm, RobotAxis axis, RobotPart part, double targetSI)
		{
			if (axis == RobotAxis.X || axis == RobotAxis.Y || axis == RobotAxis.Z)
			{
				targetSI -= simulator.AxisPosition(arm, axis, part) - simulator.AxisPosition(arm, axis, RobotPart.Head);
			}
			else if (simulator.DriveOf(arm, axis) == null)
			{
				throw new PalInvalidResourceException(string.Format("The robot arm {0} has no {1} axis.", arm.Name, ActivitySimulator.LetterOf(axis)));
			}
			simulator.CheckAxisLimit(arm, axis, targetSI);
		}

		/// <summary>
		/// Moves an axis so that the part reaches the position (SI); X, Y and Z move the head by the same distance.
		/// </summary>
		private void MoveAxis(MachineObjectData arm, RobotAxis axis, RobotPart part, double targetSI)
		{
			CheckAxisTarget(arm, axis, part, targetSI);
			if (axis == RobotAxis.X || axis == RobotAxis.Y || axis == RobotAxis.Z)
			{
				var head = simulator.HeadPosition(arm);
				var offset = simulator.AxisPosition(arm, axis, part) - simulator.AxisPosition(arm, axis, RobotPart.Head);
				var headTarget = targetSI - offset;
				var destination = axis == RobotAxis.X ? new Vector(headTarget, head.Y, head.Z)
					: axis == RobotAxis.Y ? new Vector(head.X, headTarget, head.Z) : new Vector(head.X, head.Y, headTarget);
				simulator.MoveHead(arm, destination, null);
			}
			else
			{
				simulator.SetAxis(arm, axis, targetSI);
			}
		}

		#endregion

		#region Checks and reset

		/// <summary>
		/// Checks the configuration: drives that are not calibrated or not homed, and modules the robot moves to that
		/// are not taught; each issue becomes a pending system message (issues that are gone are removed).
		/// </summary>
		public void ExecutePlausibilityChecks()
		{
			var notCalibrated = new List<string>();
			var notHomed = new List<string>();
			var notTaught = new List<string>();
			foreach (var machineObject in machine.Objects)
			{
				var description = machineObject.MachineObjectDescription;
				if (description == null)
				{
					continue;
				}
				bool flag;
				if (description.Name.StartsWith("Drive", StringComparison.Ordinal))
				{
					if (description.HasParameter("IsCalibrated") && machineObject.TryGetValue("IsCalibrated", out flag) && !flag)
					{
						notCalibrated.Add(machineObject.Name);
					}
					if (description.HasParameter("IsHomed") && machineObject.TryGetValue("IsHomed", out flag) && !flag)
					{
						notHomed.Add(machineObject.Name);
					}
				}
				if (machine.HasCapability(machineObject, "ITeachTarget") && machine.GetParent(machineObject.ObjectId) == null
					&& !machineObject.GetTeachPoints(RobotResources.Left | RobotResources.Right).Any())
				{
					notTaught.Add(machineObject.Name);
				}
			}
			Report("MessageDrivesNotCalibrated", SystemMessageSeverity.Warning, notCalibrated);
			Report("MessageDrivesNotHomed", SystemMessageSeverity.Warning, notHomed);
			Report("RobotArm_ObjectNotTaught", SystemMessageSeverity.Warning, notTaught);
			Log("Plausibility checks: {0} drives not calibrated, {1} not homed, {2} modules not taught.", notCalibrated.Count, notHomed.Count, notTaught.Count);
		}

		private void Report(string key, SystemMessageSeverity severity, IList<string> names)
		{
			controlService.RemoveSystemMessages(key);
			if (names.Count > 0)
			{
				controlService.AddSystemMessage(new SystemMessage(severity, SystemMessageDisplayMode.Queued, MessageAction.Ok, new[] { MessageAction.Ok }, key, string.Join(", ", names)));
			}
		}

		/// <summary>
		/// Resets all modules: running activities are aborted, device errors cleared, drives homed, the arms moved
		/// home; the error messages are resolved.
		/// </summary>
		public void ResetAll(Guid clientId)
		{
			controlService.CheckAccess(clientId, RobotResources.Hardware);
			AbortActivities();
			simulator.ResetAll(null);
			foreach (var message in controlService.GetSystemMessages().Where(m => m.MessageSeverity == SystemMessageSeverity.Error).ToList())
			{
				controlService.ResolveAlarm(message, message.DefaultAction);
			}
			statusService.EmitStatusMessage(0, new StatusMessage(clientId, "ResetModules_succeeded", null, new object[0]));
			Log("All modules reset by client {0}.", clientId);
		}

		#endregion
	}
}
