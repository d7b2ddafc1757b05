/*
 * Carries a client id, a sample id and a piece of execution log text for one sample. It maps them
 * to an XML element that holds the two ids as attributes and the log as its text content. ReadXml
 * and WriteXml mirror each other: the attributes come first, then the element's text.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    ///     The Information about the execution of a sample
    /// </summary>
    [XmlRoot(ElementName = "SampleExecutionInformationType", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [XmlSchemaProvider("GenerateSchema")]
    public class SampleExecutionInformation : IXmlSerializable
    {
        /// <summary>
        ///     Gets the client identifier.
        /// </summary>
        public string ClientId { get; private set; }

        /// <summary>
        ///     Gets the sample identifier.
        /// </summary>
        public string SampleId { get; private set; }

        /// <summary>
        ///     Gets the delta execution log.
        /// </summary>
        public string DeltaExecutionLog { get; private set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SampleExecutionInformation" /> class.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="sampleId">The sample identifier.</param>
        /// <param name="deltaExecutionLog">The delta execution log.</param>
        public SampleExecutionInformation(string clientId, string sampleId, string deltaExecutionLog)
        {
            ClientId = clientId;
            SampleId = sampleId;
            DeltaExecutionLog = deltaExecutionLog;
        }

        /// <summary>
        /// Used by the serializer; the values are empty strings rather than null until ReadXml
        /// fills them.
        /// </summary>
        internal SampleExecutionInformation()
        {
            ClientId = string.Empty;
            SampleId = string.Empty;
            DeltaExecutionLog = string.Empty;
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Adds the API schema, and the base schema only when the set lacks one for that namespace,
        /// then names SampleExecutionInformationType as the schema type.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            return new XmlQualifiedName("SampleExecutionInformationType",
                "http://telbezo.ch/pal3/api/v1/");
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both attributes are required, and a missing one throws XmlException.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (!reader.MoveToAttribute("clientId"))
                throw new XmlException("missing clientId attribute");
            ClientId = reader.ReadContentAsString();
            if (!reader.MoveToAttribute("sampleId"))
                throw new XmlException("missing sampleId attribute");
            SampleId = reader.ReadContentAsString();
            // When the reader is on an attribute, MoveToContent returns it to the owning element,
            // which ReadElementContentAsString needs. That call reads the text and moves past the
            // end tag, and it throws XmlException if the element holds child elements.
            reader.MoveToContent();
            DeltaExecutionLog = reader.ReadElementContentAsString();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("clientId", ClientId);
            writer.WriteAttributeString("sampleId", SampleId);
            // The log goes out as escaped element text, which ReadXml reads back with
            // ReadElementContentAsString.
            writer.WriteValue(DeltaExecutionLog);
        }

        #endregion
    }
}
