/*
 * Carries one sample state-change event (client, sample, new state, reason and time) and maps it
 * to and from a single XML element whose five values are all attributes. The public constructor
 * fills every property. The internal parameterless one leaves them at their defaults so the XML
 * serializer can create the object and then fill it through ReadXml. WriteXml and ReadXml use the
 * same attribute names, and NewState is written as its enum name and parsed back by name, so the
 * two methods must change together.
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
    ///     Execution event data object
    /// </summary>
    [XmlRoot("ExecutionEventType", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [XmlSchemaProvider("GenerateSchema")]
    public class ExecutionEventData : IXmlSerializable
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
        ///     Gets the new state.
        /// </summary>
        public SampleState NewState { get; private set; }

        /// <summary>
        ///     Gets the invalid reason.
        /// </summary>
        public string InvalidReason { get; private set; }

        /// <summary>
        ///     Gets the timestamp.
        /// </summary>
        public DateTime Timestamp { get; private set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ExecutionEventData" /> class.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="sampleId">The sample identifier.</param>
        /// <param name="newState">The new state.</param>
        /// <param name="invalidReason">The invalid reason.</param>
        /// <param name="timestamp">The timestamp.</param>
        public ExecutionEventData(string clientId, string sampleId, SampleState newState,
            string invalidReason, DateTime timestamp)
        {
            ClientId = clientId;
            SampleId = sampleId;
            NewState = newState;
            InvalidReason = invalidReason;
            Timestamp = timestamp;
        }

        /// <summary>
        /// The serializer uses this before ReadXml runs; until then every property stays null or at
        /// its default.
        /// </summary>
        internal ExecutionEventData()
        {
        }

        /// <summary>
        /// Because of the XmlSchemaProvider attribute, the serializer calls this instead of
        /// GetSchema. It adds the shared API schema to the set and names ExecutionEventType in that
        /// namespace as this type's schema type.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            return new XmlQualifiedName("ExecutionEventType", "http://telbezo.ch/pal3/api/v1/");
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each attribute is required and is looked up by name, so the order of attributes in the
        /// input does not matter; a missing one throws XmlException.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            if (!reader.MoveToAttribute("clientId"))
                throw new XmlException("missing attribute 'clientId'");
            ClientId = reader.ReadContentAsString();
            if (!reader.MoveToAttribute("sampleId"))
                throw new XmlException("missing attribute 'sampleId'");
            SampleId = reader.ReadContentAsString();
            if (!reader.MoveToAttribute("newState"))
                throw new XmlException("missing attribute 'newState'");
            // Enum.Parse matches the member name that WriteXml wrote, for example "Finished". An
            // unknown name throws ArgumentException rather than XmlException.
            NewState = (SampleState)Enum.Parse(typeof (SampleState), reader.ReadContentAsString());
            if (!reader.MoveToAttribute("invalidReason"))
                throw new XmlException("missing attribute 'invalidReason'");
            InvalidReason = reader.ReadContentAsString();
            if (!reader.MoveToAttribute("timestamp"))
                throw new XmlException("missing attribute 'timestamp'");
            // Expects the xsd:dateTime text that XmlWriter.WriteValue(DateTime) produces in
            // WriteXml.
            Timestamp = reader.ReadContentAsDateTime();
            // The reader is still on an attribute here. WriteXml emits only attributes, so the
            // element is expected to be empty, and this Read moves past it to the following node.
            reader.Read();
        }

        /// <summary>
        /// Writes only attributes onto the element the serializer has already opened, and the
        /// serializer closes it. The order matches ReadXml, though ReadXml does not depend on it.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartAttribute("clientId");
            writer.WriteValue(ClientId);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("sampleId");
            writer.WriteValue(SampleId);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("newState");
            writer.WriteValue(NewState.ToString());
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("invalidReason");
            writer.WriteValue(InvalidReason);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("timestamp");
            writer.WriteValue(Timestamp);
            writer.WriteEndAttribute();
        }
    }
}
