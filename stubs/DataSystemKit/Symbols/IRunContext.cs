// Stand-in for the data system's driver kit: the program (instrument method) a preflight check or run is about.
using System.Collections.Generic;
using Dionex.Chromeleon.DDK.Implementation;

namespace Dionex.Chromeleon.Symbols
{
    /// <summary>
    /// The program that is being checked or run: its steps, the data blobs that method editors
    /// stored with it, and what kind of check or run this is.
    /// </summary>
    public interface IRunContext
    {
        /// <summary>The data blobs stored with the program (one per method editor), or null.</summary>
        IEnumerable<BlobFE> BlobData { get; }

        IProgramSteps ProgramSteps { get; }

        /// <summary>Commands are run by hand, not from a program.</summary>
        bool IsManual { get; }

        /// <summary>The check just before the program runs.</summary>
        bool IsReadyCheck { get; }

        /// <summary>The check of the program's content (e.g. when it is saved or a sequence is checked).</summary>
        bool IsSemanticCheck { get; }

        /// <summary>The program is the emergency program.</summary>
        bool IsEmergency { get; }

        /// <summary>The program is the power-failure program.</summary>
        bool IsPowerFailure { get; }

        /// <summary>The check of a batch entry just before the batch executes.</summary>
        bool IsPreExecCheck { get; }
    }
}
