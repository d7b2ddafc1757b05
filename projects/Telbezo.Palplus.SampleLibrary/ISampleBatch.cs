namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;

    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    /// <summary>
    /// A batch of samples and jobs for one client, sharing a script cache and an activity
    /// scheduler.
    /// </summary>
    public interface ISampleBatch : IDisposable
    {
        /// <summary>
        /// Identifier of the client that owns the batch.
        /// </summary>
        string ClientId { get; }

        /// <summary>
        /// Samples of the batch in list order.
        /// </summary>
        IList<ISample> Samples { get; }
        
        /// <summary>
        /// Jobs of the batch.
        /// </summary>
        JobList Jobs { get; }

        /// <summary>
        /// Script cache shared by the samples of this batch.
        /// </summary>
        IScriptCache ScriptCache { get; }

        /// <summary>
        /// Time at which the batch started.
        /// </summary>
        DateTime StartTime { get; set; }

        /// <summary>
        /// Special timing run where only timings will be derived.
        /// </summary>
        bool TimingRun { get; set; }

        /// <summary>
        /// Time measured by a timing run; it applies only when TimingRun is true.
        /// </summary>
        TimeSpan TimingRunTime { get; set; }

        /// <summary>
        /// Scheduler that runs the activities of the batch.
        /// </summary>
        IActivityScheduler ActivityScheduler { get; }

        /// <summary>
        /// True while the batch is cleaning up.
        /// </summary>
        bool CleaningUp { get; set; }

        /// <summary>
        /// This flag is required for special cases where a high number of cleanups
        /// and sample executions are intermixed.
        /// </summary>
        bool ComplexToolChangeScenario { get; set; }

        /// <summary>
        /// True when the batch is empty.
        /// </summary>
        bool IsEmptyBatch { get; }
    }
}
