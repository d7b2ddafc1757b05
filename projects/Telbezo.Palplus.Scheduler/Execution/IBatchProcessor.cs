/*
 * Internal contract for handing a Batch to a processor and for aborting all of its processing.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;


namespace Telbezo.Palplus.Scheduler.Execution
{
    internal interface IBatchProcessor
    {
        void ProcessBatch(Batch batch);

        void AbortAll();
    }
}
