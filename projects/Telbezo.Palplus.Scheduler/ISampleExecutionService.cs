using System;
using System.Collections.Generic;
using System.IO;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;

namespace Telbezo.Palplus.Scheduler
{

    /// <summary>
    /// Schedules, runs, stops and aborts samples and reports progress through events. Overloads
    /// without a client id act without naming a lock holder.
    /// </summary>
    public interface ISampleExecutionService : IService
    {
        /// <summary>
        /// Builds a sample from a stored description under the given id.
        /// </summary>
        ISample CreateSample(string sampleId, SampleDescription sampleDescription);

        /// <summary>
        /// Validates calculates the schedule for the given client.
        /// </summary>
        /// <param name="clientId"> The client id from the client, that tries to validate the sampleSpace.</param>
        /// <param name="samples">The sampleSpace with could be queued to execute.</param>
        /// <exception cref="SmaInvalidArgumentException">Thrown, if the clientId is <c>null</c>, empty or the sampleSpace is <c>null</c>.</exception>
        /// <exception cref="PalInvalidOperationException">Throws, if the service is not initialized.</exception>
        /// <exception cref="PalOperationFailedException">Throws, if the scheduler is in error mode.</exception>
        /// <exception cref="NotLockHolderException">Thrown, if the caller has not the lock.</exception>
        void CalculateSchedule(string clientId, IEnumerable<ISample> samples);

        /// <summary>
        /// Removes the currently calculated schedule.
        /// </summary>
        void DeleteSchedule();
        /// <summary>
        /// Returns timing for every scheduled sample.
        /// </summary>
        ITimingInformation ReadEntireSchedule();
        /// <summary>
        /// Returns timing only for the listed sample ids; resource usage is included only on
        /// request.
        /// </summary>
        ITimingInformation ReadSchedule(IList<string> sampleIds, bool includeResources);

        /// <summary>
        /// Raised whenever the schedule changes.
        /// </summary>
        event EventHandler ScheduleUpdated;
        /// <summary>
        /// 
        /// Event is fired before a job is executed and after an action block has been executed.
        ///        {
        ///            int actionBlockId:  Id of the action bloc which has been executed.
        ///                                If this value is '0' then execution of the job started
        ///            DateTime timeStamp: Time when the execution of the action bloc finished or time when job started to execute
        ///        }
        /// </summary>
        event EventHandler<ScheduleEventArgs> ScheduleExecutionEvent;

        /// <summary>
        /// Gets the status of the last sample execution. Use this method if you need the old api that returns the old execution state.
        /// </summary>
        /// <returns>SampleExecption status</returns>
        SampleExecutionStatus GetSampleExecutionStatus();

        /// <summary>
        /// Gets the status of the last sample execution. Use this method if you need the old api that returns the old execution state
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <returns>SampleExecution status</returns>
        SampleExecutionStatus GetSampleExecutionStatus(string clientId);


        /// <summary>
        /// Gets the status of the sequence.
        /// </summary>
        /// <returns>status of the sequence</returns>
        SequenceStatus GetSequenceStatus();

        /// <summary>
        /// Gets the status of the sequence.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <returns>Status of the sequence</returns>
        SequenceStatus GetSequenceStatus(string clientId);

        /// <summary>
        /// Execute a single sample sperately.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="sample">The sample.</param>
        /// <exception cref="PalInvalidArgumentException">If the sample does not contain a schedule. To create a schedule you need to call CalculateSchedule for the sample; see <see name="ISampleExecutionService.CalculateSchedule"/> for details and more informations.</exception>
        /// <exception cref="PalInvalidOperationException"></exception>
        void ExecuteSample(string clientId, ISample sample);

