/*
 * Holds one sample's state record (client and sample ids, state, start and end times), with value
 * equality over all five fields and XML that keeps every value in attributes of a single element.
 * WriteXml always writes all five attributes, with the state as its enum name. ReadXml requires
 * sampleId, clientId and state, reads startTime and endTime only when present, and then advances
 * past the element. FromXml pairs a fresh default instance with ReadXml, and the static serializer
 * is what SampleExecutionStatus uses to write each item of its SampleStates list.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    using XmlSerialization = Telbezo.Palplus.Base.XmlSerialization;

    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot(ElementName = "SampleState", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public class SampleStateInfo : IXmlSerializable, IEquatable<SampleStateInfo>
    {
        /// <summary>
        /// Built once for the type through the shared helper, then reused by
        /// SampleExecutionStatus.WriteXml for every sample state it writes.
        /// </summary>
        public static readonly XmlSerializer XmlSerializer = XmlSerialization.GetXmlSerializer<SampleStateInfo>();

        /// <summary>
        /// Ids start as empty strings, so they are non-null like the other constructor requires.
        /// Both times stay at the default DateTime until set.
        /// </summary>
        public SampleStateInfo()
        {
            ClientId = string.Empty;
            SampleId = string.Empty;
            State = SampleState.Unknown;
        }

        public SampleStateInfo(string clientId, string sampleId, SampleState sampleState)
        {
            if (clientId == null) throw new ArgumentNullException("clientId");
            if (sampleId == null) throw new ArgumentNullException("sampleId");
            ClientId = clientId;
            SampleId = sampleId;
            State = sampleState;
        }

        /// <summary>
        /// Returns a new default instance on every access.
        /// </summary>
        public static SampleStateInfo Empty
        {
            get { return new SampleStateInfo(); }
        }

        public string SampleId
        {
            get;
            internal set;
        }

        public string ClientId
        {
            get;
            internal set;
        }

        public SampleState State
        {
            get;
            internal set;
        }

        public DateTime StartTime
        {
            get;
            internal set;
        }

        public DateTime EndTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// Strings compare ordinally and times by exact value, so two records that differ only in
        /// EndTime are unequal. A null argument gives false.
        /// </summary>
        public bool Equals(SampleStateInfo other)
        {
            return (other != null) &&
                   (SampleId == other.SampleId) &&
                   (ClientId == other.ClientId) &&
                   (State == other.State) &&
                   (StartTime == other.StartTime) &&
                   (EndTime == other.EndTime);
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Each attribute is located by name, so their order in the XML does not matter.
            if (!reader.MoveToAttribute("sampleId"))
            {
                throw new XmlException("missing attribute 'sampleId'");
            }
            SampleId = reader.ReadContentAsString();
            if (!reader.MoveToAttribute("clientId"))
            {
                throw new XmlException("missing attribute 'clientId'");
            }
            ClientId = reader.ReadContentAsString();
            if (!reader.MoveToAttribute("state"))
            {
                throw new XmlException("missing attribute 'state'");
            }
            // Enum.Parse matches the name case-sensitively, as WriteXml emits it, and throws
            // ArgumentException for an unknown name. For example, "Unknown" parses but "unknown"
            // does not.
            State = (SampleState)Enum.Parse(typeof(SampleState), reader.ReadContentAsString());
            // Times are optional. When one is absent, the property keeps its earlier value, which
            // is the default DateTime on an instance created by FromXml.
            if (reader.MoveToAttribute("startTime"))
            {
                StartTime = reader.ReadContentAsDateTime();
            }

            if (reader.MoveToAttribute("endTime"))
            {
                EndTime = reader.ReadContentAsDateTime();
            }
            // On an attribute-only element, this moves past the whole element and leaves the
            // reader on the next item or on the parent's end tag, which the SampleStates loop
            // relies on.
            reader.Read();
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            writer.WriteStartAttribute("sampleId");
            writer.WriteValue(SampleId);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("clientId");
            writer.WriteValue(ClientId);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("state");
            // State is written as its name, which ReadXml parses back with Enum.Parse.
            writer.WriteValue(State.ToString());
            writer.WriteEndAttribute();
            // Times are always written, default values included, so XML produced here never falls
            // back to the reader's optional-attribute branches.
            writer.WriteStartAttribute("startTime");
            writer.WriteValue(StartTime);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("endTime");
            writer.WriteValue(EndTime);
            writer.WriteEndAttribute();
        }

        public static SampleStateInfo FromXml(XmlReader reader)
        {
            var sample = new SampleStateInfo();
            sample.ReadXml(reader);
            return sample;
        }

        /// <summary>
        /// The XmlSchemaProvider attribute names this method. It registers the shared schemas and
        /// returns the type name used for this class.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            XmlSerialization.ApplyXmlSchemaSet(schemaSet);
            return new XmlQualifiedName("SampleStateInfoDataType", @"http://telbezo.ch/pal3/api/v1/");
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }
    }
}
