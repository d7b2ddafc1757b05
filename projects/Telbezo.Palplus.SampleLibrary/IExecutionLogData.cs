namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Gets the execution log data of a sample, which is available
    /// only after sample execution. To execute a sample, send an ISample object
    /// to an added Scheduler: Scheduler.Add(sample).
    /// After execution, the same object from which Add(sample) was called has
    /// properties of IExecutionLogData, for example
    /// ((ISample)sample).GetTime(string name)
    /// gets the execution log data and each property that is available.
    /// The returned object is then of type IExecutionLogData.
    /// </summary>
    public interface IExecutionLogData : IDisposable
    {
        /// <summary>
        /// The final state, log, return value, errors and timings recorded for a finished sample.
        /// </summary>
        SampleState FinalState { get; }

        string ExecutionLog { get; }

        /// <summary>
        /// Check HasReturnValue before reading ReturnValue.
        /// </summary>
        bool HasReturnValue { get; }

        object ReturnValue { get; }

        bool HasErrors { get; }

        IEnumerable<ILocalizableError> Errors { get; }

        IEnumerable<string> GetTimeNames();

        TimeSpan GetTime(string name);

        bool FakeInjectionPerformed { get; }

        /// <summary>
        /// The temperature minimum, maximum and average go with HasIncubationTemperature.
        /// </summary>
        bool HasIncubationTemperature { get; }

        int IncubationTemperatureMinimum { get; }

        int IncubationTemperatureMaximum { get; }

        int IncubationTemperatureAverage { get; }

        /// <summary>
        /// Whether the sample was skipped or its sequence was aborted.
        /// </summary>
        bool SkippedSample { get; }
        
        bool SequenceAborted { get; }
    }
}
