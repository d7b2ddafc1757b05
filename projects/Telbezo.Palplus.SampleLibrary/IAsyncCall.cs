/*
 * Named call with a context: it registers with a signal event publisher, reports through IsDue
 * whether it should run, and runs against an activity session.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary
{
    public interface IAsyncCall
    {
        string Name { get; }

        IAsyncCallContext Context { get; }

        void Register(ISignalEventPublisher signalEventPublisher);

        bool IsDue();

        void Invoke(IActivitySession session);
    }
}
