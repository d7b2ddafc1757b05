/*
 * Records the log of one sample run in memory and hands it to a subclass for storage. Every line
 * goes through AddLine, which stamps the time, pads the level, indents it by the current depth and
 * drops it once the log is closed. The lines list is shared by three readers. GetDeltaLog returns
 * the part not yet read, TakeOldestLines lets a subclass trim the front while keeping that cursor
 * correct, and WriteXml serialises everything. CloseLog marks the log closed exactly once and then
 * calls Store, which normally uses WriteXml. Dispose also closes the log but discards the data
 * without calling Store.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// The execution log of one sample: time-stamped lines (indented by the nesting of the script),
    /// the errors, the measured times, the return value and the final state. While log entries are
    /// disabled (e.g. during a timing calculation) only errors are recorded. Debug lines are
    /// recorded only with <see cref="DebugEnabled"/>.
    /// </summary>
    public abstract class SampleExecutionLoggerBase : ILogger
    {
        /// <summary>
        /// Lock object for the lines, errors and times lists, the delta cursor, the return value
        /// and the closed flag.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly List<string> lines = new List<string>();
        /// <summary>
        /// Each entry holds the error code, the localization key and a snapshot of its arguments,
        /// kept so that WriteXml can emit them as structured elements.
        /// </summary>
        private readonly List<Tuple<int, string, object[]>> errors = new List<Tuple<int, string, object[]>>();
        private readonly List<KeyValuePair<string, TimeSpan>> times = new List<KeyValuePair<string, TimeSpan>>();
        /// <summary>
        /// Index into lines of the first line that GetDeltaLog has not yet returned.
        /// </summary>
        private int deltaStart;
        private int indentation;
        private bool entriesDisabled;
        private bool closed;
        private object returnValue;
        private bool hasReturnValue;
        private SampleState finalState;
        private bool fakeInjection;
        private bool sampleSkipped;
        private bool sequenceAborted;

        protected SampleExecutionLoggerBase(string clientId, string sampleId, string methodName, bool debugEnabled)
        {
            this.ClientId = clientId;
            this.SampleId = sampleId;
            this.MethodName = methodName;
            this.DebugEnabled = debugEnabled;
            // Local time; written as the start attribute, while the end attribute is the time
            // WriteXml runs.
            this.StartTime = DateTime.Now;
        }

        public string ClientId { get; private set; }

        public string SampleId { get; private set; }

        public string MethodName { get; private set; }

        /// <summary>
        /// True when debug lines (and exception details) are recorded.
        /// </summary>
        public bool DebugEnabled { get; private set; }

        protected DateTime StartTime { get; private set; }

        public void DisableLogEntries()
        {
            entriesDisabled = true;
        }

        public void EnableLogEntries()
        {
            entriesDisabled = false;
        }

        public void Summary(string summaryLine)
        {
            AddLine("SUMMARY", summaryLine);
        }

        public void Debug(string logline)
        {
            if (DebugEnabled)
            {
                AddLine("DEBUG", logline);
            }
        }

        public void Info(string logline)
        {
            AddLine("INFO", logline);
        }

        public void Status(string statusLine)
        {
            AddLine("STATUS", statusLine);
        }

        public void Warn(string logline)
        {
            AddLine("WARN", logline);
        }

        public void Error(string logline)
        {
            AddLine("ERROR", logline, true);
        }

        public void Error(string logline, Exception exceptionToLog)
        {
            // The full exception text, including the stack trace, appears only with DebugEnabled.
            // Otherwise only the message is appended, as in "Load failed: <message>". A null
            // exception leaves the line unchanged.
            var text = exceptionToLog == null
                ? logline
                : logline + ": " + (DebugEnabled ? exceptionToLog.ToString() : exceptionToLog.Message);
            AddLine("ERROR", text, true);
        }

        public void Error(int code, string localizationKey, IEnumerable<object> localizationArguments)
        {
            // Copies the arguments once, so that the stored tuple and the line show the same
            // values even if the source sequence changes.
            var arguments = localizationArguments == null ? new object[0] : localizationArguments.ToArray();
            lock (syncRoot)
            {
                errors.Add(Tuple.Create(code, localizationKey, arguments));
            }
            // Code 5 with key "K" and arguments 1 and "a" gives the line "Error 5: K(1, a)". The
            // lock is released before this call because AddLine takes it again.
            AddLine("ERROR", string.Format(CultureInfo.InvariantCulture, "Error {0}: {1}({2})", code, localizationKey, string.Join(", ", arguments)), true);
        }

        public void ReturnValue(object value)
        {
            lock (syncRoot)
            {
                returnValue = value;
                // A null value clears the flag, so no ReturnValue element is written. A later call
                // replaces an earlier one.
                hasReturnValue = value != null;
            }
        }

        public void ReportFakeInjection()
        {
            // The flag is set even while entries are disabled, when the INFO line below is
            // dropped.
            fakeInjection = true;
            AddLine("INFO", "Fake injection performed.");
        }

        public void FinalState(SampleState state)
        {
            finalState = state;
        }

        public void ReportSampleSkipped(bool skipped)
        {
            sampleSkipped = skipped;
        }

        public void ReportSequenceAborted(bool aborted)
        {
            sequenceAborted = aborted;
        }

        public void Time(string name, TimeSpan time)
        {
            lock (syncRoot)
            {
                times.Add(new KeyValuePair<string, TimeSpan>(name, time));
            }
        }

        /// <summary>
        /// Returns the lines recorded since the last call.
        /// </summary>
        public string GetDeltaLog()
        {
            lock (syncRoot)
            {
                // With five lines recorded, the first call returns all five and moves the cursor
                // to five. After two more lines, the next call returns only those two. With
                // nothing new it returns an empty string.
                var delta = string.Join(Environment.NewLine, lines.Skip(deltaStart));
                deltaStart = lines.Count;
                return delta;
            }
        }

        public void IncreaseIndentationLevel()
        {
            indentation++;
        }

        public void DecreaseIndentationLevel()
        {
            // Stops at zero, because a negative level would make AddLine build a string of
            // negative length, which throws.
            indentation = Math.Max(0, indentation - 1);
        }

        public void ResetIndentationLevel()
        {
            indentation = 0;
        }

        /// <summary>
        /// Closes the log and returns the file it was stored in (null when it is not stored).
        /// </summary>
        public FileInfo CloseLog()
        {
            // Closed is checked and set under the lock, so only the first caller goes on to Store;
            // later calls return null.
            lock (syncRoot)
            {
                if (closed)
                {
                    return null;
                }
                closed = true;
            }

            // Store runs after the lock is released, and lines arriving now are already dropped by
            // AddLine.
            return Store();
        }

        public bool IsClosed()
        {
            return closed;
        }

        public void Dispose()
        {
            lock (syncRoot)
            {
                // Marks the log closed without storing it, so a later CloseLog returns null and
                // the recorded data is lost.
                closed = true;
                lines.Clear();
                errors.Clear();
                times.Clear();
            }
        }

        /// <summary>
        /// Stores the closed log; returns the file or null.
        /// </summary>
        protected abstract FileInfo Store();

        /// <summary>
        /// Called for each recorded line, with the number of lines recorded so far.
        /// </summary>
        protected virtual void OnLineAdded(int lineCount)
        {
        }

        /// <summary>
        /// Removes and returns the oldest recorded lines (those not yet taken by GetDeltaLog stay
        /// available to it).
        /// </summary>
        protected IList<string> TakeOldestLines(int count)
        {
            lock (syncRoot)
            {
                // Asking for more lines than exist takes them all.
                count = Math.Min(count, lines.Count);
                var taken = lines.Take(count).ToList();
                lines.RemoveRange(0, count);
                // The cursor moves back by the number removed, so unread lines stay unread. With
                // 10 lines and the cursor at 7, taking 4 leaves the cursor at 3 over the same
                // three lines. With the cursor at 2, it drops to 0, and the two unread lines among
                // those taken never reach GetDeltaLog.
                deltaStart = Math.Max(0, deltaStart - count);
                return taken;
            }
        }

        /// <summary>
        /// Writes the whole log as an XML document: the recorded lines, errors, times, return value
        /// and final state of the sample.
        /// </summary>
        protected void WriteXml(XmlWriter writer, IEnumerable<string> earlierLines)
        {
            // Holding the lock keeps all lists and flags consistent for the whole document.
            lock (syncRoot)
            {
                writer.WriteStartElement("ExecutionLog");
                writer.WriteAttributeString("sampleId", SampleId ?? string.Empty);
                writer.WriteAttributeString("clientId", ClientId ?? string.Empty);
                writer.WriteAttributeString("methodName", MethodName ?? string.Empty);
                writer.WriteAttributeString("start", XmlConvert.ToString(StartTime, XmlDateTimeSerializationMode.Local));
                writer.WriteAttributeString("end", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local));
                writer.WriteAttributeString("finalState", finalState.ToString());
                writer.WriteAttributeString("fakeInjectionPerformed", XmlConvert.ToString(fakeInjection));
                writer.WriteAttributeString("skippedSample", XmlConvert.ToString(sampleSkipped));
                writer.WriteAttributeString("sequenceAborted", XmlConvert.ToString(sequenceAborted));

                var log = new StringBuilder();
                // Lines the caller took earlier with TakeOldestLines go first, so the Log element
                // reads in recording order; each line ends with a newline.
                foreach (var line in earlierLines.Concat(lines))
                {
                    log.AppendLine(line);
                }
                writer.WriteElementString("Log", log.ToString());

                foreach (var error in errors)
                {
                    writer.WriteStartElement("Error");
                    writer.WriteAttributeString("code", XmlConvert.ToString(error.Item1));
                    writer.WriteAttributeString("key", error.Item2 ?? string.Empty);
                    foreach (var argument in error.Item3)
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

                if (hasReturnValue)
                {
                    writer.WriteElementString("ReturnValue", Convert.ToString(returnValue, CultureInfo.InvariantCulture));
                }

                writer.WriteEndElement();
            }
        }

        private void AddLine(string level, string text, bool evenIfDisabled = false)
        {
            // Errors pass the evenIfDisabled flag, so they are recorded even while other entries
            // are disabled.
            if (entriesDisabled && !evenIfDisabled)
            {
                return;
            }

            // The level is left-aligned in seven characters, and the text is indented by two
            // spaces per level. At level 2 an INFO line gets "INFO" plus three spaces of padding,
            // then four more spaces before the text.
            var line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} {1,-7} {2}{3}", DateTime.Now, level, new string(' ', indentation * 2), text);
            int count;
            lock (syncRoot)
            {
                if (closed)
                {
                    return;
                }
                lines.Add(line);
                count = lines.Count;
            }
            // Called after the lock is released, with the count as it was just after this line was
            // added.
            OnLineAdded(count);
        }
    }
}
