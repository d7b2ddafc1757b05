namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// Lifecycle of an action block.
    /// </summary>
    public enum ActionBlockState
    {
        Pending,
        Running,
        Finished, 
        Done
    }
}
