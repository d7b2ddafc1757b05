namespace Telbezo.Palplus.Scheduler.Execution
{
    using System;
    using System.Globalization;
    using Telbezo.Palplus.SampleLibrary;

    /// <summary>
    /// Sample processor to check if the sample is in a valid state and it's id is unique in the current batch.
    /// </summary>
    internal class CheckSample : SampleProcessor
    {
        private readonly BatchProcessor batchProcessor;

        public CheckSample(BatchProcessor batchProcessor)
        {
            this.batchProcessor = batchProcessor;
        }

        /// <summary>
        /// Checks the preconditions.
        /// </summary>
        /// <param name="sample">The sample.</param>
        protected override void CheckPreconditions(ISample sample)
        {
            if (sample.Context == null)
            {
                throw new InvalidOperationException("Sample.Context not set.");
            }
        }

        /// <summary>
        /// Processes the specified sample.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <returns>
        /// true, if processing was successful, otherwise false
        /// </returns>
        protected override bool DoProcess(ISample sample)
        {
            // Only freshly received samples may proceed; any other state refuses the sample with
            // the state in the reason.
            if (sample.State != SampleState.Received)
            {
                sample.Refuse(string.Format(CultureInfo.InvariantCulture, "Invalid sample state: {0}", sample.State));
                return false;
            }

            // Uniqueness here is checked against the batch through the batch processor, separate
            // from the queued-sequence check in PrepareSample.
            if (!this.batchProcessor.CheckSampleId(sample))
            {
                var errorLogger = sample.Context.ErrorLogger;
                errorLogger.AddDuplicateSampleIdError(sample.Context.ClientId, sample.SampleId);
                sample.Refuse(errorLogger.LastErrorReason);

                return false;
            }

            return true;
        }
    }
}
