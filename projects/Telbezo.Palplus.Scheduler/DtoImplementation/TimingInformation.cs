/*
 * Carries the timing data of a run: the resources allocated to it, per-sample timing entries and
 * the action block timings those entries refer to, and converts all of it to and from XML. Sample
 * timings live in a private list that AddSampleTimingInfo and DeleteTimingInfo change under a
 * lock, while resources and action blocks are held as the sequences they were given. WriteXml
 * nests ActionBlocks before the sample entries inside SampleTimings. ReadXml depends on that
 * order: it parses the action blocks first and then links each sample's action block references to
 * them by Id.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.DtoImplementation;

#endregion

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Provides timing information relevant for the execution of the sample.
    /// </summary>
    [XmlRoot(ElementName = "TimingInformation", Namespace = XmlSerialization.ApiNamespace)]
    [XmlSchemaProvider("GenerateSchema")]
    public class TimingInformation : ITimingInformation, IXmlSerializable
    {
        /// <summary>
        /// Static, so one lock is shared by all instances: an add or clear on one object waits for
        /// an add or clear on any other.
        /// </summary>
        private static object syncObject = new object();
        private IEnumerable<IActionBlockTimingInformation> actionblocks;

        /// <summary>
        /// Always a List owned by this object: the SampleTimings setter and ReadXml replace it with
        /// new lists rather than keeping the caller's sequence.
        /// </summary>
        private List<ISampleTimingInformation> sampleTimings =
            new List<ISampleTimingInformation>();
        #region constructors

        /// <summary>
        /// Leaves sample timings empty and action blocks null. WriteXml still emits an empty
        /// ActionBlocks element in that case.
        /// </summary>
        public TimingInformation(IEnumerable<IResourceDescription> resources)
        {
            AllocatedResources = resources;
        }

        public TimingInformation(IEnumerable<IResourceDescription> resources,
            IEnumerable<ISampleTimingInformation> sampleTimingInformation,
            IEnumerable<IActionBlockTimingInformation> actionBlockTimingInformation)
        {
            AllocatedResources = resources;
            // Sample timings are copied into the list, and AddRange throws on a null sequence. The
            // action block sequence is stored as given and enumerated again each time it is read.
            sampleTimings.AddRange(sampleTimingInformation);
            actionblocks = actionBlockTimingInformation;
        }

        /// <summary>
        /// Leaves everything unset for ReadXml to fill.
        /// </summary>
        internal TimingInformation()
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the allocated resources.
        /// </summary>
        /// <value>The allocated resources.</value>
        public IEnumerable<IResourceDescription> AllocatedResources { get; set; }

        /// <summary>
        /// Provides the timing informations of the sample, seperated
        /// into timings of all sample boxes.
        /// </summary>
        /// <value>The sample timings.</value>
        public IEnumerable<ISampleTimingInformation> SampleTimings
        {
            get { return sampleTimings; }
            // Copies the given sequence, so later changes to the caller's collection do not reach
            // this object.
            set { sampleTimings = new List< ISampleTimingInformation >( value ); }
        }

        /// <summary>
        /// Provides the timing informations of the action blocks.
        /// </summary>
        /// <value>The action block timings.</value>
        public IEnumerable<IActionBlockTimingInformation> ActionBlockTimings
        {
            get { return actionblocks; }
            // Stores the sequence itself without copying.
            set { actionblocks = value; }
        }
        #endregion

        #region methods

        #region API implementation for actions

        /// <summary>
        /// Adds the sample timing information.
        /// </summary>
        /// <param name="sampleTimingInformation">The sample timing information.</param>
        public void AddSampleTimingInfo(ISampleTimingInformation sampleTimingInformation)
        {
            lock (syncObject)
            {
                sampleTimings.Add(sampleTimingInformation);
            }
        }

        /// <summary>
        /// Deletes the timing info.
        /// </summary>
        public void DeleteTimingInfo()
        {
            lock (syncObject)
            {
                sampleTimings.Clear();
            }
        }

        #endregion

        #endregion

        #region IXmlSerializable Members

        // Xml Serialization

        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            // The returned type name is TimingInformationDataType in the API namespace.
            Base.XmlSerialization.ApplyXmlSchemaSet(schemaSet);

            return new XmlQualifiedName("TimingInformationDataType", XmlSerialization.ApiNamespace);
        }

        // Use the GenerateSchema method to create with XmlSerializable classes.
        // http://msdn2.microsoft.com/en-us/library/system.xml.serialization.xmlschemaproviderattribute.aspx
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // An empty TimingInformation element has no children: the reader steps past it and
            // every property keeps its current value.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            /*
             *  Safty code:
             *  the local IXmlSerialization class does reach the end of the document:
             *  reader.IsEmptyElement
             *  
             *  Idea: Memorize the name of any element matching the class-name
             *  When the method WriteXml is complete, we should have reached the
             *  end of this element.
             *  
             *  Why?
             *    Because we know the reader.LocalName before IXmlSerializable.Read is called
             * 
             *
             */
            string localName = reader.IsStartElement() ? reader.Name : String.Empty;

            // Moves from the start tag to the first child. An AllocatedResources element, when
            // present, must come first, followed by SampleTimings.
            reader.Read();

            // read the optional allocated ressources
            if (!(reader.NodeType == XmlNodeType.EndElement) && reader.Name.Equals("AllocatedResources"))
            {
                if (!reader.IsEmptyElement)
                {
                    List<IResourceDescription> allocatedRes = new List<IResourceDescription>();

                    reader.Read();
                    while (!(reader.NodeType == XmlNodeType.EndElement)
                           && !reader.Name.Equals("AllocatedResources"))
                    {
                        // Each FromXml call has to leave the reader on the last node of its item,
                        // so the following Read reaches the next item or the AllocatedResources
                        // end tag.
                        IResourceDescription i = ResourceDescription.FromXml(reader);
                        allocatedRes.Add(i);
                        reader.Read();
                    }
                    AllocatedResources = allocatedRes;
                }
                // Moves past the AllocatedResources end tag or the empty element.
                reader.Read();
            }

            if (!(reader.NodeType == XmlNodeType.EndElement) && reader.Name.Equals("SampleTimings"))
            {
                if (!reader.IsEmptyElement)
                {
                    // Existing sample timings are discarded and replaced by what the XML contains.
                    sampleTimings = new List<ISampleTimingInformation>();

                    List<IActionBlockTimingInformation> actionblocklist = new List<IActionBlockTimingInformation>();
                    reader.Read();
                    if (!(reader.NodeType == XmlNodeType.EndElement) && reader.Name.Equals("ActionBlocks"))
                    {
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            while (!(reader.NodeType == XmlNodeType.EndElement)
                                   && !reader.Name.Equals("ActionBlocks"))
                            {
                                IActionBlockTimingInformation actionblock = ActionBlockTimingInformation.FromXml(reader);
                                actionblocklist.Add(actionblock);
                                reader.Read();
                            }
                            // Replaces the action blocks only when a non-empty ActionBlocks
                            // element was read.
                            actionblocks = actionblocklist;
                        }
                        reader.Read();
                    }

                    if (!(reader.NodeType == XmlNodeType.EndElement) &&
                        reader.Name.Equals("SampleTimingInformation"))
                    {
                        if (!reader.IsEmptyElement)
                        {
                            // Continues while the current node is a SampleTimingInformation
                            // element, reading one entry per pass.
                            while (!(reader.NodeType == XmlNodeType.EndElement)
                                   && reader.Name.Equals("SampleTimingInformation"))
                            {
                                ISampleTimingInformation i = SampleTimingInformation.FromXml(reader);
                                foreach (ActionBlockTimingInformationReference block in i.ActionBlocks)
                                {
                                    // A reference whose ReferenceId matches no parsed block is set
                                    // to null. For example, a reference to id 4 when only blocks 1
                                    // and 2 were read receives null.
                                    IActionBlockTimingInformation actionblock =
                                        actionblocks.FirstOrDefault(a => a.Id == block.ReferenceId);
                                    block.SetReference(actionblock);
                                }
                                sampleTimings.Add(i);
                                reader.Read();
                            }
                        }
                    }

                    // Consumes the SampleTimings end tag.
                    reader.ReadEndElement();
                }

                // Move on until the memorized element is reached
                while (reader.Name != localName)
                {
                    // Skips any remaining nodes until the reader sits on a node named like the
                    // element ReadXml started on. Running out of input first raises XmlException.
                    if (!reader.Read())
                    {
                        throw new XmlException("unexpected xml-structure!");
                    }
                }

                // Consumes the end tag of the memorized element.
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    // Steps past that end tag so the caller continues with the next node.
                    reader.Read();
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // write the optional allocated ressources
            if (AllocatedResources != null)
            {
                // Written only when non-null. On reading, a missing element leaves
                // AllocatedResources as it was.
                writer.WriteStartElement("AllocatedResources");
                foreach (IResourceDescription resD in AllocatedResources)
                {
                    ResourceDescription.XmlSerializer.Serialize(writer, resD);
                }
                writer.WriteEndElement();
            }

            writer.WriteStartElement("SampleTimings");
            // Always written, even when empty, and ahead of the sample entries so ReadXml has the
            // blocks before it resolves references.
            writer.WriteStartElement("ActionBlocks");
            if (actionblocks != null)
            {
                foreach (IActionBlockTimingInformation actionb in actionblocks)
                {
                    ActionBlockTimingInformation.XmlSerializer.Serialize(writer, actionb);
                }
            }
            writer.WriteEndElement();
            // Each sample timing follows the ActionBlocks element inside SampleTimings.
            foreach (ISampleTimingInformation sampleT in SampleTimings)
            {
                SampleTimingInformation.XmlSerializer.Serialize(writer, sampleT);
            }
            writer.WriteEndElement();
        }
        #endregion
    }
}
