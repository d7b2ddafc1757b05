/*
 * A named, enumerable set of activities that reports whether it is complete, gathers their results
 * and tests membership.
 */
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Direct
{
    public interface IActivityBatch : IEnumerable<IActivity>
    {
        string Name { get; }
        bool IsCompelete { get; }
        IEnumerable<IActivityResult> Results { get; }
        bool Contains(IActivity activity);
    }
}
