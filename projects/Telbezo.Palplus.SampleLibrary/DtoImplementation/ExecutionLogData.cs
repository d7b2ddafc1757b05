/*
 * Holds the outcome of one sample run and moves it to and from an ExecutionLog XML element.
 * ReadFromXmlDocument loads the whole document and fills a new instance from the root's attributes
 * and child elements. WriteAsXmlDocument writes the same names back, so a written log reads back
 * with the same state, flags, log text, errors and times. Error arguments and the return value
 * come back as strings after a round trip, because both are written as invariant text. Instances
 * made by CreateSimulationLog carry no errors or times, and Dispose only empties the two lists.
 */
namespace Telbezo.Palplus.SampleLibrary.DtoImplementation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using Telbezo.Palplus.Base;

    /// <summary>
    /// The execution log of a finished sample, as the XML document a <see cref="SampleExecutionLoggerBase"/>
    /// stores (element ExecutionLog: final state, log text, errors, times and return value). The log holds
    /// no incubation temperature.
    /// </summary>
    public class ExecutionLogData : IExecutionLogData
    {
        /// <summary>
        /// Filled only by ReadFromXmlDocument, in the order the Error elements appear in the
        /// document.
        /// </summary>
        private readonly List<ILocalizableError> errors = new List<ILocalizableError>();
        /// <summary>
        /// A list of pairs rather than a dictionary, so duplicate names from the document are all
        /// kept and GetTime returns the first of them.
        /// </summary>
        private readonly List<KeyValuePair<string, TimeSpan>> times = new List<KeyValuePair<string, TimeSpan>>();

        public SampleState FinalState { get; private set; }

        public string ExecutionLog { get; private set; }

        public bool HasReturnValue
        {
            // A null return value counts as none; an empty ReturnValue element reads as an empty
            // string, which still counts as a value.
            get { return ReturnValue != null; }
        }

        /// <summary>
        /// The return value as its text (the log stores it as text).
        /// </summary>
        public object ReturnValue { get; private set; }

        public bool HasErrors
        {
            get { return errors.Count > 0; }
        }

        public IEnumerable<ILocalizableError> Errors
        {
            get { return errors; }
        }

        public IEnumerable<string> GetTimeNames()
        {
            // Copied into a new list, so a list already handed out keeps its names even after
            // Dispose clears times.
            return times.Select(time => time.Key).ToList();
        }

        public TimeSpan GetTime(string name)
        {
            // Linear search with ordinal string equality. With duplicate names the first entry in
            // document order wins, and a null name matches a Time element that had no name
            // attribute.
            foreach (var time in times.Where(time => time.Key == name))
            {
                return time.Value;
            }
            // Reached only when nothing matched, which is always the case on a log without times.
            throw new KeyNotFoundException(string.Format(CultureInfo.InvariantCulture, "The execution log has no time '{0}'.", name));
        }

        public bool FakeInjectionPerformed { get; private set; }

        public bool HasIncubationTemperature
        {
            // Constant, because the document format has no temperature; the minimum, maximum and
            // average below are therefore always 0.
            get { return false; }
        }

        public int IncubationTemperatureMinimum
        {
            get { return 0; }
        }

        public int IncubationTemperatureMaximum
        {
            get { return 0; }
        }

        public int IncubationTemperatureAverage
        {
            get { return 0; }
        }

        public bool SkippedSample { get; private set; }

        public bool SequenceAborted { get; private set; }

        /// <summary>
        /// Reads an execution log document (as stored by the sample execution logger).
        /// </summary>
        public static IExecutionLogData ReadFromXmlDocument(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The attributes and elements below are looked up by name, so their order in the
            // document does not matter.
            var element = XDocument.Load(reader).Root;
            // A missing finalState falls back to NotAssigned and a missing flag to false. A
            // finalState that is not a SampleState name makes Enum.Parse throw, and a flag that is
            // not an XML boolean makes the bool? cast throw.
            var data = new ExecutionLogData
                {
                    FinalState = (SampleState)Enum.Parse(typeof(SampleState), (string)element.Attribute("finalState") ?? SampleState.NotAssigned.ToString()),
                    FakeInjectionPerformed = (bool?)element.Attribute("fakeInjectionPerformed") ?? false,
                    SkippedSample = (bool?)element.Attribute("skippedSample") ?? false,
                    SequenceAborted = (bool?)element.Attribute("sequenceAborted") ?? false,
                    ExecutionLog = (string)element.Element("Log") ?? string.Empty,
                    ReturnValue = (string)element.Element("ReturnValue"),
                };
            foreach (var error in element.Elements("Error"))
            {
                // A missing code becomes 0 and a missing key becomes empty, the latter through
                // LocalizableError's constructor. Arguments keep their element text in order, so
                // an argument written as the number 3 reads back as the string "3".
                data.errors.Add(new LocalizableError((int?)error.Attribute("code") ?? 0, (string)error.Attribute("key"),
                    error.Elements("Argument").Select(argument => (object)argument.Value).ToArray()));
            }
            foreach (var time in element.Elements("Time"))
            {
                // The value is an xsd:duration as XmlConvert writes it, for example PT1M30S for 90
                // seconds.
                data.times.Add(new KeyValuePair<string, TimeSpan>((string)time.Attribute("name"), XmlConvert.ToTimeSpan((string)time.Attribute("value"))));
            }
            return data;
        }

        /// <summary>
        /// Creates the log of a simulated sample run (no errors, no times).
        /// </summary>
        public static ExecutionLogData CreateSimulationLog(SampleState finalState, string executionLog, object returnValue, bool fakeInjectionPerformed)
        {
            // SkippedSample and SequenceAborted stay false. A null log text becomes empty, the
            // same value ReadFromXmlDocument yields for a missing Log element.
            return new ExecutionLogData
                {
                    FinalState = finalState,
                    ExecutionLog = executionLog ?? string.Empty,
                    ReturnValue = returnValue,
                    FakeInjectionPerformed = fakeInjectionPerformed,
                };
        }

        /// <summary>
        /// Writes the log as a document that <see cref="ReadFromXmlDocument"/> reads.
        /// </summary>
        public void WriteAsXmlDocument(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // Writes a complete document including the XML declaration, so the writer must still
            // be at its start. The elements follow in the order Log, Error, Time, ReturnValue,
            // which the reader does not rely on.
            writer.WriteStartDocument();
            writer.WriteStartElement("ExecutionLog");
            writer.WriteAttributeString("finalState", FinalState.ToString());
            writer.WriteAttributeString("fakeInjectionPerformed", XmlConvert.ToString(FakeInjectionPerformed));
            writer.WriteAttributeString("skippedSample", XmlConvert.ToString(SkippedSample));
            writer.WriteAttributeString("sequenceAborted", XmlConvert.ToString(SequenceAborted));
            // Always written, even when empty, so the log text read back is never null.
            writer.WriteElementString("Log", ExecutionLog ?? string.Empty);
            foreach (var error in errors)
            {
                writer.WriteStartElement("Error");
                // Code and arguments use invariant formatting, so the written text does not depend
                // on the current culture.
                writer.WriteAttributeString("code", XmlConvert.ToString(error.Code));
                writer.WriteAttributeString("key", error.LocalizationKey ?? string.Empty);
                foreach (var argument in error.LocalizationArguments)
                {
                    writer.WriteElementString("Argument", Convert.ToString(argument, CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
            }
            foreach (var time in times)
            {
                writer.WriteStartElement("Time");
                writer.WriteAttributeString("name", time.Key);
                writer.WriteAttributeString("value", XmlConvert.ToString(time.Value));
                writer.WriteEndElement();
            }
            // Left out for a null value, so the reader's null cast restores HasReturnValue as
            // false.
            if (HasReturnValue)
            {
                writer.WriteElementString("ReturnValue", Convert.ToString(ReturnValue, CultureInfo.InvariantCulture));
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        public void Dispose()
        {
            // Only the lists are cleared and the other properties keep their values, so afterwards
            // HasErrors is false and GetTime throws for every name.
            errors.Clear();
            times.Clear();
        }

        /// <summary>
        /// An error of the log: its code, its localization key and arguments.
        /// </summary>
        private sealed class LocalizableError : ILocalizableError
        {
            /// <summary>
            /// Held as the array given; ReadFromXmlDocument passes a fresh array for each error.
            /// </summary>
            private readonly object[] arguments;

            internal LocalizableError(int code, string localizationKey, object[] arguments)
            {
                Code = code;
                LocalizationKey = localizationKey ?? string.Empty;
                this.arguments = arguments;
            }

            public int Code { get; private set; }

            public string LocalizationKey { get; private set; }

            public IEnumerable<object> LocalizationArguments
            {
                get { return arguments; }
            }

            /// <summary>
            /// The text of the key formatted with the arguments; a key without text is the plain text.
            /// </summary>
            public string Message
            {
                // Falls back to the key itself when FormatMessage returns null; an empty key skips
                // formatting and yields an empty message.
                get { return IsLocalizable() ? ModelTranslations.FormatMessage(LocalizationKey, arguments) ?? LocalizationKey : LocalizationKey; }
            }

            public bool IsLocalizable()
            {
                return !string.IsNullOrEmpty(LocalizationKey);
            }

            public void ReplaceLocalizationKey(string newLocalizationKey)
            {
                // Null becomes empty, which makes IsLocalizable false.
                LocalizationKey = newLocalizationKey ?? string.Empty;
            }
        }
    }
}
