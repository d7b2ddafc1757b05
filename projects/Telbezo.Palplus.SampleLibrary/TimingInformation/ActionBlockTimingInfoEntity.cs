/*
 * Holds the timing data of one action block (type, assigned resource, start time, durations, wait
 * start and the variable names behind them) and round-trips it through XML as attributes plus two
 * child name lists. int.MinValue, as INT_INVALID_VALUE, marks an unset integer: WaitStartTime
 * turns it into null, and TolerableProlongation and ToString test for it. Through
 * IActionBlockTimingInformationEx, Extensions.ConvertTo copies NominalWaitTime,
 * TolerableProlongation and WaitStartTime into a WaitOverlapActionBlock or SetBusyActionBlock.
 * FromXml runs ReadXml on a fresh instance, so its lists start empty. ReadXml and WriteXml must
 * agree on every attribute and element name.
 */
namespace Telbezo.Palplus.SampleLibrary.TimingInformation 
{
    
    
    /// <summary>
    /// Diese Klasse speichert Timing-Informationen zu einem ActionBlock.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(ElementName="ActionBlockTimingInfoEntity", Namespace="http://telbezo.ch/pal3/api/v1/")]
    public class ActionBlockTimingInfoEntity : IActionBlockTimingInformationEx, System.Xml.Serialization.IXmlSerializable {
        
        /// <summary>
        /// The validating constructor requires times and durations of 0 or more, so this most
        /// negative int cannot be mistaken for a real value.
        /// </summary>
        private const int INT_INVALID_VALUE = -2147483648;

        /// <summary>
        /// Starts unset, so TolerableProlongation returns null until MaxDuration is given a value.
        /// </summary>
        private int maxDuration = -2147483648;
        
        /// <summary>
        /// Starts unset, so WaitStartTime reads null until it is assigned.
        /// </summary>
        private int waitStartTime = -2147483648;
        
        /// <summary>
        /// Both name lists are created once in the parameterless constructor and never replaced;
        /// the getters hand out the live list, so callers and ReadXml add to it directly.
        /// </summary>
        private readonly System.Collections.Generic.List<string> startTimeOffsetVariableNames;
        
        private readonly System.Collections.Generic.List<string> primaryProlongationVariableNames;
        
        /// <summary>
        /// Starts empty rather than null, but ReadXml stores null here when the XML attribute is
        /// empty.
        /// </summary>
        private string sampleListDurationParamName = string.Empty;
        
        private string sampleListMaxDurationParamName = string.Empty;
        
        /// <summary>
        /// Unlike maxDuration this defaults to 0, not the sentinel, so NominalWaitTime is 0 on a
        /// new instance.
        /// </summary>
        private int primaryDuration;
        
        /// <summary>
        /// Gets the XmlSerializer used for [de-]serialization of <see cref="ActionBlockTimingInfoEntity"/> objects.
        /// </summary>
        public static readonly System.Xml.Serialization.XmlSerializer XmlSerializer = Telbezo.Palplus.Base.XmlSerialization.GetXmlSerializer<ActionBlockTimingInfoEntity>();
        
