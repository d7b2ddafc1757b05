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
        Default =  AllowNoneVolatileResources | LateResolveVolatileSource | ReuseVialsByItsOriginLocation,

        /// <summary>
        /// A module that creates no volatile objects gets a plain tray and index reference.
        /// </summary>
        CheckModuleSupportsVolatileObjectFactory = AllowNoneVolatileResources,
        /// <summary>
        /// The vial is only recorded by tray and index; the robot creates it when an activity uses it.
        /// </summary>
        AllocateShallowVolatileVial = LateResolveVolatileSource,
        /// <summary>
        /// The same tray and index give the vial allocated before.
        /// </summary>
        ReuseReturnedVial = ReuseVialsByItsOriginLocation

    }
}
