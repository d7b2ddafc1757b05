// Stand-in for the data system's driver kit: a batch of entries (samples) being checked.
using System.Collections.Generic;
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class BatchPreflight : IBatchPreflight
    {
        private readonly List<IBatchEntryPreflight> m_Entries;

        public BatchPreflight(IEnumerable<IBatchEntryPreflight> entries)
        {
            m_Entries = new List<IBatchEntryPreflight>(entries);
        }

        public bool UpdatesWanted { get; set; }

        public IEnumerable<IBatchEntryPreflight> Entries
        {
            get { return m_Entries; }
        }
    }
}
