namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    /// <summary>
    /// An action block of a sample's timing that refers to an action block of the schedule by its id: the
    /// timing values are those of the referenced block.
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot(ElementName = "ActionBlockRef", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public class ActionBlockTimingInformationReference : IActionBlockTimingInformation, IXmlSerializable
    {
        public static readonly XmlSerializer XmlSerializer = XmlSerialization.GetXmlSerializer<ActionBlockTimingInformationReference>();

        private IActionBlockTimingInformation reference;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionBlockTimingInformationReference"/> class.
        /// </summary>
        /// <param name="id">The id of this block within the sample's timing.</param>
        /// <param name="reference">The action block of the schedule.</param>
        public ActionBlockTimingInformationReference(int id, IActionBlockTimingInformation reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }

            this.ReferenceId = reference.Id;
            this.reference = reference;
            this.RefId = id;
        }

        internal ActionBlockTimingInformationReference()
        {
        }

        /// <summary>
        /// Gets the id of this block within the sample's timing.
        /// </summary>
        public int RefId { get; private set; }

        /// <summary>
        /// Gets the id of the referenced action block.
        /// </summary>
        public int ReferenceId { get; private set; }

        public int Id
        {
            get { return this.Reference.Id; }
        }

        public ActionBlockType Type
        {
            get { return this.Reference.Type; }
        }

        public ResourceType AssignedResourceType
        {
            get { return this.Reference.AssignedResourceType; }
        }

        public string AssignedResourceId
        {
            get { return this.Reference.AssignedResourceId; }
            set { this.Reference.AssignedResourceId = value; }
        }

        public int AssignedResourceIndex
        {
            get { return this.Reference.AssignedResourceIndex; }
        }

        public int StartTime
        {
            get { return this.Reference.StartTime; }
            set { this.Reference.StartTime = value; }
        }

        public int Duration
        {
            get { return this.Reference.Duration; }
            set { this.Reference.Duration = value; }
        }

        public ActionBlockState State
        {
            get { return this.Reference.State; }
        }

        private IActionBlockTimingInformation Reference
        {
            get
            {
                if (this.reference == null)
                {
                    throw new InvalidOperationException(string.Format("The action block {0} is not resolved.", this.ReferenceId));
                }

                return this.reference;
            }
        }

        /// <summary>
        /// Resolves the reference after reading: sets the referenced action block.
        /// </summary>
        /// <param name="actionBlock">The action block with the id <see cref="ReferenceId"/>.</param>
        public void SetReference(IActionBlockTimingInformation actionBlock)
        {
            this.reference = actionBlock;
        }

        public static ActionBlockTimingInformationReference FromXml(XmlReader reader)
        {
            var instance = new ActionBlockTimingInformationReference();
            instance.ReadXml(reader);
            return instance;
        }

        #region IXmlSerializable implementation

        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            XmlSerialization.ApplyXmlSchemaSet(schemaSet);
            return new XmlQualifiedName("ActionBlockReferenceDataType", "http://telbezo.ch/pal3/api/v1/");
        }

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

            if (!reader.MoveToAttribute("id"))
            {
                throw new XmlException("missing attribute 'id'");
            }

            this.RefId = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("referenceId"))
            {
                throw new XmlException("missing attribute 'referenceId'");
            }

            // Like the action blocks, the reader stays on the element; the caller moves on.
            this.ReferenceId = reader.ReadContentAsInt();
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartAttribute("id");
            writer.WriteValue(this.RefId);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("referenceId");
            writer.WriteValue(this.ReferenceId);
            writer.WriteEndAttribute();
        }

        #endregion
    }
}
