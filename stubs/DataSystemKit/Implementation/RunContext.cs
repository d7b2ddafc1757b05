// Stand-in for the data system's driver kit: a program being checked or run, as the host builds it.
using System.Collections.Generic;
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class RunContext : IRunContext
    {
        public IEnumerable<BlobFE> BlobData { get; set; }

        public IProgramSteps ProgramSteps { get; set; }

        public bool IsManual { get; set; }

        public bool IsReadyCheck { get; set; }

        public bool IsSemanticCheck { get; set; }

        public bool IsEmergency { get; set; }

        public bool IsPowerFailure { get; set; }

        public bool IsPreExecCheck { get; set; }
    }
}
