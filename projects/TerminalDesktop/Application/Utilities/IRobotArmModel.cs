using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    /// <summary>
    /// Robot arm state, axis limits, calibration, homing and teaching references for the terminal.
    /// </summary>
    public interface IRobotArmModel
    {
        /// <summary>
        /// Check this before using the other members of the model.
        /// </summary>
        bool IsValid { get; }
        
        /// <summary>
        /// Returns whether a tool is mounted. Also status OK.
        /// </summary>
        bool IsToolMounted { get; }

        /// <summary>
        /// Returns whether a tool is mounted. Also status adapter.
        /// </summary>
        bool IsToolAnyhowMounted { get; }
        
        /// <summary>
        /// Describes the tool in MountedTool.
        /// </summary>
        bool IsMountedToolCalibrated { get; }
        /// <summary>
        /// True when the referenced machine object belongs to this arm.
        /// </summary>
        bool IsPartOf(MachineObjectReference machineObjectReference);
        bool IsLeftArm { get; }
        bool IsRightArm { get; }

        /// <summary>
        /// Tells whether TeachingReferenceRightArm currently holds a value.
        /// </summary>
        bool IsTeachingReferenceRightArmSet { get; }
        
        /// <summary>
        /// Enable or disable checking X-axis limits when moving the axis.
        /// When using special parkstation attachment with tools that aren't longer than xMinLimit
        /// this should be disabled for manual movements.
        /// </summary>
        bool CheckXAxisLimits { get; set; }

        /// <summary>
        /// Clears the right arm reference that PersistTeachingReferenceRightArm saves.
        /// </summary>
        void ResetTeachingReferenceRightArm();
        /// <summary>
        /// Sets or clears the calibration flag on one axis object.
        /// </summary>
        void SetCalibrationFlag(IMachineObjectData axis, bool value);
        IMachineObjectData GetRobotArm();
        IMachineObjectData GetAxis(RobotAxis axis);
        /// <summary>
        /// Upper and lower limits are the values loaded by RetrieveAxesLimits.
        /// </summary>
        Quantity GetUpperAxisLimit(RobotAxis axis);
        Quantity GetLowerAxisLimit(RobotAxis axis);
        /// <summary>
        /// Reloads the arm state from the machine objects.
        /// </summary>
        void Reload();
        void PersistHomePosition();
        void PersistTeachingReferenceRightArm();
        /// <summary>
        /// Retrieve limits and flags before reading the axis limits or IsRobotArmCalibrated and
        /// IsRobotArmHomed.
        /// </summary>
        void RetrieveAxesLimits();
        void RetrieveCalibrationAndHomingFlags();

        bool IsRobotArmCalibrated { get; }
        bool IsRobotArmHomed { get; }
        IMachineObjectData MountedTool { get; }
        /// <summary>
        /// Minimum height used when retracting.
        /// </summary>
        Quantity MinRetractionHeight { get; }

        /// <summary>
        /// TeachingReference are reference values depending on the robot and the teach point.
        /// TeachingReference.X = x-offset
        /// TeachingReference.Y = y-offset
        /// TeachingReference.Z = z-offset, the position of the z-drive should be set to zero
        /// </summary>
        Vector TeachingReference { get; }
        /// <summary>
        /// Kept apart from TeachingReference so the right arm keeps its own reference.
        /// </summary>
        Vector TeachingReferenceRightArm { get; }
        /// <summary>
        /// The reference point is given both by id and by machine object reference.
        /// </summary>
        int ReferencePointId { get; }
        MachineObjectReference ReferencePointReference { get; }
        /// <summary>
        /// Replaces TeachingReference with the given vector.
        /// </summary>
        void SetTeachingReference(Vector teachingReference);
        
        /// <summary>
        /// Checks whether the current robot arm is mounted on a rotary table and
        /// needs to go to the parkstation value in order to calibrate drives.
        /// </summary>
        bool NeedsParkstationToCalibrateDrives { get; }

        /// <summary>
        /// Forcefully mounts or unmounts the robot arm's tool.
        /// This is needed when moving an axis even without calibrating one.
        /// </summary>
        void UpdateToolMountingState(ToolMountingState state);
        
        /// <summary>
        /// Removes both the Robot's calibration flags as well as the respective ones in the arm's tool.
        /// Use with care, only in case of entering wrong values upon recalibration.
        /// </summary>
        void ClearCalibrationFlags();
    }
}
