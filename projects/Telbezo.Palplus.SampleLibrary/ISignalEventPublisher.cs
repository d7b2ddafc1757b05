/*
 * Exposes one standard .NET event that passes SignalEventArgs.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;

    using Telbezo.Palplus.SampleLibrary.Implementation;

    public interface ISignalEventPublisher
    {
        event EventHandler<SignalEventArgs> SignalEventOccured;
    }
}
