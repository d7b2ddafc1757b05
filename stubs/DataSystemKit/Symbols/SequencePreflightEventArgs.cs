// Stand-in for the data system's driver kit: the arguments of the sequence events.
using System;

namespace Dionex.Chromeleon.Symbols
{
    public delegate void SequencePreflightEventHandler(SequencePreflightEventArgs args);

    /// <summary>The sequence changed while it runs: the sequence before and after the change.</summary>
    public delegate void SequenceChangeEventHandler(SequencePreflightEventArgs oldSequenceArgs, SequencePreflightEventArgs newSequenceArgs);

    public class SequencePreflightEventArgs : EventArgs
    {
        public SequencePreflightEventArgs(ISequencePreflight sequencePreflight)
        {
            SequencePreflight = sequencePreflight;
        }

        public ISequencePreflight SequencePreflight { get; }
    }
}
