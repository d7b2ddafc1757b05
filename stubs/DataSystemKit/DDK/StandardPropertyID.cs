// Stand-in for the data system's driver kit: properties whose meaning the data system itself knows.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>Standard properties; a device creates them with <see cref="IDevice.CreateStandardProperty(StandardPropertyID, ITypeString)"/>.</summary>
    public enum StandardPropertyID
    {
        /// <summary>The picture of the sampler's trays (a string in the tray description language).</summary>
        StanTrayDescription,

        /// <summary>The device's ready state.</summary>
        StanStatus
    }
}
