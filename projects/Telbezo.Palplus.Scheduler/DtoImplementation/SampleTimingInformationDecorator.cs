using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Wraps an ISampleTimingInformation and adds a method hash and optional sample metadata for
    /// XML transfer.
    /// </summary>
    [XmlRoot(ElementName = "SampleTimingInfoEntity", Namespace = "http://telbezo.ch/pal3/api/v1/")]

    public class SampleTimingInformationDecorator : ISampleTimingInformation, IDisposable, IXmlSerializable
    {
        private ISampleTimingInformation sampleTimingInformation;
        private ISampleMetaData sampleMetaData;
        private string methodHash = string.Empty;

        public SampleTimingInformationDecorator(ISampleTimingInformation sampleTimingInformation, string methodHash)
        {
            this.sampleTimingInformation = sampleTimingInformation;
            this.methodHash = methodHash;
        }

        /// <summary>
        /// Leaves the wrapped object null; SampleId, StartTime and ActionBlocks throw
        /// NullReferenceException until ReadXml fills it.
        /// </summary>
        public SampleTimingInformationDecorator()
            : this(null, string.Empty)
        { }

        #region IDisposable Members

        /// <summary>
        /// No resources are held, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region ISampleTimingInformation Members

        public string SampleId
        {
            get
            {
                return sampleTimingInformation.SampleId;
            }
        }

        public int StartTime
        {
            get
            {
                return sampleTimingInformation.StartTime;
            }
            set
            {
                sampleTimingInformation.StartTime = value;
            }
        }

        public string MethodHash
        {
            get
            {
                return methodHash;
            }
        }

        public ISampleTimingInformation SampleTimingInformation
        {
            get
            {
                return sampleTimingInformation;
            }
        }

        public ISampleMetaData SampleMetaData
        {
            get
            {
                return sampleMetaData;
            }
        }

        #endregion

        #region override former ISampleTimingInformation Members

        public IList<IActionBlockTimingInformation> ActionBlocks
        {
            get
            {
                return sampleTimingInformation.ActionBlocks;
            }
        }

        public int Duration
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        #region IXmlSerializable Members
        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>Generates an object from its XML representation.</summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the object is deserialized.</param>
        public void ReadXml(XmlReader reader)
        {
            // Requires the reader on a SampleTimingInfoEntity start element in this namespace and
            // a methodHash attribute; either missing throws XmlException.
            string nsUri = "http://telbezo.ch/pal3/api/v1/";
            if (!reader.IsStartElement("SampleTimingInfoEntity", nsUri))
            {
                throw new XmlException("Element SampleTimingInfoEntity is missing.");
            }
            if (!reader.MoveToAttribute("methodHash"))
            {
                throw new XmlException("missing attribute 'methodHash'");
            }
            methodHash = reader.ReadContentAsString();
            // Reuses an existing wrapped object only if it is a SampleTimingInfoEntity; another
            // implementation makes the cast below throw InvalidCastException.
            if (sampleTimingInformation == null) sampleTimingInformation = new SampleTimingInfoEntity();
            ((SampleTimingInfoEntity)sampleTimingInformation).ReadXml(reader);
            // Metadata, when written, is read after the timing content, in the same order the
            // static WriteXml writes it.
            if (reader.IsStartElement("SampleMetaData")) sampleMetaData = SampleMetaDataXmlSerializer.ReadXml(reader);
        }

        /// <summary>Converts an object into its XML representation.</summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the object is serialized.</param>
        public void WriteXml(XmlWriter writer)
        {
            // Writes only the attribute and inner content; the enclosing element comes from the
            // static WriteXml overload.
            writer.WriteAttributeString("methodHash", methodHash);
            ((SampleTimingInfoEntity)sampleTimingInformation).WriteXml(writer);
        }
        
        /// <summary>Converts an object into its XML representation.</summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the object is serialized.</param>
        /// <param name="sampleTimingInformation">The object to be serialized.</param>
        public static void WriteXml(XmlWriter writer, ISampleTimingInformation sampleTimingInformation)
        {
            WriteXml(writer, sampleTimingInformation, null);
        }

        /// <summary>Converts an object and its meta data into its XML representation.</summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the object is serialized.</param>
        /// <param name="timingInformation">The object to be serialized.</param>
        /// <param name="metaData">Sample information.</param>
        public static void WriteXml(XmlWriter writer, ISampleTimingInformation timingInformation, ISampleMetaData metaData)
        {
            // Writes the full SampleTimingInfoEntity element; timingInformation must be a
            // SampleTimingInformationDecorator or the cast throws.
            string nsUri = "http://telbezo.ch/pal3/api/v1/";
            writer.WriteStartElement("SampleTimingInfoEntity", nsUri);
            ((SampleTimingInformationDecorator)timingInformation).WriteXml(writer);
            // Metadata is optional; without it only the timing content is written.
            if (metaData != null)
            {
                SampleMetaDataXmlSerializer.WriteXml(writer, metaData);
            }
 
            writer.WriteEndElement();
        }

        /// <summary>Converts a XML representation into its object.</summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the object is deserialized.</param>
        /// <returns>The object.</returns>
        public static SampleTimingInformationDecorator FromXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            var res = new SampleTimingInformationDecorator();
            res.ReadXml(reader);
            // Consumes the end tag of SampleTimingInfoEntity left by ReadXml.
            reader.ReadEndElement();

            return res;
        }

        /// <summary>Reads the method hash from a XML representation.</summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the method hash is read.</param>
        /// <returns>The method hash, or an empty string if there is none.</returns>
        public static string GetMethodHash(XmlReader reader)
        {
            // Returns empty when the reader is not on the expected element or the attribute is
            // absent, instead of throwing.
            string methodhash = string.Empty;
            string nsUri = "http://telbezo.ch/pal3/api/v1/";
            if (reader.IsStartElement("SampleTimingInfoEntity", nsUri))
            {
                if (reader.MoveToAttribute("methodHash"))
                {
                    methodhash = reader.ReadContentAsString();                    
                }
            }
            return methodhash;
        }

        #endregion
    }
}
