// Stand-in for the data system's driver kit: a batch (the entries of one or more sequences) being checked.
using System.Collections.Generic;

namespace Dionex.Chromeleon.Symbols
{
    public interface IBatchPreflight
    {
        /// <summary>The driver wants to hear of changes of the batch.</summary>
        bool UpdatesWanted { get; set; }

        IEnumerable<IBatchEntryPreflight> Entries { get; }
    }
}
