namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Order in which a robot arm moves its axes when homing, as stored in the arm's HomingStrategy
    /// parameter.
    /// </summary>
    public enum HomingStrategy
    {
        /// <summary>
        /// The default order of the controller.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Z first, then X, then Y.
        /// </summary>
        ZXY = 1,
        /// <summary>
        /// The syringe down (Z extended), then the device axes (Y, X, Y), and retract.
        /// </summary>
        SyringeDownthenDeviceAndRetract = 2
    }
}
