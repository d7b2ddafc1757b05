/*
 * Carries an execution status (whether it is running, its start time, the ids of jittering action
 * blocks and per-sample states) and converts it to and from XML by hand through IXmlSerializable.
 * WriteXml emits isRunning and executionStartTime as attributes, then a JitteringActionBlocks
 * container of Id elements, then a SampleStates container whose items SampleStateInfo's serializer
 * writes. ReadXml walks the same layout in the same order, hands each SampleStates child to
 * SampleStateInfo.FromXml, and leaves the reader past the element for the caller. Setters are
 * internal, so outside code gets instances only through deserialization or Empty.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    using XmlSerialization = Telbezo.Palplus.Base.XmlSerialization;

    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot(ElementName = "SampleExecutionStatus", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public class SampleExecutionStatus : IXmlSerializable
    {
        /// <summary>
        /// A fresh instance has empty lists rather than null collections and DateTime.MinValue as
        /// its start time. These values stay in place when the XML omits or empties the containers.
        /// </summary>
        internal SampleExecutionStatus()
        {
            IsRunning = false;
            JitteringActionBlocks = new List<int>();
            ExecutionStartTime = DateTime.MinValue;
            SampleStates = new List<SampleStateInfo>();
        }

        /// <summary>
        /// Builds a new instance on every access, so callers never share one mutable empty status.
        /// </summary>
        public static SampleExecutionStatus Empty { get { return new SampleExecutionStatus(); } }

        public bool IsRunning
        {
            get;
            internal set;
        }
        public IEnumerable<SampleStateInfo> SampleStates
        {
            get;
            internal set;
        }
        public IEnumerable<int> JitteringActionBlocks
        {
            get;
            internal set;
        }
        public DateTime ExecutionStartTime
        {
            get;
            internal set;
        }

        #region IXmlSerializable Members

        /// <summary>
        /// The XmlSchemaProvider attribute names this method. It registers the shared schemas in
        /// the set and returns the qualified type name the serializer maps this class to.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            XmlSerialization.ApplyXmlSchemaSet(schemaSet);
            return new XmlQualifiedName("SampleExecutionStatusDataType", @"http://telbezo.ch/pal3/api/v1/");
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Both attributes are required, and a missing one stops reading with an XmlException
            // before any child content is touched.
            if (!reader.MoveToAttribute("isRunning"))
            {
                throw new XmlException("missing attribute 'isRunning'");
            }
            IsRunning = reader.ReadContentAsBoolean();
            if (!reader.MoveToAttribute("executionStartTime"))
            {
                throw new XmlException("missing attribute 'executionStartTime'");
            }
            ExecutionStartTime = reader.ReadContentAsDateTime();
            if (!reader.IsEmptyElement)
            {
                reader.MoveToElement();
                // ReadToDescendant searches below the element for JitteringActionBlocks. When that
                // container is absent or empty, the constructor's empty list is kept.
                if (reader.ReadToDescendant("JitteringActionBlocks"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        List<int> actionBlocks = new List<int>();
                        reader.Read(); // advance to child
                        // Each child is read as an int whatever its element name, and
                        // ReadElementContentAsInt moves past it, so the loop ends on the
                        // container's end tag. For example, <Id>3</Id><Id>7</Id> yields [3, 7].
                        do
                        {
                            var id = reader.ReadElementContentAsInt();
                            actionBlocks.Add(id);
                        } while ((reader.NodeType != XmlNodeType.EndElement) && (!reader.Name.Equals("JitteringActionBlocks")));

                        JitteringActionBlocks = actionBlocks;
                    }
                }
                reader.Read(); // advance to "SampleStates" or "SampleExecutionStatus/>" or end "</SampleExecutionStatus>" or text
                // Only a SampleStates start or empty tag enters this branch. Any other node leaves
                // SampleStates as the constructor's empty list.
                if ((reader.NodeType != XmlNodeType.EndElement) && (reader.Name.Equals("SampleStates")))
                {
                    if (!reader.IsEmptyElement)
                    {
                        List<SampleStateInfo> samples = new List<SampleStateInfo>();
                        reader.Read(); // advance to child
                        // FromXml reads an item's attributes and calls Read once, which moves past
                        // the item. This works because each item is written as an attribute-only
                        // element, so no inner content needs skipping.
                        while ((reader.NodeType != XmlNodeType.EndElement) && (!reader.Name.Equals("SampleStates")))
                        {
                            var sample = SampleStateInfo.FromXml(reader);
                            samples.Add(sample);
                        }
                        SampleStates = samples;
                    }
                    reader.Read(); // advance past "</SampleStates>" or "SampleStates/>"
                }
            }
            reader.Read(); // advance to next element, e. g. GetAllSampleStatesResult
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            // Attributes have to be written before any child element, so isRunning and
            // executionStartTime come first, in the order ReadXml looks them up.
            writer.WriteStartAttribute("isRunning");
            writer.WriteValue(IsRunning);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("executionStartTime");
            writer.WriteValue(ExecutionStartTime);
            writer.WriteEndAttribute();
            // Both containers are written even when a collection is null. The result is an empty
            // element, which ReadXml turns into an empty list.
            writer.WriteStartElement("JitteringActionBlocks");
            if (JitteringActionBlocks != null)
            {
                foreach (var jab in JitteringActionBlocks)
                {
                    writer.WriteStartElement("Id");
                    writer.WriteValue(jab);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
            writer.WriteStartElement("SampleStates");
            if (SampleStates != null)
            {
                foreach (var sampleState in SampleStates)
                {
                    // The shared serializer wraps each item in its own SampleState root element,
                    // and the reading loop consumes exactly one such element per FromXml call.
                    SampleStateInfo.XmlSerializer.Serialize(writer, sampleState);
                }
            }
            writer.WriteEndElement();
        }

        #endregion
    }
}
