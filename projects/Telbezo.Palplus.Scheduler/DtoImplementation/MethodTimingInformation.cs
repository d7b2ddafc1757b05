/*
 * Holds a sample's start time and its list of action-block timings, and works out the method's
 * duration as the latest end time among those blocks. It round-trips through XML as the attributes
 * sampleId and startTime, then an ActionBlocks element holding one serialized
 * ActionBlockTimingInformation per block. ReadXml appends each block parsed by
 * ActionBlockTimingInformation.FromXml, while WriteXml uses that type's serializer, so both sides
 * must stay in step. The static XmlSerializer and FromXml let callers read an instance in one
 * call.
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
    /// <summary>
    ///     The sample timing information
    /// </summary>
    [XmlRoot(ElementName = "MethodTimingInformation", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [XmlSchemaProvider("GenerateSchema")]
    public class MethodTimingInformation : ISampleTimingInformation, IDisposable, IXmlSerializable
    {
        /// <summary>
        /// Shared by FromXml and built once, when the type is first used.
        /// </summary>
        public static readonly XmlSerializer XmlSerializer = XmlSerialization.GetXmlSerializer<MethodTimingInformation>();

        /// <summary>
        /// Owned by this instance and exposed as-is through ActionBlocks, so any change made
        /// through that property also changes Duration.
        /// </summary>
        private readonly List<IActionBlockTimingInformation> actionblocks;
        /// <summary>
        ///     Initializes a new instance of the <see cref="MethodTimingInformation" /> class.
        /// </summary>
        /// <param name="sampleId">The sample identifier.</param>
        /// <param name="startTime">The start time.</param>
        /// <param name="actionBlocks">The action block timings.</param>
        public MethodTimingInformation(
            string sampleId,
            int startTime,
            IEnumerable<IActionBlockTimingInformation> actionBlocks)
        {
            SampleId = sampleId;
            StartTime = startTime;
            actionblocks = new List<IActionBlockTimingInformation>();
            // A null sequence leaves the list empty instead of throwing.
            if (actionBlocks != null)
            {
                actionblocks.AddRange(actionBlocks);
            }
        }

        /// <summary>
        /// Used by the serializer. The sample id starts as an empty string, the start time as 0 and
        /// the block list empty, and ReadXml then fills them.
        /// </summary>
        internal MethodTimingInformation() : this(string.Empty, 0, null)
        {
        }

        #region IDisposable Members

        /// <summary>
        ///     Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only empties the block list. Afterwards Duration reports 0 and the object can still
            // be used.
            actionblocks.Clear();
        }

        #endregion

        #region ISampleTimingInformation Members

        /// <summary>
        ///     Gets the sample id.
        /// </summary>
        public string SampleId { get; private set; }

        /// <summary>
        ///     Gets the start time.
        /// </summary>
        public int StartTime { get; set; }


        /// <summary>
        ///     Gets the action block timings.
        /// </summary>
        public IList<IActionBlockTimingInformation> ActionBlocks
        {
            get { return actionblocks; }
        }

        /// <summary>
        ///     Gets the duration.
        /// </summary>
        /// <remarks>
        ///    As long as the action blocks will not be overlapping, the last action block
        ///    determines the duration of the method.
        /// </remarks>
        public int Duration
        {
            get
            {
                var lastActionBlock = GetLastActionBlockTiming();
                // With no action block, or none ending after time 0, lastActionBlock is null and
                // the duration is 0. Blocks at 0+10 and 5+20 give 25.
                if (lastActionBlock == null)
                    return 0;
                return lastActionBlock.StartTime + lastActionBlock.Duration;
            }
        }

        /// <summary>
        /// Scans every block once and keeps the one with the strictly greatest end (start plus
        /// duration). On a tie the first such block wins, and a block ending at or before 0 is
        /// never picked because maxEndTime starts at 0.
        /// </summary>
        private IActionBlockTimingInformation GetLastActionBlockTiming()
        {
            IActionBlockTimingInformation lastActionBlock = null;
            var maxEndTime = 0;
            foreach (var actionBlock in ActionBlocks)
            {
                var endTime = actionBlock.StartTime + actionBlock.Duration;
                if(endTime > maxEndTime)
                {
                    maxEndTime = endTime;
                    lastActionBlock = actionBlock;
                }
            }
            return lastActionBlock;
        }
        #endregion

        #region XmlSchema

        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            // The base schema is added only when the set has none for that namespace, so repeated
            // calls do not add it twice.
            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            // This schema type name differs from the root element name, MethodTimingInformation.
            return new XmlQualifiedName("MethodTimingInformationDataType",
                "http://telbezo.ch/pal3/api/v1/");
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both attributes are required, and a missing one throws XmlException. A non-empty element
        /// is searched for an ActionBlocks child; each child inside it is handed to
        /// ActionBlockTimingInformation.FromXml and appended to the existing list, until the
        /// ActionBlocks end tag is reached.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            if(reader == null)
                throw new ArgumentNullException("reader");
            if(!reader.MoveToAttribute("sampleId"))
                throw new XmlException("missing attribute 'sampleId'");
            SampleId = reader.ReadContentAsString();
            if(!reader.MoveToAttribute("startTime"))
                throw new XmlException("missing attribute 'startTime'");
            StartTime = reader.ReadContentAsInt();
            if(!reader.IsEmptyElement)
            {
                // Returns from the startTime attribute to the element itself, so that the recorded
                // depth and ReadToDescendant both start from it.
                reader.MoveToElement();
                var depth = reader.Depth;
                if(reader.ReadToDescendant("ActionBlocks") && !reader.IsEmptyElement)
                {
                    reader.Read();
                    while(reader.NodeType != XmlNodeType.EndElement)
                    {
                        var ab = ActionBlockTimingInformation.FromXml(reader);
                        actionblocks.Add(ab);
                        reader.Read();
                    }
                }
                // Steps from the ActionBlocks node to this element's end tag.
                if(reader.Depth > depth)
                {
                    reader.Skip();
                    reader.MoveToContent();
                }
            }
            // Moves past this element's end tag, or past the element itself when it is empty.
            reader.Read();
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            writer.WriteAttributeString("sampleId", SampleId.ToString());
            writer.WriteStartAttribute("startTime");
            writer.WriteValue(StartTime);
            writer.WriteEndAttribute();
            // ActionBlocks is written even when there are no blocks, as an empty element, and
            // ReadXml accepts that form.
            writer.WriteStartElement("ActionBlocks");
            foreach (var actionBlock in ActionBlocks)
            {
                ActionBlockTimingInformation.XmlSerializer.Serialize(writer, actionBlock);
            }
            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// Returns null if the deserialized object is not a MethodTimingInformation.
        /// </summary>
        public static MethodTimingInformation FromXml(XmlReader reader)
        {
            return XmlSerializer.Deserialize(reader) as MethodTimingInformation;
        }
    }
}
