using System.Xml;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Handler of a custom section of Startup.config (see <see cref="ConfigurationManager"/>).
    /// </summary>
    public interface IConfigurationSectionHandler
    {
        /// <summary>
        /// Creates the configuration object of the section.
        /// </summary>
        /// <param name="parent">The parent configuration object.</param>
        /// <param name="configContext">The configuration context.</param>
        /// <param name="section">The XML of the section.</param>
        /// <returns>The configuration object.</returns>
        object Create(object parent, object configContext, XmlNode section);
    }
}
