// Stand-in for the data system's driver kit: the steps of a program, in program order.
using System.Collections.Generic;
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class ProgramSteps : List<IProgramStep>, IProgramSteps
    {
    }
}