        /// <summary>
        /// Gets or sets the ID that is unique within a <see cref="Job"/>.
        /// </summary>
        public int Id {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the <see cref="ActionBlockType"/>.
        /// </summary>
        public ActionBlockType Type {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the assigned <see cref="ResourceType"/>.
        /// </summary>
        public ResourceType AssignedResourceType {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the assigned resource ID.
        /// </summary>
        public string AssignedResourceId {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the assigned resource index.
        /// </summary>
        public int AssignedResourceIndex {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the absolute start time [s].
        /// </summary>
        public int StartTime {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the duration which is guaranteed [s]. May be INT_INVALID_VALUE = -2147483648 for not yet defined.
        /// </summary>
        public int Duration {
            get;
            set;
        }
        
        public ActionBlockState State {
            get;
            set;
        }
        
        /// <summary>
        /// Never null: primaryDuration is wrapped as it stands, so if it holds the sentinel that
        /// number is returned, not null.
        /// </summary>
        public System.Nullable<int> NominalWaitTime {
            get {
                return new System.Nullable<int>(this.primaryDuration);
            }
        }
        
        /// <summary>
        /// The headroom from primary to maximum duration. It is null when maxDuration is unset or
        /// the difference is not positive: max 120 and primary 90 give 30, while max 90 and primary
        /// 90 give null.
        /// </summary>
        public System.Nullable<int> TolerableProlongation {
            get {
                if ((this.maxDuration != INT_INVALID_VALUE)) {
                    int prolongation = (this.maxDuration - this.primaryDuration);
                    if ((prolongation > 0)) {
                        return new System.Nullable<int>(prolongation);
                    }
                }
                return default(System.Nullable<int>);
            }
        }
        
        public System.Nullable<int> WaitStartTime {
            get {
                // The setter below maps null to the sentinel, and this maps it back. Assigning
                // int.MinValue itself therefore also reads back as null.
                if ((this.waitStartTime == INT_INVALID_VALUE)) {
                    return default(System.Nullable<int>);
                }
                return new System.Nullable<int>(this.waitStartTime);
            }
            set {
                if (value.HasValue) {
                    this.waitStartTime = value.Value;
                }
                else {
                    this.waitStartTime = INT_INVALID_VALUE;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the maximum duration [s]. May be INT_INVALID_VALUE = -2147483648 for not yet defined.
        /// </summary>
        public int MaxDuration {
            get {
                return this.maxDuration;
            }
            set {
                this.maxDuration = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the primary duration [s]. May be INT_INVALID_VALUE = -2147483648 for not yet defined.
        /// </summary>
        public int PrimaryDuration {
            get {
                return this.primaryDuration;
            }
            set {
                this.primaryDuration = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the primary prolongation [s]. May be INT_INVALID_VALUE = -2147483648 for not yet defined.
        /// </summary>
        public int PrimaryProlongation {
            get;
            set;
        }
        
        /// <summary>
        /// Gets the start time offset variable name, that are regarded in the runtime check.
        /// </summary>
        public System.Collections.Generic.List<string> StartTimeOffsetVariableNames {
            get {
                return this.startTimeOffsetVariableNames;
            }
        }
        
        /// <summary>
        /// Gets the primary prolongation variable names, that are regarded in the runtime check.
        /// </summary>
        public System.Collections.Generic.List<string> PrimaryProlongationVariableNames {
            get {
                return this.primaryProlongationVariableNames;
            }
        }
        
        /// <summary>
        /// Gets or sets the named parameter that has been used to define the action block duration.
        /// </summary>
        public string SampleListDurationParamName {
            get {
                return this.sampleListDurationParamName;
            }
            set {
                this.sampleListDurationParamName = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the named parameter that has been used to define the maximum duration.
        /// </summary>
        public string SampleListMaxDurationParamName {
            get {
                return this.sampleListMaxDurationParamName;
            }
            set {
                this.sampleListMaxDurationParamName = value;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ActionBlockTimingInfoEntity"/> class.
        /// </summary>
        public ActionBlockTimingInfoEntity() {
            // Every other constructor chains to this one, so the lists exist before they are
            // filled.
            this.startTimeOffsetVariableNames = new System.Collections.Generic.List<string>();
            this.primaryProlongationVariableNames = new System.Collections.Generic.List<string>();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ActionBlockTimingInfoEntity"/> class.
        /// Duration is set to its default value so that dynamic creation is possible while executing the job.
        /// </summary>
        public ActionBlockTimingInfoEntity(ActionBlockType type, ResourceType resourceType, string resourceName, ActionBlockState state) : 
                this(0, type, resourceType, resourceName, 0, new System.Collections.Generic.List<string>(), INT_INVALID_VALUE, null, state) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ActionBlockTimingInfoEntity"/> class.
        /// </summary>
        public ActionBlockTimingInfoEntity(int id, ActionBlockType type, ResourceType assignedResourceType, string assignedResourceId, int startTime, System.Collections.Generic.IList<string> startTimeOffsetVariableNames, int duration, string durationVariable, ActionBlockState state) : 
                this() {
            // The checks run in this order: id, resource id, duration, durationVariable,
            // startTime, offsets. The first one that fails decides which exception is thrown.
            if ((id < 0)) {
                throw new System.ArgumentException("may be larger or equal 0", "id");
            }
            if (string.IsNullOrEmpty(assignedResourceId)) {
                throw new System.ArgumentException("may not be null or empty", "assignedResourceId");
            }
            // The sentinel is the only negative duration accepted; the four-argument constructor
            // passes it to mean not yet defined.
            if (((duration < 0) 
                        && (duration != INT_INVALID_VALUE))) {
				throw new System.ArgumentException("may be larger or equal 0 or 'INT_INVALID_VALUE' for not yet defined", "duration");
            }
            // Null is allowed and stored below as an empty name; only an empty string is rejected.
            if ((durationVariable == string.Empty)) {
                throw new System.ArgumentException("may either be null or valid string, never empty", "durationVariable");
            }
            if ((startTime < 0)) {
                throw new System.ArgumentException("may be larger or equal 0", "startTime");
            }
            if ((startTimeOffsetVariableNames == null)) {
                throw new System.ArgumentNullException("startTimeOffsetVariableNames");
            }
            // MaxDuration, PrimaryDuration, PrimaryProlongation, AssignedResourceIndex and
            // WaitStartTime are not set here and keep their field defaults: maxDuration and
            // waitStartTime unset, the others 0.
            this.Id = id;
            this.Type = type;
            this.AssignedResourceType = assignedResourceType;
            this.AssignedResourceId = assignedResourceId;
            this.Duration = duration;
            this.SampleListDurationParamName = (durationVariable ?? string.Empty);
            this.StartTime = startTime;
            // Copies the caller's names into the list made by this(), so later changes to the
            // argument do not reach this instance.
            this.startTimeOffsetVariableNames.AddRange(startTimeOffsetVariableNames);
            this.State = state;
        }
        
        /// <summary>
        /// Builds up a human readable string representing the instance.
        /// </summary>
        public override string ToString() {
            // Example: type WaitOverlapped, StartTime 10, offsets [a], Duration 30, duration
            // parameter d, prolongation names [p], MaxDuration unset and max parameter m give
            // "WaitOverlapped, Start: 10 + a, Duration: 30 + d + p, Max. duration: -(m)".
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(this.Type);
            builder.Append(", Start: ");
            builder.Append(this.StartTime);
            foreach (string name in this.startTimeOffsetVariableNames) {
                builder.Append(" + ");
                builder.Append(name);
            }
            builder.Append(", Duration: ");
            // Printed raw, so an unset duration shows as -2147483648; only the max duration gets
            // the "-" substitution.
            builder.Append(this.Duration);
            if (!(string.IsNullOrEmpty(this.SampleListDurationParamName))) {
                builder.Append(" + ");
                builder.Append(this.SampleListDurationParamName);
            }
            foreach (string name in this.primaryProlongationVariableNames) {
                builder.Append(" + ");
                builder.Append(name);
            }
            // The max duration part appears only for WaitOverlapped blocks.
            if ((this.Type == ActionBlockType.WaitOverlapped)) {
                builder.Append(", Max. duration: ");
                builder.Append(((this.MaxDuration == INT_INVALID_VALUE)
                                ? "-"
                                : this.MaxDuration.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                if (!(string.IsNullOrEmpty(this.SampleListMaxDurationParamName))) {
                    builder.Append("(");
                    builder.Append(this.SampleListMaxDurationParamName);
                    builder.Append(")");
                }
            }
            return builder.ToString();
        }
        
        /// <summary>
        /// Tries to deserialize an <see cref="ActionBlockTimingInfoEntity"/> instance from the stream specified by the XmlReader.
        /// </summary>
        public static ActionBlockTimingInfoEntity FromXml(System.Xml.XmlReader reader) {
            // A fresh instance matters because ReadXml appends to the name lists rather than
            // replacing them.
            ActionBlockTimingInfoEntity instance = new ActionBlockTimingInfoEntity();
            instance.ReadXml(reader);
            return instance;
        }
        
        /// <summary>
        /// Satisfies the <see cref="IXmlSerializable"/> interface - no schema is provided.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema() {
            return null;
        }
        
        /// <summary>
        /// Expects the reader on the element that carries the attributes written by WriteXml. Each
        /// attribute is looked up by name, so their order in the XML does not matter. Every
        /// attribute except state is required, and a missing one raises XmlException.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader) {
            if ((reader == null)) {
                throw new System.ArgumentNullException("reader");
            }
            if ((!(reader.MoveToAttribute("id")))) {
                throw new System.Xml.XmlException("missing attribute \'id\'");
            }
            this.Id = reader.ReadContentAsInt();
            if ((!(reader.MoveToAttribute("type")))) {
                throw new System.Xml.XmlException("missing attribute \'type\'");
            }
            // The parse is case-sensitive and must match the enum name that WriteXml writes with
            // ToString; an unknown name makes Enum.Parse throw.
            this.Type = ((ActionBlockType)(System.Enum.Parse(typeof(ActionBlockType), reader.ReadContentAsString(), false)));
            if ((!(reader.MoveToAttribute("assignedResourceType")))) {
                throw new System.Xml.XmlException("missing attribute \'assignedResourceType\'");
            }
            this.AssignedResourceType = ((ResourceType)(System.Enum.Parse(typeof(ResourceType), reader.ReadContentAsString(), false)));
            // The resource id is stored in the attribute named assignedResourceName, the name
            // WriteXml uses.
            if ((!(reader.MoveToAttribute("assignedResourceName")))) {
                throw new System.Xml.XmlException("missing attribute \'assignedResourceId\'");
            }
            this.AssignedResourceId = reader.ReadContentAsString();
            if ((!(reader.MoveToAttribute("assignedResourceIndex")))) {
                throw new System.Xml.XmlException("missing attribute \'assignedResourceIndex\'");
            }
            this.AssignedResourceIndex = reader.ReadContentAsInt();
            if ((!(reader.MoveToAttribute("startTime")))) {
                throw new System.Xml.XmlException("missing attribute \'startTime\'");
            }
            this.StartTime = reader.ReadContentAsInt();
            if ((!(reader.MoveToAttribute("duration")))) {
                throw new System.Xml.XmlException("missing attribute \'duration\'");
            }
            this.Duration = reader.ReadContentAsInt();
            if ((!(reader.MoveToAttribute("maxDuration")))) {
                throw new System.Xml.XmlException("missing attribute \'maxDuration\'");
            }
            this.MaxDuration = reader.ReadContentAsInt();
            if ((!(reader.MoveToAttribute("primaryDuration")))) {
                throw new System.Xml.XmlException("missing attribute \'primaryDuration\'");
            }
            this.PrimaryDuration = reader.ReadContentAsInt();
            if ((!(reader.MoveToAttribute("primaryProlongation")))) {
                throw new System.Xml.XmlException("missing attribute \'primaryProlongation\'");
            }
            this.PrimaryProlongation = reader.ReadContentAsInt();
            if ((!(reader.MoveToAttribute("waitStartTime")))) {
                throw new System.Xml.XmlException("missing attribute \'waitStartTime\'");
            }
            // The wrapped value always has a value, but the setter turns the sentinel back into
            // null, so a WaitStartTime written as null reads back as null.
            this.WaitStartTime = new System.Nullable<int>(reader.ReadContentAsInt());
            if ((!(reader.MoveToAttribute("durationVariableName")))) {
                throw new System.Xml.XmlException("missing attribute \'durationVariableName\'");
            }
            string durationVarName = reader.ReadContentAsString();
            // An empty attribute becomes null, not the empty string the constructors use; ToString
            // treats both alike.
            this.SampleListDurationParamName = ((durationVarName == string.Empty)
                        ? null
                        : durationVarName);
            if ((!(reader.MoveToAttribute("maxDurationVariableName")))) {
                throw new System.Xml.XmlException("missing attribute \'maxDurationVariableName\'");
            }
            string maxDurationVarName = reader.ReadContentAsString();
            this.SampleListMaxDurationParamName = ((maxDurationVarName == string.Empty)
                        ? null
                        : maxDurationVarName);
            // Optional: without it State keeps its current value. It is stored as the enum's
            // integer, the form WriteXml writes.
            if (reader.MoveToAttribute("state")) {
                this.State = ((ActionBlockState)(reader.ReadContentAsInt()));
            }
            // The lists are found by forward-only searches, so the start offset list must come
            // before the prolongation list, the order WriteXml writes them in.
            this.startTimeOffsetVariableNames.AddRange(TryReadStringList(reader, "startTimeOffsetVariableNames"));
            // The element name, spelling included, must match the one WriteXml uses, or the list
            // reads back empty.
            this.primaryProlongationVariableNames.AddRange(TryReadStringList(reader, "primaryProlongationtVariableNames"));
            // Advances the reader one node past the point where reading the second list stopped.
            reader.Read();
        }
        
        /// <summary>
        /// Writes only attributes and child elements; the enclosing element is left to the caller.
        /// All attributes come before the first WriteStartElement, since an attribute cannot follow
        /// child content.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer) {
            if ((writer == null)) {
                throw new System.ArgumentNullException("writer");
            }
            writer.WriteStartAttribute("id");
            // WriteValue writes the int in XML form, which is what ReadContentAsInt parses back.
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
            writer.WriteStartAttribute("maxDuration");
            writer.WriteValue(this.MaxDuration);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("primaryDuration");
            writer.WriteValue(this.PrimaryDuration);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("primaryProlongation");
            writer.WriteValue(this.PrimaryProlongation);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("waitStartTime");
            // A null WaitStartTime is written as the sentinel, which ReadXml turns back into null.
            writer.WriteValue(this.WaitStartTime.HasValue
                            ? this.WaitStartTime.GetValueOrDefault()
                            : INT_INVALID_VALUE);
            writer.WriteEndAttribute();
            writer.WriteAttributeString("durationVariableName", this.SampleListDurationParamName);
            writer.WriteAttributeString("maxDurationVariableName", this.SampleListMaxDurationParamName);
            writer.WriteStartAttribute("state");
            // State is written as its integer, while type and resource type are written as enum
            // names.
            writer.WriteValue((int)this.State);
            writer.WriteEndAttribute();
            // Each name becomes a child element with a single name attribute, the shape
            // TryReadStringList scans for.
            writer.WriteStartElement("startTimeOffsetVariableNames");
            foreach (string offsetVariableName in this.StartTimeOffsetVariableNames) {
                writer.WriteStartElement("startTimeOffsetVariableName");
                writer.WriteAttributeString("name", offsetVariableName);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteStartElement("primaryProlongationtVariableNames");
            foreach (string primaryProlongationVariableName in this.primaryProlongationVariableNames) {
                writer.WriteStartElement("primaryProlongationtVariableName");
                writer.WriteAttributeString("name", primaryProlongationVariableName);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        
        /// <summary>
        /// Searches forward for the first element with the given name. If it has content, the
        /// method steps in and collects the name attribute of each node until the list's end
        /// element, skipping nodes without one. A missing or empty element gives an empty list.
        /// </summary>
        private static System.Collections.Generic.IList<string> TryReadStringList(System.Xml.XmlReader reader, string name) {
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
            if ((reader.ReadToFollowing(name) 
                        && (!(reader.IsEmptyElement)))) {
                reader.Read();
                while ((reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                    // This leaves the reader on the attribute; the Read below then moves on to the
                    // node after the element.
                    if (reader.MoveToAttribute("name")) {
                        string value = reader.ReadContentAsString();
                        result.Add(value);
                    }
                    reader.Read();
                }
            }
            return result;
        }
    }
}
