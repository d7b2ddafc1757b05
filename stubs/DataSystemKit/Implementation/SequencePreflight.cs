// Stand-in for the data system's driver kit: a sequence of samples; the host moves RunningIndex as it runs them.
using System.Collections.Generic;
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class SequencePreflight : ISequencePreflight
    {
        private readonly List<ISamplePreflight> m_Samples;

        public SequencePreflight(IEnumerable<ISamplePreflight> samples)
        {
            m_Samples = new List<ISamplePreflight>(samples);
        }

        public IEnumerable<ISamplePreflight> Samples
        {
            get { return m_Samples; }
        }

        public bool UpdatesWanted { get; set; }

        /// <summary>The index of the sample that runs now; the host sets it before each sample's injection.</summary>
        public int RunningIndex { get; set; }

        public int? LastPreparingIndex { get; set; }
    }
}
