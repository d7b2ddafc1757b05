namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using Telbezo.Palplus.Integration.Driver.Exceptions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
    using Telbezo.Palplus.Integration.Driver.Modules;

    /// <summary>
    /// Names of scheduler configuration parameters; the strings are keys, so changing one breaks
    /// matching with stored settings.
    /// </summary>
    public static class ConfigurationParameters
    {
        public const string AutomaticResetOnAbort = "AutomaticResetOnAbort";
        public const string AutomaticResetOnError = "AutomaticResetOnError";
        public const string BufferTime = "BufferTime";
        public const string ErrorReactionMode = "ErrorReactionMode";
        public const string ResetRobotWhenGoingIdle = "ResetRobotWhenGoingIdle";
        public const string DisableTerminalStopDuringRun= "DisableTerminalStopDuringRun";
    }

    /// <summary>
    /// How a run reacts to errors, missing vials and barcode errors.
    /// </summary>
    public enum ErrorReactionMode
    {
        /// <summary>
        /// Any error aborts all samples.
        /// </summary>
        OnErrorAbortAllSamples,
        /// <summary>
        /// Continue after an error.
        /// </summary>
        OnErrorContinue,
        /// <summary>
        /// Do a fake injection after an error and continue.
        /// </summary>
        OnErrorDoFakeInjectionAndContinue,
        /// <summary>
        /// Continue when a vial is missing.
        /// </summary>
        OnMissingVialContinue,
        /// <summary>
        /// Do a fake injection when a vial is missing and continue.
        /// </summary>
        OnMissingVialDoFakeInjectionAndContinue,
        /// <summary>
        /// Continue when a vial is missing and skip barcode errors.
        /// </summary>
        OnMissingVialContinueAndSkipBarcodeError,
        /// <summary>
        /// Skip barcode errors.
        /// </summary>
        SkipBarcodeError,
        /// <summary>
        /// A barcode error aborts the sample but the sequence continues.
        /// </summary>
        OnBarcodeErrorAbortSampleAndContinueSequence,
        /// <summary>
        /// A barcode or missing vial error aborts the sample but the sequence continues.
        /// </summary>
        OnBarcodeAndMissingVialErrorAbortSampleAndContinueSequence,

        // Names the partner integration uses for the modes above: stopping the sequence, aborting
        // and always pausing on an error all stop every sample; executing on automatically
        // continues; skipping a missing vial continues with the next sample.
        OnErrorStopSequence = OnErrorAbortAllSamples,
        OnErrorAbort = OnErrorAbortAllSamples,
        AlwaysPause = OnErrorAbortAllSamples,
        AutoExecute = OnErrorContinue,
        OnMissingVialSkip = OnMissingVialContinue,
        OnMissingVialContinueStepResult = OnMissingVialContinue,
    }
    
    /// <summary>
    /// Provides access to method and schedule handling.
    /// </summary>
    public interface IPalPlusSchedulerService
    {

        /// <summary>
        /// Reads the current scheduler configuration.
        /// </summary>
        SchedulerConfiguration GetConfiguration();

        /// <summary>
        /// Applies a scheduler configuration.
        /// </summary>
        void SetConfiguration(SchedulerConfiguration schedulerConfiguration);

        /// <summary>
        /// Removes a previously loaded method or script
        /// </summary>
        void RemoveMethod(string methodName);

        /// <summary>
        /// Returns whether or not the specified method name is a built-in one.
        /// </summary>
        /// <param name="methodName">The method name to test.</param>
        /// <returns>True if the method is built-in, false otherwise.</returns>
        bool IsBuiltInMethod(string methodName);

        /// <summary>
        /// Tells whether a method with this name is loaded.
        /// </summary>
        bool HasMethod(string methodName);

        /// <summary>
        /// Saves the method in PalMethod format
        /// </summary>
        void SaveMethod(string methodName, Stream xmlStream);

        /// <summary>
        /// Imports Method/Script and assigns a new unique method name.
        /// </summary>
        /// <param name="xmlMethodStream">Stream with the method.  Can it be an XML file (of type .pal) or a Lua script (.pals or .lua).</param>
        /// <returns>The newly MethodName of the imported method.</returns>
        string LoadMethodOrScript(Stream xmlMethodStream);

        /// <summary>
        /// Imports Method/Script and assigns a new method name. Wrong name formats will be aligned automatically.
        /// </summary>
        /// <param name="xmlMethodStream">Stream with the method.  Can it be an XML file (of type .pal) or a Lua script (.pals or .lua).</param>
        /// <param name="newMethodName">Name for the new method.  If null, then the name of the passed-in file will be used for the new method name.</param>
        /// <returns>The newly MethodName of the imported method.</returns>
        string LoadMethodOrScript(Stream xmlMethodStream, string newMethodName);

        /// <summary>
        /// Imports Method/Script, assigns a new method name and binds the method to the given configuration. Wrong name formats will be aligned automatically.
        /// </summary>
        /// <param name="xmlMethodStream">Stream with the method.  Can it be an XML file (of type .pal) or a Lua script (.pals or .lua).</param>
        /// <param name="newMethodName">Name for the new method.  If null, then the name of the passed-in file will be used for the new method name.</param>
        /// <param name="targetConfiguration">Default configuration to be set in the script.</param>
        /// <returns>The newly MethodName of the imported method.</returns>
        string LoadMethodOrScript(Stream xmlMethodStream, string newMethodName, IPalPlusConfigurationService targetConfiguration);

        /// <summary>
        /// Returns a list of the available methods in the scheduler
        /// </summary>
        IEnumerable<string> GetMethodNames();

        /// <summary>
        /// Sets the method parameters (used to execute the method).
        /// </summary>
        void SetMethodParameters(string methodName, ParameterCollection methodParameters);

        /// <summary>
        /// Sets the method parameters (used to execute the method).
        /// </summary>
        void SetMethodParameters(string methodName, ParameterCollection methodParameters, bool resetAllParameterToItsDefaults);

        /// <summary>
        /// Gets the current method parameters (the ones used to execute the method)
        /// </summary>
        ParameterCollection GetMethodParameters(string methodName);

        /// <summary>
        /// Gets the method definition for the passed method.
        /// </summary>
        IMethodDefinition GetMethodDefinition(string methodName);

        /// <summary>
        /// Gets the method definition for the passed method.
        /// </summary>
        /// <remarks>You can call 
        /// <see cref="SetMethodParameters(string, ParameterCollection)"/> to save the returned script again as a user method.</remarks>
        IMethodDefinition GetMethodDefinition(string methodName, string script);
                
        /// <summary>
        /// Gets the errors of a method that cannot be run.
        /// </summary>
        IEnumerable<IValidationMessage> ValidateMethod(string methodName);

        /// <summary>
        /// Gets the errors of a method that cannot be run with given UI parameters.
        /// </summary>
        IEnumerable<IValidationMessage> ValidateMethodParameters(string methodName, ParameterCollection validationParameters);

        /// <summary>
        /// Adds a sample (aka. job) to the run queue.
        /// </summary>
        string QueueForRun(string methodName, string displayName, ParameterCollection sampleParameters);

        /// <summary>
        /// Adds a sample (aka. job) to the run queue.
        /// </summary>
        string QueueForRun(string methodName, ParameterCollection sampleParameters);

        /// <summary>
        /// Starts the sample queue run (driver must be in idle state).
        /// </summary>
        /// <param name="useOptimizedStartupForSingleSampleBatch">If true, the run will start without validation, but does not return any batch object.</param>
        [Obsolete("Use StartRun instead.")]
        IJobInfoBatch StartRunAsBatch(bool useOptimizedStartupForSingleSampleBatch = false);

        /// <summary>
        /// Starts the sample queue run (driver must be in idle state).
        /// </summary>
        /// <param name="useOptimizedStartupForSingleSampleBatch">If true, the run will start without validation, but does not return any batch object.</param>
        /// <param name="calledBeforeStartedInitializeBatchEventHandlers">Called after 'batch' object has been created but before it is passed to the driver. This enables to subscribe to events before sample processing begins</param>
        IJobInfoBatch StartRun(bool useOptimizedStartupForSingleSampleBatch = false, Action<IJobInfoBatch> calledBeforeStartedInitializeBatchEventHandlers = null);

        /// <summary>
        /// Creates a <see cref="IJobInfoBatch"/> from the jobs inside the queue which can be started later
        /// by calling <see cref="StartBatch(IJobInfoBatch)"/>
        /// </summary>
        IJobInfoBatch CreateBatch(bool useOptimizedStartupForSingleSampleBatch = false);

        /// <summary>
        /// Starts a batch of jobs, this should be called after <see cref="CreateBatch()"/>
        /// </summary>
        string StartBatch(IJobInfoBatch batch);

        /// <summary>
        /// Starts a job calculation (driver must be in idle state).
        /// </summary>
        void StartCalculateSchedule(bool clearLocallyQueuedSamples);

        /// <summary>
        /// Starts a job calculation (driver must be in idle state). If given adds jobs from batch to driver first.
        /// </summary>
        void StartCalculateSchedule(IJobInfoBatch batch);

        /// <summary>
        /// Stop all jobs (driver must be in running state)
        /// </summary>
        void AbortRun();

        /// <summary>
        /// Stop all jobs, clear the queue and set state to abort if clear flag is true (driver must be in running state)
        /// </summary>
        void AbortRun(bool clearLocallyQueuedForRunSamples);

        /// <summary>
        /// Remove all jobs from the queue.
        /// </summary>
        void ClearQueue();

        /// <summary>
        /// Gets the count of jobs in the queue.
        /// </summary>
        int CountQueue { get; }

        /// <summary>
        /// Stops all jobs after completion.
        /// </summary>
        void StopRun();

        /// <summary>
        /// Stops all jobs after completion or clears the queue or not, depending on the bollean value.
        /// </summary>
        void StopRun(bool clearLocallyQueuedForRunSamples);

        /// <summary>
        /// Maintaining the current state of all jobs in the queue
        /// </summary>
        IJobInfo GetJobInfo(string jobId);

        /// <summary>
        /// Raised when a job changes.
        /// </summary>
        event EventHandler<JobEventArgs> JobUpdated;

        /// <summary>
        /// Raised when a batch starts.
        /// </summary>
        event EventHandler<JobBatchEventArgs> JobBatchStarted;

        /// <summary>
        /// Raised when a batch completes.
        /// </summary>
        event EventHandler<JobBatchEventArgs> JobBatchCompleted;

        /// <summary>
        /// Raised when batch timing is updated.
        /// </summary>
        event EventHandler<JobBatchTimingUpdatedEventArgs> JobBatchTimingUpdated;

        /// <summary>
        /// Gets the status of the currently running job batch. Values are null, if no job is 
        /// running at the moment or the job has not completed it's first injection.
        /// </summary>
        BatchTimingStatus GetJobBatchTimingStatus();

        /// <summary>
        /// Locks on/off module hardware to client side (host exe or dll).
        /// </summary>
        bool Lock(PalPlusLockType lockType);

        /// <summary>
        /// Releases a lock taken with Lock.
        /// </summary>
        bool Unlock();

        /// <summary>
        /// Tells whether Lock would succeed for the given type.
        /// </summary>
        bool CanLock(PalPlusLockType lockType);

        /// <summary>
        /// True while a lock is held.
        /// </summary>
        bool IsLocked { get; }

        /// <summary>
        /// Sets the state of an input signal.
        /// </summary>
        void SetSignal(InputSignal inputSignal, bool state);

        /// <summary>
        /// Blocks until the input signal occurs or the timeout elapses.
        /// </summary>
        void WaitForSignal(InputSignal signal, TimeSpan timeout);

        /// <summary>
        /// Blocks until the output signal occurs or the timeout elapses.
        /// </summary>
        void WaitForSignal(OutputSignal signal, TimeSpan timeout);

        /// <summary>
        /// Blocks until the input signal occurs, with no timeout.
        /// </summary>
        void WaitForSignal(InputSignal signal);

        /// <summary>
        /// Blocks until the output signal occurs, with no timeout.
        /// </summary>
        void WaitForSignal(OutputSignal signal);
    }

    /// <summary>
    /// Outcome of a sample.
    /// </summary>
    public enum PalPlusSampleResult
    {
        /// <summary>
        /// No result yet.
        /// </summary>
        Unknown,
        /// <summary>
        /// The sample succeeded.
        /// </summary>
        Success,
        /// <summary>
        /// The sample failed.
        /// </summary>
        Failed,
        /// <summary>
        /// A fake injection was done instead of the real one.
        /// </summary>
        FakeInjected,

        // Other names callers use for the results above.
        None = Unknown,
        Unsuccessful = Failed,
    }

    /// <summary>
    /// Life cycle state of a sample.
    /// </summary>
    public enum PalPlusSampleState
    {
        /// <summary>
        /// State not known.
        /// </summary>
        Unknown,
        /// <summary>
        /// Sample created.
        /// </summary>
        Created,
        /// <summary>
        /// Sample is queued.
        /// </summary>
        Queued,
        /// <summary>
        /// Sample is running.
        /// </summary>
        Running,
        /// <summary>
        /// Sample is done.
        /// </summary>
        Done,
        /// <summary>
        /// Sample was refused.
        /// </summary>
        Refused,
        /// <summary>
        /// Sample was aborted.
        /// </summary>
        Aborted,

        // Another name callers use for the state above.
        None = Unknown
    }

    /// <summary>
    /// Provides information about the batch which is currently processed by<see cref="IPalPlusSchedulerService"/>
    /// </summary>
    public interface IJobInfoBatch: IEnumerable<IJobInfo>
    {
        /// <summary>
        /// Identifies the batch.
        /// </summary>
        string BatchId { get; }
        /// <summary>
        /// True when any sample in the batch was skipped.
        /// </summary>
        bool HasSkippedSample { get; }
        /// <summary>
        /// True when the batch was aborted.
        /// </summary>
        bool IsAborted { get; }
        /// <summary>
        /// True once the batch has completed.
        /// </summary>
        bool HasCompleted { get; }

        /// <summary>
        /// Returns <see cref="IJobInfo"/> for given sample id or null if no <see cref="IJobInfo"/> can be found
        /// for given id.
        /// </summary>
        IJobInfo GetJobInfo(string sampleId);

        /// <summary>
        /// All jobs in the batch.
        /// </summary>
        IEnumerable<IJobInfo> Jobs { get; }
        /// <summary>
        /// Ids of all jobs in the batch.
        /// </summary>
        IEnumerable<string> JobIDs { get; }
        /// <summary>
        /// Number of jobs in the batch.
        /// </summary>
        int JobCount { get; }

        /// <summary>
        /// Thrown once per batch when batch has completed.
        /// </summary>
        event EventHandler<JobBatchEventArgs> BatchCompleted;

        /// <summary>
        /// Thrown when job state has been updated.
        /// </summary>
        event EventHandler<JobEventArgs> JobUpdated;

        /// <summary>
        /// Blocks until the batch has completed.
        /// </summary>
        void Wait();
    }

    /// <summary>
    /// State and results of one queued job.
    /// </summary>
    public interface IJobInfo
    {
        /// <summary>
        /// Name of the method the job runs.
        /// </summary>
        string MethodName { get; }

        /// <summary>
        /// Parameters the job was queued with.
        /// </summary>
        IParameterCollection SampleParameters { get; }

        /// <summary>
        /// Batch this job belongs to.
        /// </summary>
        IJobInfoBatch Batch { get; }

        /// <summary>
        /// Gets the possible errors that occured!
        /// </summary>
        IEnumerable<IDriverRuntimeError> Errors { get; }

        /// <summary>
        /// The unique job id that is different for every job and is used to address this job in operations and querying the status.
        /// </summary>
        string JobId { get; }

        /// <summary>
        /// Gets the <see cref="PalPlusSampleState"/>.
        /// </summary>
        PalPlusSampleState JobState { get; }
        
        /// <summary>
        /// Gets the Job's result.
        /// </summary>
        PalPlusSampleResult JobResult { get; }
        
        /// <summary>
        /// Gets the current remaining time.
        /// </summary>
        TimeSpan RemainingTime { get; }
        
        /// <summary>
        /// Gets if current status of sample or batch was skipped.
        /// </summary>
        bool SkippedSample { get; }
        
        /// <summary>
        /// Gets if current status of sample or batch was aborted.
        /// </summary>
        bool SequenceAborted { get; }

        /// <summary>
        /// Gets if current status of sample or batch was terminated.
        /// </summary>
        bool SequenceTerminated { get; }

        /// <summary>
        /// Position of the sample.
        /// </summary>
        ISamplePosition SampleLocation { get; }

        /// <summary>
        /// Gets the result value as an object from a job.
        /// </summary>
        object RetrieveResult();

        /// <summary>
        /// Returns the execution log of the job.
        /// </summary>
        string GetExecutionLog();

        /// <summary>
        /// Gets the error message or null.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// Error raised while processing.
        /// </summary>
        string ProcessingError { get; }

        /// <summary>
        /// Error found by validation.
        /// </summary>
        string ValidationError { get; }

        /// <summary>
        /// Error raised at run time.
        /// </summary>
        string RuntimeError { get; }

        /// <summary>
        /// Gets if the job has completed, until this is true a job is runnig.
        /// </summary>
        bool HasCompleted { get; }

        /// <summary>
        /// Gets True if job could not be completed because of unforeseen conditions (e.g. validation error, processing error, ...) 
        /// </summary>
        bool HasError { get; }
    }

    /// <summary>
    /// Describes a method: its entry point, parameters and metadata.
    /// </summary>
    public interface IMethodDefinition
    {
        /// <summary>
        /// Name of the cycle.
        /// </summary>
        string CycleName { get; }

        /// <summary>
        /// This is the method name the driver would call!
        /// </summary>
        string EntryPoint { get; }
        
        /// <summary>
        /// Type of the returned value.
        /// </summary>
        string ReturnType { get; }
        
        /// <summary>
        /// True when the method returns a value.
        /// </summary>
        bool HasReturnValue { get; }
        
        /// <summary>
        /// Description of the method.
        /// </summary>
        string Description { get; }
        
        /// <summary>
        /// Version of the script.
        /// </summary>
        string ScriptVersion { get; }

        /// <summary>
        /// Hash of the plain text of the method.
        /// </summary>
        string PlainTextHash { get; }

        /// <summary>
        /// Gets a sample parameter by name.
        /// </summary>
        IParameterDefinition GetSampleParameter(string name);
        
        /// <summary>
        /// Gets a method parameter by name.
        /// </summary>
        IParameterDefinition GetMethodParameter(string name);
        
        /// <summary>
        /// Gets a parameter category group by name.
        /// </summary>
        IMethodCategoryGroup GetMethodGroup(string name);
        
        /// <summary>
        /// Returns the default parameter values.
        /// </summary>
        ParameterCollection GetDefaultConfiguration();
        
        /// <summary>
        /// Metadata of the method.
        /// </summary>
        ParameterCollection Metadata { get; }
        
        /// <summary>
        /// All method parameters.
        /// </summary>
        IEnumerable<IParameterDefinition> MethodParameters { get; }
        
        /// <summary>
        /// All sample parameters.
        /// </summary>
        IEnumerable<IParameterDefinition> SampleParameters { get; }
        
        /// <summary>
        /// All method parameter category groups.
        /// </summary>
        IEnumerable<IMethodCategoryGroup> MethodParameterCategoryGroups { get; }
    }
}
