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
    /// An execution log kept in memory and stored as an XML file in the execution log directory
    /// when it is closed. At most the given number of lines are kept in memory; older lines are
    /// moved to a temporary part that is stored with the rest. The directory keeps the newest
    /// logs only (the given number of files).
    /// </summary>
    public class SampleExecutionMemoryLogger : SampleExecutionLoggerBase
    {
        private readonly int maximumLinesInMemory;
        private readonly string storageDirectory;
        private readonly int storeCount;
        private readonly List<string> movedLines = new List<string>();

        /// <param name="maximumLinesInMemory">Lines kept in memory; older ones are moved aside.</param>
        /// <param name="clientId">Client that runs the sample.</param>
        /// <param name="sampleId">The sample.</param>
        /// <param name="methodName">The sample's method.</param>
        /// <param name="storageDirectory">Directory of the stored logs; null or empty: not stored.</param>
        /// <param name="storeCount">Number of logs kept in the directory.</param>
        /// <param name="exceptionDetails">Whether exception details (stack traces) are logged.</param>
        /// <param name="debugMode">Whether debug lines are logged.</param>
        public SampleExecutionMemoryLogger(int maximumLinesInMemory, string clientId, string sampleId, string methodName, string storageDirectory, int storeCount, bool exceptionDetails, bool debugMode)
            : base(clientId, sampleId, methodName, debugMode || exceptionDetails)
        {
            this.maximumLinesInMemory = Math.Max(1, maximumLinesInMemory);
            this.storageDirectory = storageDirectory;
            this.storeCount = storeCount;
        }

        protected override void OnLineAdded(int lineCount)
        {
            if (lineCount > maximumLinesInMemory)
            {
                var oldest = TakeOldestLines(lineCount - maximumLinesInMemory);
                lock (movedLines)
                {
                    movedLines.AddRange(oldest);
                }
            }
        }

        protected override FileInfo Store()
        {
            if (string.IsNullOrEmpty(storageDirectory))
            {
                return null;
            }

            Directory.CreateDirectory(storageDirectory);
            var fileName = string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2:yyyyMMdd_HHmmss_fff}.xml", ToFileName(ClientId), ToFileName(SampleId), StartTime);
            var file = new FileInfo(Path.Combine(storageDirectory, fileName));
            using (var writer = XmlWriter.Create(file.FullName, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
            {
                lock (movedLines)
                {
                    WriteXml(writer, movedLines);
                }
            }

            RemoveOldLogs();
            file.Refresh();
            return file;
        }

        private void RemoveOldLogs()
        {
            if (storeCount <= 0)
            {
                return;
            }

            var oldLogs = new DirectoryInfo(storageDirectory).GetFiles("*.xml")
                .OrderByDescending(file => file.LastWriteTimeUtc)
                .Skip(storeCount);
            foreach (var oldLog in oldLogs)
            {
                oldLog.Delete();
            }
        }

        private static string ToFileName(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "none";
            }
            return Path.GetInvalidFileNameChars().Aggregate(text, (current, c) => current.Replace(c, '_'));
        }
    }
}
