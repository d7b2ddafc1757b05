// Stand-in for the data system's driver kit: a program step that sends a broadcast.
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class BroadcastStep : IBroadcastStep
    {
        public BroadcastStep(Broadcast broadcast)
        {
            Broadcast = broadcast;
        }

        public Broadcast Broadcast { get; }
    }
}
