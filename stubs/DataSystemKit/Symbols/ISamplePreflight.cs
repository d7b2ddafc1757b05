// Stand-in for the data system's driver kit: a sample of a sequence.
namespace Dionex.Chromeleon.Symbols
{
    public interface ISamplePreflight : IBatchEntryPreflight
    {
        SampleType SampleType { get; }

        /// <summary>The vial position (a named position of the sampler's position type).</summary>
        string Position { get; }

        /// <summary>The injection volume (in the unit of the sampler's volume type).</summary>
        double InjectVolume { get; }
    }
}
