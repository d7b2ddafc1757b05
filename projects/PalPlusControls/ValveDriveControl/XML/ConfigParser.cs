using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.XML
{
    /// <summary>
    /// Reads and writes the text of a tubing configuration, as kept in the valve drive
    /// configuration files on the robot:
    /// <code>
    /// &lt;TubingConfiguration Name="Config-1"&gt;
    ///   &lt;Arrangements&gt;
    ///     &lt;Arrangement Name="ValveDrive1" Row="1" Column="1" /&gt;
    ///   &lt;/Arrangements&gt;
    ///   &lt;Connections&gt;
    ///     &lt;Connection Type="Pump" TargetParentObject="ValveDrive1" TargetChildObject="2" /&gt;
    ///     &lt;Connection Type="Loop" StartParentObject="ValveDrive1" StartChildObject="3" TargetParentObject="ValveDrive1" TargetChildObject="6" /&gt;
    ///   &lt;/Connections&gt;
    /// &lt;/TubingConfiguration&gt;
    /// </code>
    /// An end without a valve drive leaves out its two attributes. The text is ASCII: other
    /// characters are written as character references.
    /// </summary>
    public static class ConfigParser
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private const string RootElement = "TubingConfiguration";
        private const string ArrangementsElement = "Arrangements";
        private const string ArrangementElement = "Arrangement";
        private const string ConnectionsElement = "Connections";
        private const string ConnectionElement = "Connection";

        /// <summary>
        /// Reads a tubing configuration. Returns null for an empty text or one that is no tubing
        /// configuration.
        /// </summary>
        public static ConfigurationData ParseConfiguration(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            try
            {
                var root = XDocument.Parse(xml).Root;
                if (root == null || root.Name.LocalName != RootElement)
                {
                    logger.Warn("The text is no tubing configuration (root element {0}).", root == null ? null : root.Name.LocalName);
                    return null;
                }

                var arrangements = root.Elements(ArrangementsElement).Elements(ArrangementElement)
                    .Select(x => new ValveDriveArrangement(ReadInt(x, "Row").Value, ReadInt(x, "Column").Value, (string)x.Attribute("Name")))
                    .ToList();

                var connections = root.Elements(ConnectionsElement).Elements(ConnectionElement)
                    .Select(x => new Connection((string)x.Attribute("StartParentObject"), ReadInt(x, "StartChildObject"),
                                                (string)x.Attribute("TargetParentObject"), ReadInt(x, "TargetChildObject"), new Point(0, 0))
                    {
                        Type = (string)x.Attribute("Type")
                    })
                    .ToList();

                return new ConfigurationData
                {
                    Name = (string)root.Attribute("Name"),
                    ArrangementConfigurations = arrangements,
                    ConnectionConfigurations = connections
                };
            }
            catch (Exception exception)
            {
                // XmlException, a missing Row/Column or a number that is none.
                logger.Warn("The tubing configuration cannot be read: {0}", exception.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes a tubing configuration.
        /// </summary>
        public static string ToXML(string name, List<ValveDriveArrangement> arrangements, List<Connection> connections)
        {
            var root = new XElement(RootElement);
            if (name != null)
            {
                root.SetAttributeValue("Name", name);
            }

            root.Add(new XElement(ArrangementsElement,
                (arrangements ?? new List<ValveDriveArrangement>()).Select(x => new XElement(ArrangementElement,
                    new XAttribute("Name", x.Name ?? string.Empty),
                    new XAttribute("Row", x.Row.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("Column", x.Column.ToString(CultureInfo.InvariantCulture))))));

            root.Add(new XElement(ConnectionsElement,
                (connections ?? new List<Connection>()).Select(x =>
                {
                    var element = new XElement(ConnectionElement);
                    element.SetAttributeValue("Type", x.Type);
                    if (x.StartParentObject != null)
                    {
                        element.SetAttributeValue("StartParentObject", x.StartParentObject);
                        element.SetAttributeValue("StartChildObject", x.StartChildObject);
                    }
                    if (x.TargetParentObject != null)
                    {
                        element.SetAttributeValue("TargetParentObject", x.TargetParentObject);
                        element.SetAttributeValue("TargetChildObject", x.TargetChildObject);
                    }
                    return element;
                })));

            using (var stream = new MemoryStream())
            {
                var settings = new XmlWriterSettings { Encoding = Encoding.ASCII, Indent = true };
                using (var writer = XmlWriter.Create(stream, settings))
                {
                    new XDocument(root).Save(writer);
                }
                return Encoding.ASCII.GetString(stream.ToArray());
            }
        }

        private static int? ReadInt(XElement element, string attributeName)
        {
            var attribute = element.Attribute(attributeName);
            if (attribute == null)
            {
                return null;
            }
            return int.Parse(attribute.Value, CultureInfo.InvariantCulture);
        }
    }
}
