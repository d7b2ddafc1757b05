using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Execution on the machine: activity sessions, positions and moves of the robot arms.
	/// </summary>
	public interface IMachineExecutionService : IService
	{
		/// <summary>
		/// Opens a session to execute activities on the robot resources.
		/// </summary>
		IActivitySession BeginActivitySession(Guid clientId, RobotResources resources, string scopeName);

		/// <summary>
		/// Gets the position of a part of the robot arm on an axis.
		/// </summary>
		Quantity GetPosition(MachineObjectReference robotArm, RobotAxis axis, RobotPart part);

		/// <summary>
		/// Moves a part of the robot arm on an axis.
		/// </summary>
		/// <param name="clientId">The client.</param>
		/// <param name="robotArm">The robot arm.</param>
		/// <param name="axis">The axis.</param>
		/// <param name="part">The part whose position is given.</param>
		/// <param name="position">The target position.</param>
		/// <param name="isAbsolute">True for an absolute position, false for a distance from the current position.</param>
		void MoveToPosition(Guid clientId, MachineObjectReference robotArm, RobotAxis axis, RobotPart part, Quantity position, bool isAbsolute);

		/// <summary>
		/// Moves a part of the robot arm to an absolute position on an axis, moving a second axis along.
		/// </summary>
		void MoveToPositionSynchronized(Guid clientId, MachineObjectReference robotArm, RobotAxis axis, RobotAxis synchronizedAxis, RobotPart part, Quantity position);

		Vector GetHeadPosition(MachineObjectReference robotArm);

		Vector GetToolPosition(MachineObjectReference robotArm);

		Vector GetToolTipPosition(MachineObjectReference robotArm);

		/// <summary>
		/// Checks the configuration against the hardware and raises the found issues as system messages.
		/// </summary>
		void ExecutePlausibilityChecks();

		/// <summary>
		/// Resets all modules of the machine.
		/// </summary>
		void ResetAll(Guid clientId);
	}
}
