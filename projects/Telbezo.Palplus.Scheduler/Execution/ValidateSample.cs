namespace Telbezo.Palplus.Scheduler.Execution
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.SampleLibrary;

    /// <summary>
    /// SampleProcessor for validating a sample
    /// </summary>
    internal class ValidateSample : SampleProcessor
    {
        /// <summary>
        /// Checks the preconditions.
        /// </summary>
        /// <param name="sample">The sample.</param>
        protected override void CheckPreconditions(ISample sample)
        {
            // Validation requires the parse step to have run and produced a parsed script.
            if (sample.Script.ParsedScript == null)
            {
                throw new InvalidOperationException("Sample.Script.ParsedScript not set.");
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
            var watch = Stopwatch.StartNew();

            var result = sample.Script.Validate(sample.Context);

            watch.Stop();

            // Timing is logged only when validation succeeds; failures are reported through the
            // script's own validation, not here.
            if (result)
            {
                sample.Context.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Sample validated successfully in {0}ms", watch.ElapsedMilliseconds));
                PerformanceLogger.LogTimeSpan("Sample.Validate", "Sample.Id=" + sample.SampleId, watch.Elapsed);
            }

            return result;  
        }
    }
}
