/*
 * Holds the scheduler settings: buffer time, access mode, reset and error-reaction options, script
 * syntax version and maximum script size, plus the debug and terminal-stop flags. An instance can
 * be built from the generated web service type, whose enum values arrive as strings and are parsed
 * by name. It can also be copied from any ISchedulerSettings, built from explicit values, or
 * created empty for ReadXml to fill. ReadXml and WriteXml carry every value as an attribute of one
 * element, with enums written as their names. Through the XmlSchemaProvider attribute,
 * GenerateSchema supplies the schema and the type name that XmlSerializer maps this class to.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    using XmlSerialization = Telbezo.Palplus.Base.XmlSerialization;

    /// <summary>
    /// Scheduler settings in both the web service form and the XML form of this API.
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot("SchedulerSettingsType", Namespace = @"http://telbezo.ch/pal3/api/v1/")]
    public sealed class SchedulerSettingsData : ISchedulerSettings, IXmlSerializable
    {
        /// <summary>
        /// ToString labels this value as seconds; no code here checks its unit or range.
        /// </summary>
        public int BufferTime
        {
            get;
            set;
        }

        public SchedulerAccessMode AccessMode
        {
            get;
            set;
        }

        public bool ResetRobotWhenGoingIdle
        {
            get;
            set;
        }

        public bool AutomaticResetOnAbort
        {
            get;
            set;
        }

        public bool AutomaticResetOnError
        {
            get;
            set;
        }

        public ErrorReaction ErrorReactionMode
        {
            get;
            set;
        }

        /// <summary>
        /// The private setter means outside code cannot change this after construction; only the
        /// constructors and ReadXml assign it.
        /// </summary>
        public string ScriptSyntaxVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// A long, read back with ReadContentAsLong, so values beyond the int range survive a round
        /// trip.
        /// </summary>
        public long MaximumScriptSize
        {
            get;
            private set;
        }

        public bool EnableDebugInExecutionLog
        {
            get;
            set;
        }

        public bool DisableTerminalStopDuringRun
        {
            get;
            set;
        }

        /// <summary>
        /// settings must not be null. Enum values come in as strings and are parsed by name,
        /// case-sensitively.
        /// </summary>
        public SchedulerSettingsData(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerSettingsType settings)
        {
            BufferTime = settings.bufferTime;
            ResetRobotWhenGoingIdle = settings.resetRobotWhenGoingIdle;
            AutomaticResetOnAbort = settings.automaticResetOnAbort;
            AutomaticResetOnError = settings.automaticResetOnError;
            // An unknown errorReactionMode name throws ArgumentException here, unlike accessMode
            // below.
            ErrorReactionMode = (ErrorReaction)Enum.Parse(typeof(ErrorReaction), settings.errorReactionMode);
            ScriptSyntaxVersion = settings.scriptSyntaxVersion;
            MaximumScriptSize = settings.maximumScriptSize;
            EnableDebugInExecutionLog = settings.enableDebugInExecutionLog;
            DisableTerminalStopDuringRun = settings.disableTerminalStopDuringRun;
            // An accessMode name the client does not know falls back to FullAccess instead of
            // failing construction.
            try
            {
                // A null accessMode raises ArgumentNullException, which derives from
                // ArgumentException and so also falls back to FullAccess. A numeric string such as
                // "7" parses without throwing even if no member has that value.
                AccessMode = (SchedulerAccessMode)Enum.Parse(typeof(SchedulerAccessMode), settings.accessMode);
            } 
            catch (ArgumentException)
            {
                AccessMode = SchedulerAccessMode.FullAccess;
            }
        }

        /// <summary>
        /// Copies every property from another settings object; settings must not be null.
        /// </summary>
        public SchedulerSettingsData(ISchedulerSettings settings)
        {
            BufferTime = settings.BufferTime;
            AccessMode = settings.AccessMode;
            ResetRobotWhenGoingIdle = settings.ResetRobotWhenGoingIdle;
            AutomaticResetOnAbort = settings.AutomaticResetOnAbort;
            AutomaticResetOnError = settings.AutomaticResetOnError;
            ErrorReactionMode = settings.ErrorReactionMode;
            ScriptSyntaxVersion = settings.ScriptSyntaxVersion;
            MaximumScriptSize = settings.MaximumScriptSize;
            EnableDebugInExecutionLog = settings.EnableDebugInExecutionLog;
            DisableTerminalStopDuringRun = settings.DisableTerminalStopDuringRun;
        }

        /// <summary>
        /// Values are stored as given, without checks. accessMode comes last here but is the second
        /// property.
        /// </summary>
        public SchedulerSettingsData(int bufferTime, bool resetRobotWhenGoingIdle, bool automaticResetOnAbort, bool automaticResetOnError, ErrorReaction errorReactionMode, string scriptSyntaxVersion, long maximumScriptSize, bool enableDebugInExecutionLog, bool disableTerminalStopDuringRun, SchedulerAccessMode accessMode)
        {
            BufferTime = bufferTime;
            ResetRobotWhenGoingIdle = resetRobotWhenGoingIdle;
            AutomaticResetOnAbort = automaticResetOnAbort;
            AutomaticResetOnError = automaticResetOnError;
            ErrorReactionMode = errorReactionMode;
            ScriptSyntaxVersion = scriptSyntaxVersion;
            MaximumScriptSize = maximumScriptSize;
            EnableDebugInExecutionLog = enableDebugInExecutionLog;
            DisableTerminalStopDuringRun = disableTerminalStopDuringRun;
            AccessMode = accessMode;
        }

        /// <summary>
        /// Leaves every value at its default; ReadXml fills them.
        /// </summary>
        internal SchedulerSettingsData()
        {
        }

        #region IXmlSerializable Members

        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            // The base schema is added only when no schema for that namespace is already in the
            // set, so it is not added twice.
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            if(schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            // The returned qualified name must name a type in the schemas just added, because the
            // serializer looks this type up in the set.
            return new XmlQualifiedName("SchedulerSettingsType", @"http://telbezo.ch/pal3/api/v1/");
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Every attribute up to maximumScriptSize is required; enableDebugInExecutionLog and
        /// disableTerminalStopDuringRun are optional and keep their previous values when absent.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // The null check comes first because every later step moves the reader.
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            // Attributes are found by name, so their order in the element does not matter. Each
            // MoveToAttribute puts the reader on that attribute, so the following ReadContentAs
            // call reads its value.
            if (!reader.MoveToAttribute("bufferTime"))
            {
                throw new XmlException("missing attribute 'bufferTime'");
            }
            // A value that is not an integer, for example "12.5", makes this call throw rather
            // than leave a default.
            BufferTime = reader.ReadContentAsInt();
            if (!reader.MoveToAttribute("accessMode"))
            {
                throw new XmlException("missing attribute 'accessMode'");
            }
            // Unlike the web service constructor, an unknown accessMode name throws
            // ArgumentException here.
            AccessMode = (SchedulerAccessMode)Enum.Parse(typeof(SchedulerAccessMode), reader.ReadContentAsString());
            if (!reader.MoveToAttribute("resetRobotWhenGoingIdle"))
            {
                throw new XmlException("missing attribute 'resetRobotWhenGoingIdle'");
            }
            // Booleans use the XML Schema forms, so "true", "false", "1" and "0" are all accepted.
            ResetRobotWhenGoingIdle = reader.ReadContentAsBoolean();
            if (!reader.MoveToAttribute("automaticResetOnAbort"))
            {
                throw new XmlException("missing attribute 'automaticResetOnAbort'");
            }
            AutomaticResetOnAbort = reader.ReadContentAsBoolean();
            if (!reader.MoveToAttribute("automaticResetOnError"))
            {
                throw new XmlException("missing attribute 'automaticResetOnError'");
            }
            AutomaticResetOnError = reader.ReadContentAsBoolean();
            if (!reader.MoveToAttribute("errorReactionMode"))
            {
                throw new XmlException("missing attribute 'errorReactionMode'");
            }
            // Same parsing as accessMode above. A case mismatch such as "stop" for a member named
            // Stop throws, while a numeric string is accepted.
            ErrorReactionMode = (ErrorReaction)Enum.Parse(typeof(ErrorReaction), reader.ReadContentAsString());
            if (!reader.MoveToAttribute("scriptSyntaxVersion"))
            {
                throw new XmlException("missing attribute 'scriptSyntaxVersion'");
            }
            // An empty attribute gives an empty string, not null.
            ScriptSyntaxVersion = reader.ReadContentAsString();
            if (!reader.MoveToAttribute("maximumScriptSize"))
            {
                throw new XmlException("missing attribute 'maximumScriptSize'");
            }
            // For an instance from the internal constructor, a missing optional flag below stays
            // false.
            MaximumScriptSize = reader.ReadContentAsLong();
            if (reader.MoveToAttribute("enableDebugInExecutionLog"))
            {
                EnableDebugInExecutionLog = reader.ReadContentAsBoolean();
            }
            if (reader.MoveToAttribute("disableTerminalStopDuringRun"))
            {
                DisableTerminalStopDuringRun = reader.ReadContentAsBoolean();
            }

            // Moves off the attributes to the next node so the caller's reader makes progress.
            reader.Read();
        }

        /// <summary>
        /// Writes all ten attributes, including the two that ReadXml treats as optional.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            // Only attributes are written, so the caller must already have started the enclosing
            // element and written no content into it yet. writer must not be null.
            writer.WriteStartAttribute("bufferTime");
            writer.WriteValue(BufferTime);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("accessMode");
            // ToString gives the member name, which ReadXml's Enum.Parse turns back into the same
            // value. A value with no name is written as its number, which Enum.Parse also accepts.
            writer.WriteValue(AccessMode.ToString());
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("resetRobotWhenGoingIdle");
            // Booleans are written as "true" or "false", which ReadContentAsBoolean reads back.
            writer.WriteValue(ResetRobotWhenGoingIdle);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("automaticResetOnAbort");
            writer.WriteValue(AutomaticResetOnAbort);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("automaticResetOnError");
            writer.WriteValue(AutomaticResetOnError);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("errorReactionMode");
            writer.WriteValue(ErrorReactionMode.ToString());
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("scriptSyntaxVersion");
            // The version string is written as stored. It is not compared with any supported
            // version here.
            writer.WriteValue(ScriptSyntaxVersion);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("maximumScriptSize");
            writer.WriteValue(MaximumScriptSize);
            writer.WriteEndAttribute();
            // Both optional flags are always written, so output from this method always meets
            // ReadXml's required set and adds these two.
            writer.WriteStartAttribute("enableDebugInExecutionLog");
            writer.WriteValue(EnableDebugInExecutionLog);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("disableTerminalStopDuringRun");
            writer.WriteValue(DisableTerminalStopDuringRun);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Lists only six of the settings.
        /// </summary>
        public override String ToString()
        {
            // AppendLine ends every entry, including the last, with Environment.NewLine, so
            // callers may get a trailing line break.
            StringBuilder sb = new StringBuilder();

            sb.Append("AccessMode: ");
            sb.AppendLine(AccessMode.ToString());
            // The unit in this label comes only from the text; BufferTime itself is not converted.
            sb.Append("BufferTime (in Seconds): ");
            sb.AppendLine(BufferTime.ToString());
            sb.Append("ErrorReactionMode: ");
            sb.AppendLine(ErrorReactionMode.ToString());
            sb.Append("AutomaticResetOnAbort: ");
            sb.AppendLine(AutomaticResetOnAbort.ToString());
            sb.Append("AutomaticResetOnError: ");
            sb.AppendLine(AutomaticResetOnError.ToString());
            sb.Append("ResetRobotWhenGoingIdle: ");
            sb.AppendLine(ResetRobotWhenGoingIdle.ToString());

            return sb.ToString();
        }

        #endregion
    }
}
