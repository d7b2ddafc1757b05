using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The kinds of descriptions a capability (<see cref="CapabilityAttribute"/>) is valid on.
    /// </summary>
    [Flags]
    public enum CapabilityTarget
    {
        /// <summary>
        /// Not restricted.
        /// </summary>
        None = 0,
        /// <summary>
        /// Machine object descriptions.
        /// </summary>
        MachineObject = 1 << 0,
        /// <summary>
        /// Activity descriptions.
        /// </summary>
        Activity = 1 << 1
    }
}
