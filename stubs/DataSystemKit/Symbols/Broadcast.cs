// Stand-in for the data system's driver kit: the broadcasts the data system sends to every device.
namespace Dionex.Chromeleon.Symbols
{
    public enum Broadcast
    {
        LoadSample,
        WarmStart,
        Stop,
        Start,
        End,
        SampleDone
    }
}
