namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    
    using Telbezo.Palplus.SampleLibrary.SampleStatus;

    /// <summary>
    /// A sample is an executable, triggerable unit of a batch with state, status and a script.
    /// </summary>
    public interface ISample : IExecutable, ITriggerable, IDisposable
    {
        /// <summary>
        /// Raised when the sample reaches a terminal state.
        /// </summary>
        event Action<ISample> SampleTerminated;

        /// <summary>
        /// Arguments are the sample, the old state, the new state and the time of the change.
        /// </summary>
        event Action<ISample, SampleState, SampleState, DateTime> SampleStateChanged;

        /// <summary>
        /// Raised before the sample's execution log is closed.
        /// </summary>
        event Action<ISample> ExecutionLogClosing; 

        /// <summary>
        /// Returns the id of the sample.
        /// For methods it is the name of the method, for sequences a guid-string.
        /// </summary>
        string SampleId { get; }

        /// <summary>
        /// Returns the display name of this sample. It is the name of the method
        /// combined with the name of the used pool contaminants.
        /// </summary>
        string DisplayName { get; set; }

        /// <summary>
        /// Returns the state of the method at this moment.
        /// </summary>
        SampleState State { get; }

        /// <summary>
        /// Returns the current status of the sample.
        /// </summary>
        SampleStatusBase Status { get; }

        /// <summary>
        /// Replaces the current status object of the sample.
        /// </summary>
        void ChangeStatus(SampleStatusBase newState);

        /// <summary>
        /// Marks this sample as refused.
        /// </summary>
        /// <param name="reason">The refusal reason.</param>
        void Refuse(string reason);

        /// <summary>
        /// Returns true, if the sample is either Done, Aborted or Error.
        /// </summary>
        bool IsTerminated { get; }

        /// <summary>
        /// Script run for this sample.
        /// </summary>
        ISampleScript Script { get; }

        /// <summary>
        /// Execution context of the sample; it is settable and can be replaced.
        /// </summary>
        ISampleContext Context { get; set; }

        /// <summary>
        /// Reference to the batch in which this sample was executed.
        /// </summary>
        ISampleBatch Batch { get; set; }

        /// <summary>
        /// Date and time for when the sample was created.
        /// </summary>
        DateTime Created { get; }

        /// <summary>
        /// True once RequestAbort has been called.
        /// </summary>
        bool IsAbortRequested { get; }

        /// <summary>
        /// Asks for the sample to be aborted; the abort is a request, not immediate.
        /// </summary>
        void RequestAbort();

        /// <summary>
        /// Marks whether this sample is held in a cache.
        /// </summary>
        bool IsCached { get; set; }

        /// <summary>
        /// Ends the execution of this sample.
        /// </summary>
        void EndExecution();

        /// <summary>
        /// Puts the sample into the given state directly, without the checks of the state's
        /// transitions (used where samples are run in simulation).
        /// </summary>
        void SetSampleState(SampleState newState);
    }
}
