/*
 * Collects the simulated execution log of one sample. The offline service creates one per sample
 * in a run and appends timestamped lines as the simulated steps pass. It then records the final
 * state and the abort flag, and hands the object out through GetExecutionLogAsDto. The text
 * accumulates in a StringBuilder and is rendered whole on each read of ExecutionLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Remote
{
    internal class OfflineExecutionLogData : IExecutionLogData, IDisposable
    {
        public string SampleId { get; set; }

        public SampleState FinalState { get; set; }

        internal void AppendLog(string log)
        {
            // Passing null as the array, not as one element, makes args null below, so the text is
            // written literally and braces in it are not read as format items.
            AppendLog(log, null);
        }

        /// <summary>
        /// Each entry is one line: the local time, two spaces, then the text. For example,
        /// AppendLog("Sample:{0}", s) yields "&lt;time&gt;  Sample:&lt;s&gt;" followed by a line
        /// break.
        /// </summary>
        internal void AppendLog(string format, params object[] args)
        {
            _exeLog.Append(DateTime.Now.ToLocalTime());
            _exeLog.Append("  ");
            if (args == null)
            {
                _exeLog.Append(format);
            }
            else
            { 
                _exeLog.AppendFormat(format, args);
            }
            _exeLog.AppendLine();
        }

        public string ExecutionLog { get { return _exeLog.ToString(); } }

        private StringBuilder _exeLog = new StringBuilder();

        public bool HasReturnValue
        {
            get { return ReturnValue != null; }
        }

        public object ReturnValue { get; set; }

        /// <summary>
        /// Always false, because Errors yields no element.
        /// </summary>
        public bool HasErrors
        {
            get { return this.Errors.Any(); }
        }

        public IEnumerable<ILocalizableError> Errors
        { get { yield break; } }

        public IEnumerable<string> GetTimeNames()
        {
            throw new NotImplementedException();
        }

        public TimeSpan GetTime(string name)
        {
            throw new NotImplementedException();
        }

        public bool FakeInjectionPerformed { get; set; }

        public bool HasIncubationTemperature { get; set; }

        public int IncubationTemperatureMinimum { get; set; }

        public int IncubationTemperatureMaximum { get; set; }

        public int IncubationTemperatureAverage { get; set; }

        public bool SkippedSample { get;  private set; }

        public bool SequenceAborted { get; internal set; }

        public void Dispose()
        {
            return;
        }
    }
}
