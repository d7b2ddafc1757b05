// Stand-in for the data system's driver kit: the configuration plug-in of a driver.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>The configuration side of a driver: it edits the configuration that the driver receives.</summary>
    public interface IConfigurationPlugin
    {
        /// <summary>A readable summary of the configuration for the instrument report.</summary>
        string ConfigurationReport { get; }

        /// <summary>The configuration (XML), the same text the driver gets in <see cref="IDriver.Configuration"/>.</summary>
        string Configuration { get; set; }
    }
}
