/*
 * Scheduler with Startup, Shutdown and an IsRunning flag. Async calls are added one at a time and
 * removed with a predicate, and the removal returns an int.
 */
using System;

namespace Telbezo.Palplus.SampleLibrary
{
    public interface IActivityScheduler
    {
        void Startup();

        void Shutdown();

        bool IsRunning { get; }

        void Add(IAsyncCall call);

        int RemoveAll(Predicate<IAsyncCall> predicate);
    }
}
