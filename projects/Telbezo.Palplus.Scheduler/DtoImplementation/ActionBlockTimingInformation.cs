/*
 * Holds the schedule of one action block: its type, the resource it runs on, and its start time,
 * duration and state, all as integers. The public constructor rejects type and resource
 * combinations that do not match. The internal constructor, FromXml and ReadXml fill an instance
 * from XML attributes without that check. WriteXml writes the same attributes back, so its output
 * can be read by ReadXml. ToEntity copies the timing into an ActionBlockTimingInfoEntity.
 */
namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    using System;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

	/// <summary>
	/// Contains information about the timing scheduling of an individual actionblock.
	/// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot(ElementName = "ActionBlock", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public class ActionBlockTimingInformation : IActionBlockTimingInformation, IXmlSerializable
    {
        /// <summary>
        /// One static serializer instance, built when the type is initialized, is shared by all
        /// callers.
        /// </summary>
        public static readonly XmlSerializer XmlSerializer = XmlSerialization.GetXmlSerializer<ActionBlockTimingInformation>();

		/// <summary>
		/// Stores every argument first, then validates, so the check reads the properties rather
		/// than the parameters. Example: a Transfer block assigned to a Module resource throws.
		/// Types not named in the switch and not robot blocks accept any resource type.
		/// </summary>
		public ActionBlockTimingInformation(int id, ActionBlockType type, ResourceType resourceType, string assignedResourceId, int assignedResourceIndex, int startTime, int duration, ActionBlockState state)
		{
			this.Id = id;
			this.Type = type;
			this.AssignedResourceType = resourceType;
			this.AssignedResourceId = assignedResourceId;
			this.AssignedResourceIndex = assignedResourceIndex;
			this.StartTime = startTime;
			this.Duration = duration;
			this.State = state;

		    bool isInvalid = false;

            // verify resource compatability to action block type
		    switch (Type)
		    {
		        // Transfer needs Robot, Transport needs Manual and Process needs Module; a
		        // mismatch only sets the flag, so the robot check below can still run.
		        case ActionBlockType.Transfer:
                    if (AssignedResourceType != ResourceType.Robot)
                    {
                        isInvalid = true;
                    }
		            break;

                case ActionBlockType.Transport:
                    if (AssignedResourceType != ResourceType.Manual)
                    {
                        isInvalid = true;
                    }
                    break;

                case ActionBlockType.Process:
                    if (AssignedResourceType != ResourceType.Module)
                    {
                        isInvalid = true;
                    }
		            break;
		    }

            // verify resource compatability to robot actionblock type
		    if (Type.IsRobotActionBlock())
		    {
		        // For robot action blocks this assignment replaces whatever the switch decided, so
		        // the robot check alone settles validity.
		        isInvalid = AssignedResourceType != ResourceType.Robot;
		    }

			if (isInvalid)
			{
				// Example message: "Action block type Transfer incompatible with resource type
				// Module".
				throw new ArgumentException("Action block type " + Type + " incompatible with resource type " + AssignedResourceType);
			}
		}

        /// <summary>
        /// Leaves every property at its default so that ReadXml can fill it; the compatibility
        /// check in the public constructor is not run on this path.
        /// </summary>
        internal ActionBlockTimingInformation()
        {
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id { get; private set; }

        /// <summary>
        /// Gets the type of the action block.
        /// </summary>
        /// <value>The type.</value>
        public ActionBlockType Type { get; private set; }

        /// <summary>
        /// Gets the type of the assigned resource.
        /// </summary>
        /// <value>The type.</value>
        public ResourceType AssignedResourceType { get; private set; }

        /// <summary>
        /// Gets the id of the assigned resource.
        /// </summary>
        /// <value>The primary resource.</value>
        public string AssignedResourceId { get; set; }

        /// <summary>
        /// Gets the index of the assigned resource.
        /// </summary>
        /// <value>The index of the assigned resource.</value>
        public int AssignedResourceIndex { get; private set; }

        /// <summary>
        /// Gets the actionblock start time which includes all prolongations (setup, post, etc.) as well as dependency offsets (time parameter, time parameter sum, timing offset).
        /// </summary>
        /// <value>The start time.</value>
        public int StartTime { get; set; }

        /// <summary>
        /// Gets the duration of this actionblock which includes all prolongations (setup, post, etc.) as well as dependency offsets (time parameter, time parameter sum, timing offset).
        /// </summary>
        /// <value>The duration.</value>
        public int Duration { get; set; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        public ActionBlockState State { get; set; }
        
        #region IXmlSerializable implementation

        /// <summary>
        /// Called through the XmlSchemaProvider attribute; it registers the shared schemas in the
        /// set and names the XML type that describes this element.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            XmlSerialization.ApplyXmlSchemaSet(schemaSet);
            return new XmlQualifiedName("ActionBlockTimingInformationDataType", "http://telbezo.ch/pal3/api/v1/");
        }

        /// <summary>
        /// Returns null because the schema is supplied by GenerateSchema through the attribute.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads only attributes of the current element, moving to each one by name; the seven
        /// required ones throw XmlException when absent, and only "state" is optional.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (!reader.MoveToAttribute("id"))
            {
                throw new XmlException("missing attribute 'id'");
            }

            this.Id = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("type"))
            {
                throw new XmlException("missing attribute 'type'");
            }

            // Enum names are matched case-sensitively, and an unknown name makes Enum.Parse throw
            // rather than fall back to a default.
            this.Type = (ActionBlockType)Enum.Parse(
        typeof(ActionBlockType), reader.ReadContentAsString(), false);

            if (!reader.MoveToAttribute("assignedResourceType"))
            {
                throw new XmlException("missing attribute 'assignedResourceType'");
            }

            this.AssignedResourceType = (ResourceType)Enum.Parse(
        typeof(ResourceType), reader.ReadContentAsString(), false);

            // The resource id travels under the attribute name "assignedResourceName", matching
            // WriteXml.
            if (!reader.MoveToAttribute("assignedResourceName"))
            {
                throw new XmlException("missing attribute 'assignedResourceId'");
            }

            this.AssignedResourceId = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("assignedResourceIndex"))
            {
                throw new XmlException("missing attribute 'assignedResourceIndex'");
            }

            this.AssignedResourceIndex = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("startTime"))
            {
                throw new XmlException("missing attribute 'startTime'");
            }

            this.StartTime = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("duration"))
            {
                throw new XmlException("missing attribute 'duration'");
            }

            this.Duration = reader.ReadContentAsInt();

            // process optional attributes
            if (reader.MoveToAttribute("state"))
            {
                // State is carried as its integer value and cast without a range check; if the
                // attribute is absent, State keeps its default value.
                this.State = (ActionBlockState)reader.ReadContentAsInt();
            }
        }

        /// <summary>
        /// Writes attributes only, no child elements, in the same order and with the same names
        /// that ReadXml expects; the enclosing element is opened and closed by the caller.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartAttribute("id");
            writer.WriteValue(this.Id);
            writer.WriteEndAttribute();

            writer.WriteAttributeString("type", this.Type.ToString());
            writer.WriteAttributeString("assignedResourceType", this.AssignedResourceType.ToString());
            writer.WriteAttributeString("assignedResourceName", this.AssignedResourceId);

            writer.WriteStartAttribute("assignedResourceIndex");
            writer.WriteValue(this.AssignedResourceIndex);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("startTime");
            writer.WriteValue(this.StartTime);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("duration");
            writer.WriteValue(this.Duration);
            writer.WriteEndAttribute();

            // State is always written, as an integer, even though ReadXml treats it as optional.
            writer.WriteStartAttribute("state");
            writer.WriteValue((int)this.State);
            writer.WriteEndAttribute();
        }

        #endregion

        /// <summary>
        /// Builds an instance from the reader's current element without the constructor's type and
        /// resource check.
        /// </summary>
        public static ActionBlockTimingInformation FromXml(XmlReader reader)
        {
            var instance = new ActionBlockTimingInformation();
            instance.ReadXml(reader);
            return instance;
        }

        /// <summary>
        /// Example output: "Process, Resource: M1, Start: 10, Duration: 5"; the id, resource type,
        /// resource index and state are left out.
        /// </summary>
        public override String ToString()
        {
            var builder = new StringBuilder();
            builder.Append(this.Type);
            builder.Append(", Resource: ");
            builder.Append(this.AssignedResourceId);
            builder.Append(", Start: ");
            builder.Append(this.StartTime);
            builder.Append(", Duration: ");
            builder.Append(this.Duration);

            return builder.ToString();
        }

        /// <summary>
        /// The entity receives the id, type, resource type, resource id, start time and duration;
        /// the resource index and state are not copied, and the duration parameter name is set to
        /// an empty string.
        /// </summary>
        public virtual IActionBlockTimingInformation ToEntity()
        {
            return new ActionBlockTimingInfoEntity
                   {
                       Id = this.Id,
                       Type = this.Type,
                       AssignedResourceType = this.AssignedResourceType,
                       AssignedResourceId = this.AssignedResourceId,
                       SampleListDurationParamName = String.Empty,
                       StartTime = this.StartTime,
                       Duration = this.Duration
                   };
        }
    }
}
