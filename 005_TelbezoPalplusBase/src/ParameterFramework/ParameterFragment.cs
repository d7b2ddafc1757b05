#pragma warning disable 1591

using System;
using System.Linq;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Determines the source of the parameter (only used for internal lookup in OPCUA installations)
    /// </summary>
    [Flags]
    public enum ParameterFragment
    {
        /// <summary>
        /// Get the parameter from any source that is reasonable. 
        /// </summary>
        None = 0,
        /// <summary>
        /// hint: retrieve from the cache (may be invalid for hardware depently parameters)
        /// </summary>
        MemoryRead = 0x01,
        /// <summary>
        /// hint: retrieve from the hardware/ipc  
        /// </summary>
        HardwareRead = 0x02,
        /// <summary>
        /// Dont use the cached values for CCC query
        /// </summary>
        AvoidCache = 0x04,
        /// <summary>
        /// Retieve from hardware and update the cache
        /// </summary>
        All = MemoryRead | HardwareRead,
    }
}
