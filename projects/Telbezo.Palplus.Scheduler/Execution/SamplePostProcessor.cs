/*
 * Base for pipeline stages that ignore abort requests, so they run even after an abort.
 */
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    abstract class SamplePostProcessor : SampleProcessor
    {
        protected override bool CheckAbortRequested(ISample sample)
        {
            return false;
        }
    }
}
