namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// The key identifications of the resources.
    /// </summary>
    public class ResourceIdentification
    {
        /// <summary>
        /// Identifies the robot arm left, which is only available on dual head systems.
        /// </summary>
        public const string ROBOT_ARM_LEFT = "RobotArmLeft";

        /// <summary>
        /// Identifies the robot arm right, which is available on all systems.
        /// </summary>
        public const string ROBOT_ARM_RIGHT = "RobotArmRight";
    }
}
