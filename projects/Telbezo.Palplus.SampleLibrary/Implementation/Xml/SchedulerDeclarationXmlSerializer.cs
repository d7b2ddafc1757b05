namespace Telbezo.Palplus.SampleLibrary.Implementation.Xml
{
    using System;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// Writes and reads one scheduler declaration as a <c>SchedulerDeclaration</c> element with
    /// the attributes name and value.
    /// </summary>
    public static class SchedulerDeclarationXmlSerializer
    {
        private const string ElementName = "SchedulerDeclaration";

        public static void WriteXml(XmlWriter writer, ISchedulerDeclaration schedulerDeclaration)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (schedulerDeclaration == null)
            {
                throw new ArgumentNullException("schedulerDeclaration");
            }

            writer.WriteStartElement(ElementName);
            writer.WriteAttributeString("name", schedulerDeclaration.Name);
            writer.WriteAttributeString("value", Convert.ToString(schedulerDeclaration.Value, CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the declaration element the reader is on (only declarations of supported scheduler
        /// directives can be read) and moves the reader past it.
        /// </summary>
        public static ISchedulerDeclaration ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element || reader.LocalName != ElementName)
            {
                throw new XmlException("Missing element '" + ElementName + "'. Current element: " + reader.Name);
            }

            var name = reader.GetAttribute("name");
            var valueText = reader.GetAttribute("value");
            if (string.IsNullOrEmpty(name))
            {
                throw new XmlException("missing attribute 'name'");
            }

            ISchedulerDirective directive;
            if (!SchedulerDeclarations.SupportedSchedulerDirectives.TryGetValue(name, out directive))
            {
                throw new XmlException("Scheduler declaration '" + name + "' is not supported.");
            }

            // A declaration written without a value (one bound to a parameter) reads back with the
            // directive's default.
            var value = string.IsNullOrEmpty(valueText)
                ? directive.DefaultValue
                : Convert.ChangeType(valueText, directive.ValueType, CultureInfo.InvariantCulture);

            reader.Skip();
            return SchedulerDeclarations.Create(name, value);
        }
    }
}
