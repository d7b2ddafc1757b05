namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// How the robot arm moves while teaching is enabled. The other names are synonyms.
    /// </summary>
    public enum TeachingMode
    {
        /// <summary>
        /// No particular mode.
        /// </summary>
        None = 0,
        /// <summary>
        /// Standard teaching with the mounted tool.
        /// </summary>
        Standard,
        /// <summary>
        /// Only the robot arm moves (no tool).
        /// </summary>
        OnlyRobotArm,
        ArmRobot = OnlyRobotArm,
        /// <summary>
        /// Moves to positions without changing the teaching.
        /// </summary>
        Position,
        MovePositionNoChange = Position,
        /// <summary>
        /// Teaching with the gripper of the teaching adapter.
        /// </summary>
        taGripper,
        /// <summary>
        /// Slow, precise motion (e.g. for the reference tool).
        /// </summary>
        PreciseMotion
    }
}
