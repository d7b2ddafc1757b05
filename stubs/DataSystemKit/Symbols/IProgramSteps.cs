// Stand-in for the data system's driver kit: the steps of a program.
using System.Collections.Generic;

namespace Dionex.Chromeleon.Symbols
{
    public interface IProgramSteps : IEnumerable<IProgramStep>
    {
        int Count { get; }
    }
}
