namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Notifications of the machine, carried by <see cref="NotificationEventArgs"/>.
    /// </summary>
    public enum Notification
    {
        /// <summary>
        /// The machine is ready.
        /// </summary>
        Ready = 0,
        /// <summary>
        /// The machine is busy.
        /// </summary>
        Busy,
        /// <summary>
        /// The machine is waiting.
        /// </summary>
        Waiting,
        /// <summary>
        /// The machine is in error.
        /// </summary>
        Error,
        /// <summary>
        /// A poster (e.g. a tray or vial the robot expects) is missing.
        /// </summary>
        PosterMissingError,
        /// <summary>
        /// The machine is sending an image (e.g. a firmware image to a module).
        /// </summary>
        SendingImage,
        /// <summary>
        /// The state of the machine changed.
        /// </summary>
        MachineStateChanged,
        /// <summary>
        /// An I/O control changed.
        /// </summary>
        IoControlChanged,
        /// <summary>
        /// A robot task started or ended.
        /// </summary>
        RobotTask
    }
}
