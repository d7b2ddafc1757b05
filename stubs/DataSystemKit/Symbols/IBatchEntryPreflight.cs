// Stand-in for the data system's driver kit: one entry (sample or stand-alone program) of a batch.
namespace Dionex.Chromeleon.Symbols
{
    public interface IBatchEntryPreflight
    {
        /// <summary>The entry's program.</summary>
        IRunContext RunContext { get; }
    }
}
