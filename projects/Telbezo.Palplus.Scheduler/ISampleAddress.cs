/*
 * Read-only sample address made of an address string, an integer index and a HasIndex flag.
 */
namespace Telbezo.Palplus.Scheduler
{
    public interface ISampleAddress
    {
        string SampleAddress { get; }
        int SampleIndex { get; }
        bool HasIndex { get; }
    }
}
