namespace Telbezo.Palplus.Scheduler.Execution
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.SampleLibrary;

    /// <summary>
    /// SampleProcessor for parsing a sample
    /// </summary>
    internal class ParseSample : SampleProcessor
    {
        /// <summary>
        /// Checks the preconditions.
        /// </summary>
        /// <param name="sample">The sample.</param>
        protected override void CheckPreconditions(ISample sample)
        {
            // Parsing needs the runnable script text that the resolve step stores in
            // PlainTextScript.
            if (string.IsNullOrEmpty(sample.Script.PlainTextScript))
            {
                throw new InvalidOperationException("Sample.Script.PlainTextScript not set.");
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

            // On failure the stopwatch is not stopped and no timing is logged; only successful
            // parses are recorded.
            if (!sample.Script.Parse(sample.Context))
            {
                return false;
            }

            watch.Stop();
            sample.Context.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Sample parsed successfully in {0}ms", watch.ElapsedMilliseconds));
            PerformanceLogger.LogTimeSpan("Sample.Parse", "Sample.Id=" + sample.SampleId, watch.Elapsed);
            return true;
        }
    }
}
