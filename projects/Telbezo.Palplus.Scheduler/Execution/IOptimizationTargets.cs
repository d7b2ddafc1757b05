using System.Collections.Generic;
using Telbezo.Palplus.Base.Types;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Represents a list of optimization targets
    /// </summary>
    public interface IOptimizationTargets
    {
        /// <summary>
        /// Whether this list contains optimization targets
        /// </summary>
        bool HasOptimizationTargets { get; }
        
        /// <summary>
        /// Contains the optimization targets is a list of tuples of the sample id and the wait overlap action blocks which represent the optimization targets
        /// </summary>
        IEnumerable<Tuple<string, IEnumerable<WaitOverlapActionBlock>>> OptimizationTargets { get; }
    }
}
