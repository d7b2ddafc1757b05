using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The parts of the system that a <see cref="VisibilityLevels"/> value makes an item visible to.
    /// </summary>
    [Flags]
    public enum VisibilityComponents
    {
        /// <summary>
        /// Clients of the robot (terminal, remote clients).
        /// </summary>
        Client = 1 << 0,
        /// <summary>
        /// Views that show how a module is used (module screens).
        /// </summary>
        Usage = 1 << 1,
        /// <summary>
        /// Settings shared between modules (e.g. adapter controls).
        /// </summary>
        Shared = 1 << 2,
        /// <summary>
        /// The integration driver.
        /// </summary>
        Driver = 1 << 3
    }
}
