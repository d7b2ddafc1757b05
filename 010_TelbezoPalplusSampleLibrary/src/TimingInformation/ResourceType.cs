namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// Kinds of schedulable resources.
    /// </summary>
    public enum ResourceType
    {
        Robot,
        OverlappingResource,
        Analyzer,
        DataSystem,
        Other
    }
}