        /// <summary>
        /// Executes the samples in the same execution sequence, a CO<sup>2</sup> Swap is executed.
        /// 
        /// For each client id  mentioned in the collection of samples to be executed, only one sequence can be executed in parallel.
        /// Sequences that are requested first (for a given client id) are executed first. This may lead to task aborts related to the abort behaviour of the calling clients.
        /// A task abort is done by a client, if a client encounters a critical error.
        /// While a task abort is requested, all deck adaptors that access deck adaptors which were used by the previous sequence can not be used for those samples that have not been aborted.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="samples">Collections of samples computed in advance using the <see cref="ISampleCreationService"/>.</param>
        /// <param name="useOverlappableScheduler"> False: Sequengtial Scheduler used. True: Overlapable Scheduler used</param>
        /// <exception cref="PalArgumentNullException">Thrown, if clientId or sequence is null</exception>
        /// <exception cref="PalArgumentException">Thrown, if clientId is empty.</exception>
        /// <exception cref="PalArgumentCollectionException{T}">Thrown, if the collection 'samples' contains no samples, i.e. is empty. <see cref="PalArgumentCollectionException{T}.InvalidParameters"/> is not set.</exception>
        /// <exception cref="SmaArgumentCollectionException"> Thrown, if the collection 'samples' contains invalid elements. <see cref="PalArgumentCollectionException{T}.InvalidParameters"/> is set to IList&lt;<see cref="IParameterDescription"/>&gt; for all parameters of all invalid samples.</exception>
        /// <exception cref="PalOperationFailedException">Thrown, if the scheduler or excution mechanism is in error mode.</exception>
        /// <exception cref="NotLockHolderException">Thrown, if the caller has not the lock.</exception>
        /// <exception cref="PalInvalidOperationExceptionThrown"> Thrown, if the execution of the samples is already in progress.</exception>
        void ExecuteSamples(string clientId, IEnumerable<ISample> samples, bool useOverlappableScheduler);

        /// <summary>
        /// Executes the samples in the same execution sequence, a CO<sup>2</sup> Swap is executed.
        /// 
        /// For each client id  mentioned in the collection of samples to be executed, only one sequence can be executed in parallel.
        /// Sequences that are requested first (for a given client id) are executed first. This may lead to task aborts related to the abort behaviour of the calling clients.
        /// A task abort is done by a client, if a client encounters a critical error.
        /// While a task abort is requested, all deck adaptors that access deck adaptors which were used by the previous sequence can not be used for those samples that have not been aborted.
        /// </summary>
        /// <param name="samples">Collections of samples computed in advance using the <see cref="ISampleCreationService"/>.</param>
        /// <param name="useOverlappableScheduler"> False: Sequengtial Scheduler used. True: Overlapable Scheduler used</param>
        /// <exception cref="PalArgumentNullException">Thrown, if clientId or sequence is null</exception>
        /// <exception cref="PalArgumentException">Thrown, if clientId is empty.</exception>
        /// <exception cref="PalArgumentCollectionException{T}">Thrown, if the collection 'samples' contains no samples, i.e. is empty. <see cref="PalArgumentCollectionException{T}.InvalidParameters"/> is not set.</exception>
        /// <exception cref="SmaArgumentCollectionException"> Thrown, if the collection 'samples' contains invalid elements. <see cref="PalArgumentCollectionException{T}.InvalidParameters"/> is set to IList&lt;<see cref="IParameterDescription"/>&gt; for all parameters of all invalid samples.</exception>
        /// <exception cref="PalOperationFailedException">Thrown, if the scheduler or excution mechanism is in error mode.</exception>
        /// <exception cref="NotLockHolderException">Thrown, if the caller has not the lock.</exception>
        /// <exception cref="PalInvalidOperationExceptionThrown"> Thrown, if the execution of the samples is already in progress.</exception>
        void ExecuteSamples(IEnumerable<ISample> samples, bool useOverlappableScheduler);

        /// <summary>
        /// Runs samples as one batch and returns a uint for it. When executeWithSchedule is false,
        /// samples run without a calculated schedule.
        /// </summary>
        uint ExecuteSampleBatch(string clientId, IEnumerable<ISample> samples, bool executeWithSchedule);

        #region public events

        /// <summary>
        /// This event is raised when a sample state changed according to the <see cref="SampleLibrary.SampleState"/>: execution started, aborting started, etc ...
        /// </summary>
        event EventHandler<SampleStateChangedEventArgs> SampleStateChanged;

