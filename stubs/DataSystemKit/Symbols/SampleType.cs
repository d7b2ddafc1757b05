// Stand-in for the data system's driver kit: the type of a sample in a sequence.
namespace Dionex.Chromeleon.Symbols
{
    public enum SampleType
    {
        /// <summary>An ordinary sample (the stand-in host's sequences use it).</summary>
        Unknown,

        /// <summary>A blank run.</summary>
        Blank
    }
}
