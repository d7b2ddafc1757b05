/*
 * Runs work with Execute or with BeginExecute, which takes an AsyncCallback; Abort cancels, and
 * the execution log file can be set.
 */
using System;
using System.IO;

namespace Telbezo.Palplus.SampleLibrary
{
    public interface IExecutable
    {
        void Execute();

        void BeginExecute(AsyncCallback onActionBlockFinishedCallback);

        void Abort();

        FileInfo ExecutionLog { get; set; }
    }
}
