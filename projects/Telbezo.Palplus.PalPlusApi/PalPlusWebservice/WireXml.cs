using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// Helpers of the wire types that carry data objects as XML: they move the content of an element
    /// between an <see cref="XElement"/> and the element the XmlSerializer has opened.
    /// </summary>
    internal static class WireXml
    {
        /// <summary>
        /// The namespace of the machine web service and its types.
        /// </summary>
        internal const string Namespace = "http://telbezo.ch/pal3/api/v1/";

        /// <summary>
        /// Builds an element by letting <paramref name="writeContent"/> write its attributes and children.
        /// </summary>
        internal static XElement Build(string localName, Action<XmlWriter> writeContent)
        {
            var document = new XDocument();
            using (var writer = document.CreateWriter())
            {
                writer.WriteStartElement(localName, Namespace);
                writeContent(writer);
                writer.WriteEndElement();
            }
            return document.Root;
        }

        /// <summary>
        /// Writes the attributes and the child nodes of the element into the element the writer is in.
        /// </summary>
        internal static void WriteContent(XmlWriter writer, XElement element)
        {
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                writer.WriteAttributeString(attribute.Name.LocalName, attribute.Name.NamespaceName, attribute.Value);
            }
            foreach (var node in element.Nodes())
            {
                node.WriteTo(writer);
            }
        }

        /// <summary>
        /// Reads the element the reader stands on (the reader is left behind it).
        /// </summary>
        internal static XElement Read(XmlReader reader)
        {
            reader.MoveToContent();
            return (XElement)XNode.ReadFrom(reader);
        }

        /// <summary>
        /// Creates a reader that stands on the element.
        /// </summary>
        internal static XmlReader CreateReader(XElement element)
        {
            var reader = element.CreateReader();
            reader.MoveToContent();
            return reader;
        }
    }
}
