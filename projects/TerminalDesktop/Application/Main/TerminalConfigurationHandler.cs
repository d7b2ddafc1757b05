/*
 * Turns a configuration section's XML into a TerminalSettings object with the shared
 * TerminalSettings serializer; if reading fails, it logs the error and returns settings built by
 * the default constructors instead.
 */
using System;
using System.IO;
using System.Xml;
using Telbezo.Palplus.Base;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    /// <summary>
    /// Implementation of the configuration section handler.
    /// </summary>
    public class TerminalConfigurationHandler : IConfigurationSectionHandler
    {
        private static readonly Logger logger =
            LogManager.GetLogger(typeof(TerminalConfigurationHandler).FullName);

        object IConfigurationSectionHandler.Create(object parent, object configContext, XmlNode section)
        {
            try
            {
                return (TerminalSettings)TerminalSettings.XmlSerializer.Deserialize(
                    XmlReader.Create(new StringReader(section.OuterXml)));
            }
            catch (Exception e)
            {
                // Any failure, such as malformed XML or an unexpected element, ends here rather
                // than reaching the caller.
                logger.ErrorException("Unable to load terminal configuration, using empty configuration.", e);
                return TerminalSettings.Create();
            }
        }
    }
}
