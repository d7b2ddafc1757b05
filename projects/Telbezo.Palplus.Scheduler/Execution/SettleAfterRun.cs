namespace Telbezo.Palplus.Scheduler.Execution
{
    using SampleLibrary;
    using SampleLibrary.TimingInformation;

    /// <summary>
    /// This class expands the overlapping waits of a sample's job.
    /// </summary>
    internal class SettleAfterRun : SamplePostProcessor
    {
        /// <summary>
        /// Implement the template method for the processing of a sample.
        /// </summary>
        /// <param name="sample">The sample to be processed.</param>
        /// <returns>[true], when processing was successful, otherwise [false].</returns>
        protected override bool DoProcess(ISample sample)
        {
            Job job = sample.Context.Environment.Job;

            // Waits are expanded only when the script declares overlapping waits. Otherwise the
            // job is left as scheduled.
            if (sample.Script.HasOverlappingWaits)
            {
                job.ExpandOverlappingWaits();
            }

            return true;
        }
    }
}
