using System;

namespace Telbezo.Palplus.Integration.Driver.Direct
{
    /// <summary>
    /// Bit flags; the lowest bit 0x1 is unused, and Default combines all three behaviours.
    /// </summary>
    [Flags]
    public enum AllocateVialBehavoir
    {
        None = 0x0,
        AllowNoneVolatileResources = 0x0002,
        LateResolveVolatileSource = 0x0004,
        ReuseVialsByItsOriginLocation = 0x0008,
        /// <summary>
        /// Default equals 0x000E, i.e. 0x2 | 0x4 | 0x8.
        /// </summary>
        Default =  AllowNoneVolatileResources | LateResolveVolatileSource | ReuseVialsByItsOriginLocation

    }
}
