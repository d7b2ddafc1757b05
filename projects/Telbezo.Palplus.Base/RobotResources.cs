using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Lockable resources of the robot. Also selects the arm whose teach points are read or written
    /// (<c>GetTeachPoints(RobotResources.Left)</c>).
    /// </summary>
    /// <remarks>
    /// The arms are bits 1 (left, the first arm; single-arm robots have only this one) and 2 (right, the
    /// second arm). The other names are synonyms of these values.
    /// </remarks>
    [Flags]
    public enum RobotResources
    {
        /// <summary>
        /// No resource: a session without an arm (head), or no lock.
        /// </summary>
        None = 0,
        NoHead = None,
        Unknown = None,

        /// <summary>
        /// The left (first) robot arm and its head.
        /// </summary>
        Left = 1 << 0,
        LeftArm = Left,
        ArmLeft = Left,
        HeadLeft = Left,
        RobotArmLeft = Left,
        LaRobotArm = Left,
        ResourceLeft = Left,
        LH = Left,
        A = Left,
        Arm0 = Left,
        Tach1 = Left,
        RobotArm1 = Left,
        Robot1 = Left,
        SingleArm = Left,
        Arm = Left,
        Function = Left,
        Axes = Left,
        MachineCenterPoint = Left,

        /// <summary>
        /// The right (second) robot arm and its head.
        /// </summary>
        Right = 1 << 1,
        RightArm = Right,
        ArmRight = Right,
        HeadRight = Right,
        RobotArmRight = Right,
        RaRobotArm = Right,
        ResourceRight = Right,
        RH = Right,
        B = Right,
        Arm1 = Right,
        Tach2 = Right,
        RobotArm2 = Right,
        Movement = Right,
        MachineZAxis = Right,

        /// <summary>
        /// All robot arms: the motion of the robot.
        /// </summary>
        Hardware = Left | Right,
        MotionMaster = Hardware,
        InternalUse = Hardware,

        /// <summary>
        /// The maintenance lock (exchange of syringes and other consumables).
        /// </summary>
        Maintenance = 1 << 2,
        Syringe = Maintenance,

        /// <summary>
        /// The stop key of the terminal; a client holding it keeps the terminal from stopping the robot.
        /// </summary>
        TerminalStop = 1 << 3,

        /// <summary>
        /// Every resource.
        /// </summary>
        All = Left | Right | Maintenance | TerminalStop
    }
}
