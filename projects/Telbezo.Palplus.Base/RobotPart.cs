namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The part of the robot arm whose position is read, moved or taught. The other names are
    /// synonyms.
    /// </summary>
    public enum RobotPart
    {
        /// <summary>
        /// No particular part: the position of the drive itself.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// The reference point of the robot arm.
        /// </summary>
        RobotArm,
        ArmA = RobotArm,
        One = RobotArm,
        /// <summary>
        /// The head of the robot arm.
        /// </summary>
        Head,
        /// <summary>
        /// The mounted tool (its centre).
        /// </summary>
        Tool,
        Mounted_Tool = Tool,
        TCentre = Tool,
        /// <summary>
        /// The tip of the tool (needle tip or tool adapter).
        /// </summary>
        ToolTip,
        ToolAdapter = ToolTip,
        /// <summary>
        /// The syringe of the tool.
        /// </summary>
        Syringe,
        /// <summary>
        /// The needle guide of the tool.
        /// </summary>
        NeedleGuide,
        /// <summary>
        /// The reference point of the collision avoidance system.
        /// </summary>
        CollisionAvoidance,
        /// <summary>
        /// The right clamp of a gripper.
        /// </summary>
        ClampRight
    }
}
