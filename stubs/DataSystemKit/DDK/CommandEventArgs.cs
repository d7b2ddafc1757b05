// Stand-in for the data system's driver kit: the arguments of a command run.
using System;

namespace Dionex.Chromeleon.DDK
{
    public delegate void CommandEventHandler(CommandEventArgs args);

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(ICommand command)
        {
            Command = command;
        }

        /// <summary>The command being run.</summary>
        public ICommand Command { get; }
    }
}
