namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Kind name of the declarations of a scheduler section, shown when one is printed.
    /// </summary>
    internal static class SchedulerKeys
    {
        public const string Scheduler = "Scheduler directive";
    }
}
