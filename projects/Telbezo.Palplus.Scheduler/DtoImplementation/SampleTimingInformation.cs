namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.SampleLibrary;

	/// <summary>
	/// Contains arbitrary information about the timing scheduling of a given sample.
	/// This information is exchanged between the client API and Pal.
	/// </summary>
	/// <remarks>
	/// This object is expected to be de-/serialized from/to XML.
	/// </remarks>
    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot(ElementName = "SampleTimingInformation", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public class SampleTimingInformation : ISampleTimingInformation, IDisposable, IXmlSerializable
    {
        public static readonly XmlSerializer XmlSerializer =
            XmlSerialization.GetXmlSerializer<SampleTimingInformation>();

        private readonly List<IActionBlockTimingInformation> actionblocks;

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleTimingInformation"/> class.
        /// </summary>
        /// <param name="sampleId">The sample id.</param>
        /// <param name="startTime">The start time.</param>
        /// <param name="actionBlocks">The actionblocks scheduling information.</param>
        public SampleTimingInformation(string sampleId, int startTime, IEnumerable<IActionBlockTimingInformation> actionBlocks)
        {
            this.SampleId = sampleId;
            this.StartTime = startTime;
            // The list is always created, so ActionBlocks is never null. A null argument produces
            // an empty list.
            this.actionblocks = new List<IActionBlockTimingInformation>();

            if (actionBlocks != null)
            {
                this.actionblocks.AddRange(actionBlocks);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleTimingInformation"/> class.
        /// </summary>
        internal SampleTimingInformation()
            : this(string.Empty, 0, null)
        {
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (this.actionblocks != null)
            {
                this.actionblocks.Clear();
            }
        }

        /// <summary>
        /// Gets the id of the given sample.
        /// </summary>
        public string SampleId { get; private set; }

        /// <summary>
        /// Gets the actionblock start time which includes all prolongations (setup, post, etc.) as well
        /// as dependency offsets (time parameter, time parameter sum, timing offset).
        /// </summary>
        /// <value>The start time.</value>
        public int StartTime { get; set; }

        /// <summary>
        /// Gets the List of actionblock timing information belonging to this actionblock
        /// </summary>
        public IList<IActionBlockTimingInformation> ActionBlocks => this.actionblocks;

        /// <summary>
        /// Gets the duration of this sample which includes all prolongations (setup, post, etc.) as well as dependency offsets
        /// (time parameter, time parameter sum, timing offset).
        /// </summary>
        /// <value>The duration.</value>
        public int Duration
        {
            get
            {
                // The sample duration is the latest end time among the blocks. For example, blocks
                // ending at 40 and 90 give 90. With no blocks, it is 0.
                IActionBlockTimingInformation lastActionBlock = GetLastActionBlockTiming();

                if (lastActionBlock == null)
                {
                    return 0;
                }

                return lastActionBlock.StartTime + lastActionBlock.Duration;
            }
        }

        #region IXmlSerializable implementation

        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            XmlSerialization.ApplyXmlSchemaSet(schemaSet);
            return new XmlQualifiedName("SampleTimingInformationDataType", "http://telbezo.ch/pal3/api/v1/");
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public virtual void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (!reader.MoveToAttribute("sampleId"))
            {
                throw new XmlException("missing attribute 'sampleId'");
            }

            this.SampleId = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("startTime"))
            {
                throw new XmlException("missing attribute 'startTime'");
            }

            this.StartTime = reader.ReadContentAsInt();

            // An element with no content has no ActionBlockRefs child, so the block list stays
            // empty.
            if (!reader.IsEmptyElement)
            {
                reader.MoveToElement();

                if (reader.ReadToDescendant("ActionBlockRefs"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        // Moves onto the first child, then reads one reference per pass until the
                        // closing ActionBlockRefs tag is reached.
                        reader.Read();

                        while (reader.NodeType != XmlNodeType.EndElement)
                        {
                            IActionBlockTimingInformation timingInformation = ActionBlockTimingInformationReference.FromXml(reader);

                            this.actionblocks.Add(timingInformation);

                            // Assumes FromXml leaves the reader on the element it just read. This
                            // call then advances to the next sibling or to the end tag.
                            reader.Read();
                        }
                    }
                }
            }

            // Consumes the current node so the caller's reader moves past this element.
            reader.Read();
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // SampleId must not be null, or ToString throws NullReferenceException.
            writer.WriteAttributeString("sampleId", this.SampleId.ToString());

            writer.WriteStartAttribute("startTime");
            writer.WriteValue(this.StartTime);
            writer.WriteEndAttribute();

            // The wrapper element is always written, even when there are no blocks, so ReadXml
            // finds it.
            writer.WriteStartElement("ActionBlockRefs");

            foreach (IActionBlockTimingInformation timingInformation in this.ActionBlocks)
            {
                // Blocks are serialized through the reference type's serializer, which is the same
                // type ReadXml uses to read them back.
                ActionBlockTimingInformationReference.XmlSerializer.Serialize(writer, timingInformation);
            }

            writer.WriteEndElement();
        }

        #endregion

        public static SampleTimingInformation FromXml(XmlReader reader)
        {
            return XmlSerializer.Deserialize(reader) as SampleTimingInformation;
        }

        /// <summary>
        /// Gets the last timing block of this sample timing description.
        /// </summary>
        /// <returns>An instance of <see cref="IActionBlockTimingInformation" />.</returns>
        private IActionBlockTimingInformation GetLastActionBlockTiming()
        {
            IActionBlockTimingInformation lastActionBlock = null;
            int lastDuration = 0;
            foreach (IActionBlockTimingInformation timing in this.ActionBlocks)
            {
                int d = timing.StartTime + timing.Duration;
                // Only an end time strictly greater than the current maximum wins. Ties keep the
                // earlier block, and blocks ending at 0 or earlier are never chosen.
                if (d <= lastDuration)
                {
                    continue;
                }

                lastDuration = d;
                lastActionBlock = timing;
            }

            return lastActionBlock;
        }
    }
}
