// Stand-in for the data system's driver kit: a program step that sends a broadcast.
namespace Dionex.Chromeleon.Symbols
{
    public interface IBroadcastStep : IProgramStep
    {
        Broadcast Broadcast { get; }
    }
}
