namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Axes (drives) of a robot arm. The numbered names count the linear axes 1 = X, 2 = Y, 3 = Z;
    /// the other names are synonyms of these values.
    /// </summary>
    public enum RobotAxis
    {
        /// <summary>
        /// The X axis (axis 1).
        /// </summary>
        X = 1,
        AxisX = X,
        AXIS_X = X,
        Axis1 = X,
        Arm1 = X,
        RTC_AXIS1 = X,

        /// <summary>
        /// The Y axis (axis 2).
        /// </summary>
        Y = 2,
        AxisY = Y,
        AXIS_Y = Y,
        Axis2 = Y,
        Arm2 = Y,
        RTC_AXIS2 = Y,

        /// <summary>
        /// The Z axis (axis 3).
        /// </summary>
        Z = 3,
        AxisZ = Z,
        Axis3 = Z,
        Arm3 = Z,
        RTC_AXIS3 = Z,

        /// <summary>
        /// The V drive: the needle guide (penetration) drive of the head.
        /// </summary>
        V = 4,
        A = V,
        T = V,
        PalDrive = V,

        /// <summary>
        /// The W drive: the plunger drive of the tool and its coupling.
        /// </summary>
        W = 5,
        C = W,
        Q = W,
        Plunger = W,
        RobotToolStroke = W
    }
}
