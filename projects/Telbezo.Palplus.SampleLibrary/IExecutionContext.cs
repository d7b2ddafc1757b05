/*
 * State for one execution. It holds start and end times, two AutoResetEvents for waiting on and
 * inside a wait overlap, the injected and ready signals, and a read-only IsInjected flag. It also
 * records the PalException that occurred, if any.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Threading;

    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.SampleLibrary.Implementation;

    public interface IExecutionContext
    {
        DateTime ExecutionStartTime { get; set; }

        DateTime ExecutionEndTime { get; set; }

        AutoResetEvent WaitUntilWaitoverlap { get; set; }

        AutoResetEvent WaitInWaitoverlap { get; set; }

        bool IsInjected { get; }

        SignalEvent InjectedSignal { get; set; }

        SignalEvent ReadySignal { get; set; }

        PalException OccurredException { get; set; }
    }
}
