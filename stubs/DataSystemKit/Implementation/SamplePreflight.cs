// Stand-in for the data system's driver kit: a sample of a sequence (and an entry of a batch).
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class SamplePreflight : ISamplePreflight
    {
        public SampleType SampleType { get; set; }

        public string Position { get; set; }

        public double InjectVolume { get; set; }

        /// <summary>The sample's program.</summary>
        public IRunContext RunContext { get; set; }
    }
}
