namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// Origin of timing data.
    /// </summary>
    public enum TimingInfoSource
    {
        Unknown = 0,
        Estimate = 1,
        TimingRun = 2
    }
}
