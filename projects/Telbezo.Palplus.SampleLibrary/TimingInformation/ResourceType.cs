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
        Other,
        Pump,
        Module,
        Manual,

        // Other names that callers use for the types above.
        RobotResource = Robot,
        PalletRobot = Robot,
        Lbb = Robot,
        Incubator = OverlappingResource,
        Lc = Analyzer
    }
}
