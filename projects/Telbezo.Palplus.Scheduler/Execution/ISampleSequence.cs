/*
 * Lets callers test whether any sample in a sequence matches a predicate.
 */
using System;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal interface ISampleSequence
    {
        bool Any(Func<ISample, bool> predicate);
    }
}
