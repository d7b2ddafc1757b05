/*
 * Disposable execution log. It writes entries by level and can switch them off and on. It records
 * a summary, the return value, the final state, a fake injection, skipped and aborted flags, and
 * named times. It also controls indentation, returns the log written since the last delta, and
 * closes to a FileInfo, with IsClosed reporting whether that has happened.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public interface ILogger : IDisposable
    {
        void DisableLogEntries();

        void EnableLogEntries();

        void Summary(string summaryLine);

        void Debug(string logline);

        void Info(string logline);

        void Status(string statusLine);

        void Warn(string logline);

        void Error(string logline);
        
        void Error(string logline, Exception exceptionToLog);
        
        void Error(int code, string localizationKey, IEnumerable<object> localizationArguments);

        void ReturnValue(object returnValue);

        void ReportFakeInjection();

        void FinalState(SampleState finalState);

        void ReportSampleSkipped(bool sampleSkipped);

        void ReportSequenceAborted(bool sampleSkipped);

        void Time(string name, TimeSpan time);

        string GetDeltaLog();

        void IncreaseIndentationLevel();

        void DecreaseIndentationLevel();

        void ResetIndentationLevel();

        FileInfo CloseLog();

        bool IsClosed();
    }
}
