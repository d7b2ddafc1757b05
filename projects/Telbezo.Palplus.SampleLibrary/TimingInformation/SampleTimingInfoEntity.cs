namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// The timing information of a sample (of its method): its action blocks, where they come from
    /// and the hash of the sample-list parameters they were computed with. In XML the entity is
    /// the content of an element written by the caller: the attributes source, startTime and
    /// sampleTimingParamsHash, and one ActionBlockTimingInfoEntity element per action block.
    /// </summary>
    public class SampleTimingInfoEntity : ISampleTimingInformationEx, IXmlSerializable
    {
        private const string ActionBlockElementName = "ActionBlockTimingInfoEntity";

        private readonly List<IActionBlockTimingInformation> actionBlocks = new List<IActionBlockTimingInformation>();

        public SampleTimingInfoEntity()
        {
            this.SampleId = string.Empty;
            this.SampleTimingParamsHash = string.Empty;
        }

        public string SampleId { get; set; }

        /// <summary>
        /// Start time [s] of the sample; 0 for an estimate.
        /// </summary>
        public int StartTime { get; set; }

        /// <summary>
        /// Duration [s] from the sample's start to the end of its last block.
        /// </summary>
        public int Duration
        {
            get { return this.actionBlocks.Count == 0 ? 0 : this.actionBlocks.Max(ab => ab.StartTime + ab.Duration); }
        }

        public TimingInfoSource Source { get; set; }

        public string SampleTimingParamsHash { get; set; }

        public IList<IActionBlockTimingInformation> ActionBlocks
        {
            get { return this.actionBlocks; }
        }

        IList<IActionBlockTimingInformationEx> ISampleTimingInformationEx.ActionBlocks
        {
            get { return this.actionBlocks.OfType<IActionBlockTimingInformationEx>().ToList(); }
        }

        /// <summary>
        /// One line per block, for logs.
        /// </summary>
        public string ToLogString()
        {
            var builder = new StringBuilder();
            builder.AppendFormat(CultureInfo.InvariantCulture, "Source={0} Start={1} Duration={2} Blocks={3}", this.Source, this.StartTime, this.Duration, this.actionBlocks.Count);
            foreach (var actionBlock in this.actionBlocks)
            {
                builder.AppendLine();
                builder.AppendFormat(CultureInfo.InvariantCulture, "  [{0}] {1} on {2} {3}: {4}", actionBlock.Id, actionBlock.Type, actionBlock.AssignedResourceType, actionBlock.AssignedResourceId, actionBlock);
            }
            return builder.ToString();
        }

        public override string ToString()
        {
            return this.ToLogString();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the attributes of the element the reader is on and its action block elements; the
        /// reader is left on the next content after them (e.g. the sample's meta data) or on the
        /// element's end tag.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            reader.MoveToElement();
            var source = reader.GetAttribute("source");
            this.Source = string.IsNullOrEmpty(source) ? TimingInfoSource.Unknown : (TimingInfoSource)Enum.Parse(typeof(TimingInfoSource), source, false);
            var startTime = reader.GetAttribute("startTime");
            this.StartTime = string.IsNullOrEmpty(startTime) ? 0 : XmlConvert.ToInt32(startTime);
            this.SampleTimingParamsHash = reader.GetAttribute("sampleTimingParamsHash") ?? string.Empty;

            this.actionBlocks.Clear();
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            reader.ReadStartElement();
            reader.MoveToContent();
            while (reader.NodeType == XmlNodeType.Element && reader.LocalName == ActionBlockElementName)
            {
                var isEmpty = reader.IsEmptyElement;
                this.actionBlocks.Add(ActionBlockTimingInfoEntity.FromXml(reader));
                reader.MoveToContent();
                if (!isEmpty && reader.NodeType == XmlNodeType.EndElement && reader.LocalName == ActionBlockElementName)
                {
                    reader.ReadEndElement();
                }
                reader.MoveToContent();
            }
        }

        /// <summary>
        /// Writes the attributes and the action block elements into the element the caller has
        /// started.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteAttributeString("source", this.Source.ToString());
            writer.WriteAttributeString("startTime", XmlConvert.ToString(this.StartTime));
            writer.WriteAttributeString("sampleTimingParamsHash", this.SampleTimingParamsHash ?? string.Empty);
            foreach (var actionBlock in this.actionBlocks)
            {
                var entity = actionBlock as ActionBlockTimingInfoEntity ?? ToEntity(actionBlock);
                writer.WriteStartElement(ActionBlockElementName);
                entity.WriteXml(writer);
                writer.WriteEndElement();
            }
        }

        public void Dispose()
        {
            this.actionBlocks.Clear();
        }

        private static ActionBlockTimingInfoEntity ToEntity(IActionBlockTimingInformation actionBlock)
        {
            return new ActionBlockTimingInfoEntity(actionBlock.Type, actionBlock.AssignedResourceType, actionBlock.AssignedResourceId, actionBlock.State)
                   {
                       Id = actionBlock.Id,
                       AssignedResourceIndex = actionBlock.AssignedResourceIndex,
                       StartTime = actionBlock.StartTime,
                       Duration = actionBlock.Duration
                   };
        }
    }
}
