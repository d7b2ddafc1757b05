/*
 * Carries a capability description across the wire as an XML element and turns it back into a
 * description. FromDescription builds the element, and the serializer writes it through WriteXml.
 * On the receiving side ReadXml loads the element and ToDescription reads it. The element is the
 * only state: a name and visibility attribute, one Inherits child per inherited capability, then
 * the parameter descriptions.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The description of a capability on the wire: its name, visibility, the capabilities it inherits and
    /// its parameter descriptions.
    /// </summary>
    [XmlRoot("CapabilityDescription", Namespace = WireXml.Namespace)]
    public class CapabilityDescriptionType : IXmlSerializable
    {
        /// <summary>
        /// Set by FromDescription or by ReadXml; until one of them runs it is null, and
        /// ToDescription and WriteXml would fail.
        /// </summary>
        private XElement element;

        /// <summary>
        /// Creates the wire form of a capability description; null for null.
        /// </summary>
        public static CapabilityDescriptionType FromDescription(ICapabilityDescriptionData description)
        {
            if (description == null)
            {
                return null;
            }
            var element = WireXml.Build("CapabilityDescription", writer =>
            {
                writer.WriteAttributeString("name", description.Name);
                // Visibility is written as its integer value, for example 3 becomes "3".
                // ToDescription turns it back with Enum.ToObject, which accepts any integer, so
                // values with no named member also round-trip.
                writer.WriteAttributeString("visibility", XmlConvert.ToString(Convert.ToInt64(description.Visibility)));
                foreach (var inherited in description.InheritedCapabilities)
                {
                    // Each inherited capability becomes an empty Inherits element that carries
                    // only its name.
                    writer.WriteStartElement("Inherits", WireXml.Namespace);
                    writer.WriteAttributeString("name", inherited);
                    writer.WriteEndElement();
                }
                foreach (var parameterDescription in description.ParameterDescriptions)
                {
                    // Parameter descriptions are written after the Inherits elements and in the
                    // DataObjectXml form, which ToDescription selects by name.
                    DataObjectXml.WriteParameterDescription(writer, parameterDescription);
                }
            });
            return new CapabilityDescriptionType { element = element };
        }

        /// <summary>
        /// Creates the capability description of this wire form.
        /// </summary>
        public CapabilityDescriptionData ToDescription()
        {
            // Child elements are picked by qualified name, so Inherits entries in the wire
            // namespace and parameter descriptions in the DataObjectXml namespace never mix.
            // Elements with other names are ignored.
            return new CapabilityDescriptionData(
                (string)element.Attribute("name"),
                element.Elements(XName.Get("Inherits", WireXml.Namespace)).Select(e => (string)e.Attribute("name")).ToList(),
                element.Elements(DataObjectXml.Name("ParameterDescription")).Select(DataObjectXml.ReadParameterDescription).ToList(),
                (VisibilityLevels)Enum.ToObject(typeof(VisibilityLevels), XmlConvert.ToInt64((string)element.Attribute("visibility"))));
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            element = WireXml.Read(reader);
            // Removes whitespace-only text nodes left by indented input, so the stored element
            // keeps only its structure and values.
            element.DescendantNodes().OfType<XText>().Where(t => string.IsNullOrWhiteSpace(t.Value)).ToList().ForEach(t => t.Remove());
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Writes the stored element's content, as built by FromDescription or loaded by
            // ReadXml.
            WireXml.WriteContent(writer, element);
        }
    }
}
