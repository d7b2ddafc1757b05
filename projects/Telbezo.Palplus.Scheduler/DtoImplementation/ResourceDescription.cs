/*
 * Describes one resource (its id, its type and its number of positions) and converts it to and
 * from one XML element with the attributes id, type and positionCount. Values are set either by
 * the public constructor or by ReadXml, after the serializer has created an instance through the
 * internal constructor. The type is written as its enum name and parsed back by name, so renaming
 * enum members breaks XML that was already written.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    ///     The resource description
    /// </summary>
    [XmlRoot(ElementName = "Resource", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [XmlSchemaProvider("GenerateSchema")]
    public class ResourceDescription : IResourceDescription, IXmlSerializable
    {
        /// <summary>
        /// Shared by FromXml and built once for the type.
        /// </summary>
        public static readonly XmlSerializer XmlSerializer = XmlSerialization.GetXmlSerializer<ResourceDescription>();

        /// <summary>
        ///     Initializes a new instance of the <see cref="ResourceDescription" /> class.
        /// </summary>
        public ResourceDescription(string resourceId,
            Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType resourceType, int positionCount)
        {
            ResourceId = resourceId;
            ResourceType = resourceType;
            PositionCount = positionCount;
        }

        /// <summary>
        /// Used by the serializer; the properties stay null or 0 until ReadXml runs.
        /// </summary>
        internal ResourceDescription()
        {
        }

        /// <summary>
        ///     Gets the resource id.
        /// </summary>
        public string ResourceId { get; private set; }

        /// <summary>
        ///     Gets the resource type.
        /// </summary>
        public Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType ResourceType { get; private set; }

        /// <summary>
        ///     Gets the count of supported positions, e.g. number of ports of machine and of samples rack;
        ///     number of magazine of car rack; count of slots for changers...
        /// </summary>
        public int PositionCount { get; private set; }

        /// <summary>
        /// The serializer calls this because of the XmlSchemaProvider attribute. It registers the
        /// schemas through the shared helper and names ResourceDescriptionDataType as the schema
        /// type.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            XmlSerialization.ApplyXmlSchemaSet(schemaSet);
            return new XmlQualifiedName("ResourceDescriptionDataType", "http://telbezo.ch/pal3/api/v1/");
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each attribute is required, and a missing one throws XmlException. A type name that is
        /// not an enum member makes Enum.Parse throw ArgumentException, and non-integer
        /// positionCount text makes ReadContentAsInt throw.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            if (!reader.MoveToAttribute("id"))
                throw new XmlException("missing attribute 'id'");
            ResourceId = reader.ReadContentAsString();
            if (!reader.MoveToAttribute("type"))
                throw new XmlException("missing attribute 'type'");
            ResourceType =
                (Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType)Enum.Parse(typeof(Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType), reader.ReadContentAsString());
            if (!reader.MoveToAttribute("positionCount"))
                throw new XmlException("missing attribute 'positionCount'");
            // The reader is left on the positionCount attribute; this method does not move past
            // the element.
            PositionCount = reader.ReadContentAsInt();
        }

        /// <summary>
        /// Writes the three attributes onto the element the serializer has opened; no child content
        /// is written.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            writer.WriteAttributeString("id", ResourceId);
            writer.WriteStartAttribute("type");
            writer.WriteValue(ResourceType.ToString());
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("positionCount");
            writer.WriteValue(PositionCount);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Yields null when the deserialized object is not a ResourceDescription.
        /// </summary>
        public static ResourceDescription FromXml(XmlReader reader)
        {
            return XmlSerializer.Deserialize(reader) as ResourceDescription;
        }
    }
}
