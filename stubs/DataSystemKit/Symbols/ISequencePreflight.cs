// Stand-in for the data system's driver kit: a sequence (list of samples) as it is checked and run.
using System.Collections.Generic;

namespace Dionex.Chromeleon.Symbols
{
    public interface ISequencePreflight
    {
        /// <summary>The samples in sequence order.</summary>
        IEnumerable<ISamplePreflight> Samples { get; }

        /// <summary>The driver wants to hear of changes of the sequence while it runs (OnSequenceChange).</summary>
        bool UpdatesWanted { get; set; }

        /// <summary>The index (in <see cref="Samples"/>) of the sample that runs now.</summary>
        int RunningIndex { get; }

        /// <summary>The index of the last sample prepared ahead of its run; null when none.</summary>
        int? LastPreparingIndex { get; set; }
    }
}
