namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// Origin of timing data.
    /// </summary>
    public enum TimingInfoSource
    {
        Unknown = 0,
        Estimate = 1,
        TimingRun = 2,
        /// <summary>
        /// Measured from the logs of earlier runs.
        /// </summary>
        LogAnalyzer = 3,
        /// <summary>
        /// An estimate corrected by the durations of a real run.
        /// </summary>
        ImproveByRun = 4,
        /// <summary>
        /// Given by a client through the scheduler's API.
        /// </summary>
        ApiCallFromScript = 5
    }
}
