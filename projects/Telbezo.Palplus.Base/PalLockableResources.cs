using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Resources of the machine that clients hold locked, as reported in
    /// <see cref="StateDescription.LockedResources"/>. The bits are those of <see cref="RobotResources"/>.
    /// </summary>
    [Flags]
    public enum PalLockableResources
    {
        /// <summary>
        /// Nothing is locked.
        /// </summary>
        None = RobotResources.None,
        /// <summary>
        /// The stop key of the terminal is locked (<see cref="RobotResources.TerminalStop"/>): the
        /// terminal cannot stop or abort the running activities.
        /// </summary>
        StopAbort = RobotResources.TerminalStop
    }
}
