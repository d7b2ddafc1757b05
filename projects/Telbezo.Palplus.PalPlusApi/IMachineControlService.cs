using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Control of the machine: operation modes, access and locking of robot resources, teaching, alarms.
	/// </summary>
	public interface IMachineControlService : IService
	{
		/// <summary>
		/// Raised when the operation mode or state of the machine changed.
		/// </summary>
		event EventHandler<StateDescriptionEventArgs> OperationModeChanged;

		/// <summary>
		/// Raised when the list of system alarms changed.
		/// </summary>
		event EventHandler SystemAlarmsChanged;

		/// <summary>
		/// The id of this client.
		/// </summary>
		Guid ClientId { get; }

		/// <summary>
		/// True while the terminal of the machine runs activities.
		/// </summary>
		bool IsTerminalOperation { get; set; }

		void EnterActivityExecutionMode(Guid clientId);

		void EnterOperationSetupMode(Guid clientId);

		void EnterBackupRestoreMode(Guid clientId);

		/// <summary>
		/// Lets the clients share the machine.
		/// </summary>
		void SetSharedAccess(Guid clientId);

		/// <summary>
		/// Reserves the machine for the client.
		/// </summary>
		void SetExclusiveAccess(Guid clientId);

		StateDescription GetStateDescription();

		/// <summary>
		/// Locks robot resources for the client; false if they are locked by another client.
		/// </summary>
		bool LockResource(Guid clientId, RobotResources resources);

		bool UnlockResource(Guid clientId, RobotResources resources);

		/// <summary>
		/// True if the client could lock the resources now.
		/// </summary>
		bool CanLockResource(Guid clientId, RobotResources resources);

		/// <summary>
		/// Gets the pending system messages (alarms).
		/// </summary>
		IEnumerable<ISystemMessage> GetSystemMessages();

		/// <summary>
		/// Answers a pending system message.
		/// </summary>
		void ResolveAlarm(ISystemMessage message, MessageAction action);

		/// <summary>
		/// Gets the access levels the current user of the machine has.
		/// </summary>
		AccessLevels CheckAccessLevels();

		/// <summary>
		/// Enters teaching of the referenced object.
		/// </summary>
		void EnableTeaching(Guid clientId, TeachingMode teachingMode, MachineObjectReference reference);

		void DisableTeaching(Guid clientId, MachineObjectReference reference);

		void EnableCollisionAvoidance();

		void DisableCollisionAvoidance();

		/// <summary>
		/// Allows writing the EEPROM of the tool on the robot arm.
		/// </summary>
		void EnableToolEepromAccess(MachineObjectReference robotArm);

		void DisableToolEepromAccess(MachineObjectReference robotArm);

		bool IsToolEepromAccessEnabled(MachineObjectReference robotArm);
	}
}
