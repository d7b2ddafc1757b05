namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    
    using Telbezo.Palplus.SampleLibrary.Implementation;
    using Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// Per-sample execution context: client identity, timing, signals, scheduler access, script
    /// cache, logging and fake-injection and reset flags.
    /// </summary>
    public interface ISampleContext : IContext, ISampleMetaData, IDisposable
    {
        /// <summary>
        /// The sample this context belongs to.
        /// </summary>
        ISample Sample { get; }

        /// <summary>
        /// This is the identifier for the client, that the script is run by.
        /// </summary>
        string ClientId { get; set; }

        /// <summary>
        /// Role name of the client that runs the script.
        /// </summary>
        string ClientRoleName { get; set; }

        /// <summary>
        /// Start time of the sample's execution.
        /// </summary>
        DateTime ExecutionStartTime { get; set; }

        /// <summary>
        /// End time of the sample's execution.
        /// </summary>
        DateTime ExecutionEndTime { get; set; }
        
        /// <summary>
        /// True when the sample has been injected.
        /// </summary>
        bool IsInjected { get; }

        /// <summary>
        /// Signal raised on injection.
        /// </summary>
        SignalEvent InjectedSignal { get; set; }

        /// <summary>
        /// Signal raised when ready.
        /// </summary>
        SignalEvent ReadySignal { get; set; }

        /// <summary>
        /// Access to resources, configuration, machine layer, cleanup and fake injection.
        /// </summary>
        ISchedulerController SchedulerController { get; set; }

        /// <summary>
        /// Scheduler settings in effect for this sample.
        /// </summary>
        ISchedulerSettings SchedulerSettings { get; set; }

        /// <summary>
        /// Reference to the script execution cache.
        /// </summary>
        IScriptCache ScriptCache { get; set; }
        
        /// <summary>
        /// Logger collecting the sample's errors.
        /// </summary>
        ErrorLogger ErrorLogger { get; }

        /// <summary>
        /// Logger for the sample's execution log.
        /// </summary>
        ILogger ExecutionLogger { get; set; }

        /// <summary>
        /// Returns the error reaction mode to apply for this sample.
        /// </summary>
        ErrorReactionMode GetErrorReactionStrategy();

        /// <summary>
        /// Marks the sample for a fake injection; read the mark back with IsMarkedForFakeInjection.
        /// </summary>
        void MarkForFakeInjection();
        
        /// <summary>
        /// Marks the pending fake injection as skipped.
        /// </summary>
        void SkipFakeInjection();

        /// <summary>
        /// True after MarkForFakeInjection.
        /// </summary>
        bool IsMarkedForFakeInjection { get; }

        /// <summary>
        /// Set once a fake injection has actually been done.
        /// </summary>
        bool FakeInjectionPerformed { get; set; }

        /// <summary>
        /// True when the sample was skipped.
        /// </summary>
        bool SkippedSample { get; set; }

        /// <summary>
        /// True when the enclosing sequence was aborted.
        /// </summary>
        bool SequenceAborted { get; set; }

        /// <summary>
        /// Flag is used by different schedulers as an instruction to signal termination of a sample/sequence/cleanup after local resets have to be performed.
        /// Currently a reset is necessary if a sample is skipped, aborted or an error occured.
        /// Also the presence of a cleanup instructs the scheduler to reset the global timer.
        /// </summary>
        bool ResetAfterSampleDone { get; set; }

        /// <summary>
        /// Must wait for the chromatograph before starting; mirrors the JobProcessingInstruction
        /// flag of the same name.
        /// </summary>
        bool HasToWaitForChromatographBeforeStart { get; set; }

        /// <summary>
        /// Must wait for the CDS before starting; mirrors the JobProcessingInstruction flag of the
        /// same name.
        /// </summary>
        bool HasToWaitForCdsBeforeStart { get; set; }
    }
}
