#region Using Directives

using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;

#endregion

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Defines the status of a sequence.
    /// </summary>
    /// <ordered>true</ordered>
    /// <example>
    /// <code language="cs">
    /// <![CDATA[
    /// using System;
    /// using Telbezo.Palplus.SampleLibrary;
    /// using Telbezo.Palplus.Scheduler.DtoInterface;
    /// 
    /// internal class AnaVialScanner
    /// {
    /// 	public void ProcessNotification(LegacyNotification notification)
    ///     {
    ///         switch (notification.MessageID)
    ///         {
    ///         	case Message.SR_SEQUENCE_STATUS:
    ///             	ProcessSRSequenceStatus( notification.Data as SequenceStatus );
    ///                 break;
    ///         }
    /// 	}
    /// 
    ///     private ProcessSRSequenceStatus(SequenceStatus sequenceStatus)
    ///     {
    ///     	if (sequenceStatus == null)
    ///         	return;
    /// 
    ///         // process current sample to get the barcode
    ///     	if ( sequenceStatus.CurrentSample != null)
    ///             ProcessSampleInformation( sequenceStatus.CurrentSample );
    ///         
    ///         // process next sample to get the barcode
    ///         if ( sequenceStatus.NextSample != null)
    ///             ProcessSampleInformation( sequenceStatus.NextSample );
    ///     }
    /// }
    /// ]]>
    /// </code>
    /// </example>
    [XmlRoot(ElementName = "SequenceStatus", Namespace = XmlSerialization.ApiNamespace)]
    [XmlSchemaProvider("GenerateSchema")]
    public class SequenceStatus : IXmlSerializable, IEquatable<SequenceStatus>
    {
        /// <summary>
        /// Specialized legacy sequence status.
        /// </summary>
        internal SequenceStatus() 
        {
            // MinValue marks both times as unset; the doc states EndTime returns to MinValue once
            // the sequence ends.
            this.StartTime = DateTime.MinValue;
            this.EndTime = DateTime.MinValue;
            this.CurrentSample = null;
            this.NextSample = null;
        }

        /// <summary>
        /// Each access builds a new instance, so callers can change it without affecting other
        /// users of Empty.
        /// </summary>
        public static SequenceStatus Empty
        {
            get
            {
                return new SequenceStatus();
            }
        }

        #region properties

        /// <summary>
        /// Gets the start time of the current sequence.
        /// </summary>
        /// <value>The start time.</value>
        public DateTime StartTime { get; internal set; }

        /// <summary>
        /// Gets the expected end time of the current sequence.
        /// After the the current sequence is ended the EndTime is set to
        /// DateTime.MinValue.
        /// </summary>
        /// <value>The end time.</value>
        public DateTime EndTime { get; internal set; }

        /// <summary>
        /// Gets the information about the sample corresponding to 
        /// the currently scheduled jobs.
        /// </summary>
        /// <value>The current sample.</value>
        public SampleStateInfo CurrentSample { get; internal set; }

        /// <summary>
        /// Gets the information about the sample corresponding to 
        /// the next scheduled jobs.
        /// </summary>
        /// <value>The next sample.</value>
        public SampleStateInfo NextSample { get; internal set; }
        #endregion

        #region IEquatable<SequenceStatus> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(SequenceStatus other)
        {
            // Samples are compared with ==, which is reference equality unless SampleStateInfo
            // overloads the operator.
            return (other != null)
                && (this.StartTime == other.StartTime)
                && (this.EndTime == other.EndTime)
                && (this.CurrentSample == other.CurrentSample)
                && (this.NextSample == other.NextSample);
        }

        #endregion

        #region IXmlSerializable Members


        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            
            if (!reader.MoveToAttribute("startTime"))
            {
                throw new XmlException("missing attribute 'startTime'");
            }
            // Times are parsed in xsd dateTime form, the same form WriteValue(DateTime) writes.
            this.StartTime = reader.ReadContentAsDateTime();

            if (!reader.MoveToAttribute("endTime"))
            {
                throw new XmlException("missing attribute 'endTime'");
            }
            this.EndTime =reader.ReadContentAsDateTime();

            // Checked while still on an attribute, where IsEmptyElement reports the owning
            // element; an empty element is rejected because WriteXml always writes both child
            // elements.
            if (reader.IsEmptyElement)
            {
                throw new XmlException("empty 'SequenceStatus' element");
            }

            reader.MoveToElement();
            int statusDepth = reader.Depth;
            // CurrentSample and NextSample are looked up without a namespace, matching WriteXml,
            // which writes them without one.
            if (reader.ReadToDescendant("CurrentSample"))
            {
                // The sample is written as attributes of the element, none for a null sample, so
                // an element without attributes reads back as null.
                if (reader.HasAttributes)
                {
                    this.CurrentSample = ReadSample(reader);
                }

                // Searches the siblings after CurrentSample; the subtree reader leaves the reader on
                // the CurrentSample element or its end tag.
                if (reader.ReadToNextSibling("NextSample"))
                {
                    if (reader.HasAttributes)
                    {
                        this.NextSample = ReadSample(reader);
                    }
                }
            }

            while (!(reader.NodeType == XmlNodeType.EndElement && reader.Depth == statusDepth) && reader.Read())
            {
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Reads the sample that the element under the reader holds as its attributes; the reader stays on the
        /// element or its end tag.
        /// </summary>
        private static SampleStateInfo ReadSample(XmlReader reader)
        {
            using (XmlReader sampleReader = reader.ReadSubtree())
            {
                sampleReader.Read();
                return SampleStateInfo.FromXml(sampleReader);
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartAttribute("startTime");
            writer.WriteValue(this.StartTime);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("endTime");
            writer.WriteValue(this.EndTime);
            writer.WriteEndAttribute();
            // Both child elements are always written, without attributes for a null sample, so
            // ReadXml can treat such an element as null.
            writer.WriteStartElement("CurrentSample");
            if (this.CurrentSample != null)
            {
                CurrentSample.WriteXml( writer );
            }
            writer.WriteEndElement();

            writer.WriteStartElement("NextSample");
            if (this.NextSample != null)
            {
                NextSample.WriteXml( writer );
            }
            writer.WriteEndElement();
        }

        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            if (schemaSet.Schemas(XmlSerialization.PalPlusBaseNamespace).Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            return new XmlQualifiedName("SequenceStatusDataType", XmlSerialization.ApiNamespace);
        }

        // Xml Serialization
        // Use the GenerateSchema method to create with XmlSerializable classes.
        // http://msdn2.microsoft.com/en-us/library/system.xml.serialization.xmlschemaproviderattribute.aspx
        public XmlSchema GetSchema()
        {
            return null;
        }

        #endregion
    }
}
