// Stand-in for the data system's driver kit: the arguments of a preflight check of a program.
using System;

namespace Dionex.Chromeleon.Symbols
{
    public delegate void PreflightEventHandler(PreflightEventArgs args);

    public class PreflightEventArgs : EventArgs
    {
        public PreflightEventArgs(IRunContext runContext)
        {
            RunContext = runContext;
        }

        /// <summary>The program being checked.</summary>
        public IRunContext RunContext { get; }
    }
}
