/*
 * Forwards machine control requests to the robot: operating modes, shared or exclusive access,
 * resource locks, alarms, access levels, teaching, collision avoidance and tool EEPROM access.
 * Each member makes one call through Remote, casting enums to int and converting references with
 * Wire, which is defined in the data part of this class. Values the robot returns are converted
 * back to client types. A missing state description gives null, and missing system messages give
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// <see cref="IMachineControlService"/> over the wire.
	/// </summary>
	public partial class RemotePalPlusMachineService : IMachineControlService
	{
		public event EventHandler<StateDescriptionEventArgs> OperationModeChanged;

		public event EventHandler SystemAlarmsChanged;

		/// <summary>
		/// Neither the getter nor the setter keeps a local value, so every read and every write is
		/// a separate call to the robot.
		/// </summary>
		public bool IsTerminalOperation
		{
			get { return Remote(p => p.IsTerminalOperation()); }
			set { Remote(p => p.SetTerminalOperation(value)); }
		}

		public void EnterActivityExecutionMode(Guid clientId)
		{
			Remote(p => p.EnterActivityExecutionMode(clientId));
		}

		public void EnterOperationSetupMode(Guid clientId)
		{
			Remote(p => p.EnterOperationSetupMode(clientId));
		}

		public void EnterBackupRestoreMode(Guid clientId)
		{
			Remote(p => p.EnterBackupRestoreMode(clientId));
		}

		public void SetSharedAccess(Guid clientId)
		{
			Remote(p => p.SetSharedAccess(clientId));
		}

		public void SetExclusiveAccess(Guid clientId)
		{
			Remote(p => p.SetExclusiveAccess(clientId));
		}

		public StateDescription GetStateDescription()
		{
			var state = Remote(p => p.GetStateDescription());
			// A null answer from the robot gives null rather than an exception.
			return state != null ? state.ToStateDescription() : null;
		}

		public bool LockResource(Guid clientId, RobotResources resources)
		{
			// The resource enum goes over the wire as its int value; the robot's answer is
			// returned unchanged.
			return Remote(p => p.LockResource(clientId, (int)resources));
		}

		public bool UnlockResource(Guid clientId, RobotResources resources)
		{
			return Remote(p => p.UnlockResource(clientId, (int)resources));
		}

		public bool CanLockResource(Guid clientId, RobotResources resources)
		{
			return Remote(p => p.CanLockResource(clientId, (int)resources));
		}

		public IEnumerable<ISystemMessage> GetSystemMessages()
		{
			// A null array from the robot becomes an empty list. ToList builds the list here, so
			// the caller gets a fixed snapshot rather than a query that converts again on each
			// enumeration.
			return (Remote(p => p.GetSystemMessages()) ?? new SystemMessageType[0]).Select(m => (ISystemMessage)m.ToSystemMessage()).ToList();
		}

		/// <summary>
		/// Answers a pending system message of the robot (found by its id) with the action (found by its name).
		/// </summary>
		public void ResolveAlarm(ISystemMessage message, MessageAction action)
		{
			// Both arguments are checked here, so a null fails with ArgumentNullException before
			// any request is sent; only the message id and the action's Action value go over the
			// wire.
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}
			if (action == null)
			{
				throw new ArgumentNullException("action");
			}
			Remote(p => p.ResolveAlarm(message.Id, action.Action));
		}

		public AccessLevels CheckAccessLevels()
		{
			// The robot answers with an int, which is cast straight to AccessLevels without
			// further checks.
			return (AccessLevels)Remote(p => p.CheckAccessLevels());
		}

		public void EnableTeaching(Guid clientId, TeachingMode teachingMode, MachineObjectReference reference)
		{
			// The teaching mode goes as its int value, and the reference is converted with Wire.
			Remote(p => p.EnableTeaching(clientId, (int)teachingMode, Wire(reference)));
		}

		public void DisableTeaching(Guid clientId, MachineObjectReference reference)
		{
			Remote(p => p.DisableTeaching(clientId, Wire(reference)));
		}

		public void EnableCollisionAvoidance()
		{
			Remote(p => p.EnableCollisionAvoidance());
		}

		public void DisableCollisionAvoidance()
		{
			Remote(p => p.DisableCollisionAvoidance());
		}

		public void EnableToolEepromAccess(MachineObjectReference robotArm)
		{
			// The arm reference is converted by Wire in the same way for enabling, disabling and
			// querying EEPROM access.
			Remote(p => p.EnableToolEepromAccess(Wire(robotArm)));
		}

		public void DisableToolEepromAccess(MachineObjectReference robotArm)
		{
			Remote(p => p.DisableToolEepromAccess(Wire(robotArm)));
		}

		public bool IsToolEepromAccessEnabled(MachineObjectReference robotArm)
		{
			return Remote(p => p.IsToolEepromAccessEnabled(Wire(robotArm)));
		}
	}
}
