// Stand-in for the data system's driver kit: the arguments of a broadcast.
using System;

namespace Dionex.Chromeleon.Symbols
{
    public delegate void BroadcastEventHandler(BroadcastEventArgs args);

    public class BroadcastEventArgs : EventArgs
    {
        public BroadcastEventArgs(Broadcast broadcast)
        {
            Broadcast = broadcast;
        }

        public Broadcast Broadcast { get; }
    }
}