        /// <summary>
        /// This event is raised when an entire sequence was aborted.
        /// </summary>
        event EventHandler SequenceAborted;
        /// <summary>
        /// Raised when a whole sequence starts.
        /// </summary>
        event EventHandler<SequenceEventArgs> SequenceStarted;
        /// <summary>
        /// Raised when a whole sequence finishes.
        /// </summary>
        event EventHandler<SequenceEventArgs> SequenceFinished;

        #endregion

        /// <summary>
        /// Get whether a sample can be executed or not.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <returns> TRUE if the sample can be executed. FALSE otherwise</returns>
        /// <exception cref="PalArgumentNullException">Thrown, if clientId is null</exception>
        /// <exception cref="PalArgumentException">Thrown, if clientId is empty.</exception>
        /// <exception cref="NotLockHolderException">Thrown, if the caller has not the lock.</exception>
        bool CanExecuteSample(string clientId);

        /// <summary>
        /// Get whether a sample can be executed or not.
        /// </summary>
        /// <returns> TRUE if the sample can be executed. FALSE otherwise</returns>
        bool CanExecuteSample();

		/// <summary>
        /// Gets the execution log of a sample
		/// </summary>
		/// <param name="clientId">Client id</param>
        /// <param name="sampleId">Id of sample</param>
		/// <returns>Excution log as <see cref="IExecutionLogData"/></returns>
        IExecutionLogData GetExecutionLogAsDto(string clientId, string sampleId);

        /// <summary>
        /// Gets the execution log of a sample
        /// </summary>
        /// <param name="sampleId">Id of sample</param>
        /// <returns>Excution log as <see cref="IExecutionLogData"/></returns>
        IExecutionLogData GetExecutionLogAsDto(string sampleId);

		/// <summary>
        /// <para>Gets the execution log of a sample</para>
        /// <para>The log is readable as long as no other sample is executed</para>
		/// </summary>
		/// <param name="clientId">Client id</param>
        /// <param name="sampleId">Id of sample</param>
		/// <returns>Execution log as stream</returns>
        Stream GetExecutionLog(string clientId, string sampleId);

        /// <summary>
        /// <para>Stops my samples. The currently executing sample finishes its current sceduled jobs.</para>
        /// <para>Aborting samples is immediate.</para>
        /// <para>The callee must hold the lock. Otherwise an exception will be raised.</para>
        /// </summary>
        /// 
        /// <param name="clientId">clientId of the executor</param>
        /// <exception cref="NotLockHolderException"> Thrown if the callee tries to stop a sample without having the lock</exception>
        void StopMySamples(string clientId);

        /// <summary>
        /// Same stop operation without a client id.
        /// </summary>
        void StopMySamples();

        /// <summary>
        /// <para>Aborts (kills) my samples immediately. The currently executing sample aborts its execution immediately.</para>
        /// </summary>
        /// 
        /// <param name="clientId">clientId of the executor</param>
        void AbortMySamples(string clientId);

        /// <summary>
        /// <para>Aborts (kills) my samples immediately. The currently executing sample aborts its execution immediately.</para>
        /// </summary>
        void AbortMySamples();

        /// <summary>
        /// <para>Aborts (kills) a given roles samples immediately. The currently executing sample aborts its execution immediately.</para>
        /// </summary>
        /// 
        /// <param name="roleName">roleName of the executor</param>
        void AbortTheirSamples(string roleName);

        /// <summary>
        /// <para>Aborts (kills) all samples immediately. The currently executing sample aborts its execution immediately.</para>
        /// 
        /// <para>This function can be used as a safety measure that does not require a client to be lock holder (like a safety measure to enforce a lock release by the SchedulerAdmin-Service)</para>
        /// </summary>
        void AbortAllSamples();

        /// <summary>
        /// Ask, if Cds is ready
        /// </summary>
        /// <param name="clientId">The client id that this client has.</param>
        /// <returns>true, if cds is in runstate RUN</returns>
        bool IsCdsReady(string clientId);

        /// <summary>
        /// Sets the state of Cds Application to ready.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="state">The state.</param>
        /// <exception cref="NotLockHolderException">Thrown, if the caller has not the lock.</exception>
        void SetCdsReady(string clientId, bool state);
    }
}
