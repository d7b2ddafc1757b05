/*
 * Wraps a robot arm machine object and finds its drive and tool-control children by description
 * name. The arm's own description name decides which child names are looked up and sets
 * RobotArmType. The X and Y drives are searched the same way for every arm.
 */
#region Using Directives

using global::System;
using global::System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

#endregion

namespace Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel
{
    internal class RobotArmModel
    {
        public RobotArmModel(IMachineObjectData robotArm)
        {
            // A null arm is rejected at once because every later step reads its children and its
            // name.
            if (robotArm == null)
                throw new ArgumentNullException("robotArm");

            RobotArmType = RobotArmTypes.Unknown;
            RobotArm = robotArm;

            // FirstOrDefault leaves a reference at its default value when no child has the
            // expected description name.
            DriveX = robotArm.Children.FirstOrDefault(child => (child.DescriptionName == "DriveXDescription"));
            DriveY = robotArm.Children.FirstOrDefault(child => (child.DescriptionName == "DriveYDescription"));

            switch (robotArm.DescriptionName)
            {
                // Only the full robot arm description maps to RobotArm; every other description is
                // treated as the basic type.
                case "RobotArmDescription":
                    ToolControl = robotArm.Children.FirstOrDefault(
                        child => (child.DescriptionName == "ToolControlDescription"));
                    DriveZ = robotArm.Children.FirstOrDefault(child => (child.DescriptionName == "DriveZDescription"));
                    RobotArmType = RobotArmTypes.RobotArm;
                    break;
                case "RobotArmRsiDescription":
                    ToolControl = robotArm.Children.FirstOrDefault(
                        child => (child.DescriptionName == "ToolControlRsiDescription"));
                    DriveZ = robotArm.Children.FirstOrDefault(child => (child.DescriptionName == "DriveZLsiRsiDescription"));
                    RobotArmType = RobotArmTypes.RobotArmBasic;
                    break;
                // Unrecognised descriptions look for an adapter control instead of a tool control,
                // but use the same Z drive name as the Rsi case.
                default:
                    ToolControl = robotArm.Children.FirstOrDefault(
                        child => (child.DescriptionName.Equals("AdapterControlDescription")));
                    DriveZ = robotArm.Children.FirstOrDefault(child => (child.DescriptionName == "DriveZLsiRsiDescription"));
                    RobotArmType = RobotArmTypes.RobotArmBasic;
                    break;
            }
        }

        /// <summary>
        /// Gets or sets the Length of drive X axis.
        /// </summary>
        /// <value>
        /// The Length of drive X axis.
        /// </value>
        public double AxisLengthDriveX { get; set; }

        public bool IsRobotArmLeft
        {
            // A case-sensitive substring test on the arm's name, so "RobotArmLeft" counts as left
            // and "robotarmleft" does not.
            get { return (RobotArm.Name.Contains("Left")); }
        }

        /// <summary>
        /// Gets the robot arm.
        /// </summary>
        public IMachineObjectData RobotArm { get; private set; }

        public MachineObjectReference DriveX { get; private set; }
        public MachineObjectReference DriveY { get; private set; }
        public MachineObjectReference DriveZ { get; private set; }
        public MachineObjectReference ToolControl { get; private set; }

        public RobotArmTypes RobotArmType { get; private set; }
    }
}
