/*
 * Tracks the sample jobs a client submits to a sample execution service, grouped into batches, and
 * turns the service's sample and sequence events into job states, a running-sample count, and
 * batch started and completed events. Attach subscribes to the service and records the machine
 * clock offset. RunBatch registers a batch in the shared _batches list and submits it through one
 * of three execution calls, chosen by protocol features. Each sample event passes through
 * ProcessSampleEvent, which updates the job, fetches logs on terminal states, feeds the batch's
 * state observer and may refresh sequence timing. Batch start and completion are each raised once,
 * either by the service's sequence events or by delayed fallback callbacks, with flags on the
 * batch's delay events deciding which caller wins.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler {
    internal class JobProcessor {
        #region Singleton/Constructor
        static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared by every processor instance. RunBatch uses its current value as the sequence id
        /// of single-execute and compatibility batches and then increments it, so the first such
        /// batch gets 1 and the next gets 2.
        /// </summary>
        static uint _backwardsCompatibilityBatchId = 1;

        /// <summary>
        /// Needed by the Features property, which reads protocol features from the driver whenever
        /// a driver is present.
        /// </summary>
        internal JobProcessor(PalPlusDriver driver)
        {
            if (driver == null) throw new ArgumentNullException("driver");
            _driver = driver;            
        }


        /// <summary>
        /// Leaves _driver null, so Features returns the supplied features instead, and presets the
        /// running count that HasSamplesRunning reports.
        /// </summary>
        [Obsolete("FOR TESTING ONLY!")]
        internal JobProcessor(IProtocolFeatures features, int jobsRunning) {
            _featuresTesting = features;
            this.jobsRunning = jobsRunning;
        }

        #endregion
        #region Private Members        
        /// <summary>
        /// Set by Attach and cleared by Detach. RunBatch, AbortAll, StopAll, StartCalculateSchedule
        /// and FetchResults call it directly, so Attach must run before any of them.
        /// </summary>
        private ISampleExecutionService _executionService;
        /// <summary>
        /// Count of samples treated as running. An Abort state increments it, every terminal state
        /// decrements it, and the guards in IncrementRunningSamples and DecrementRunningSamples
        /// keep it from going below zero.
        /// </summary>
        private int jobsRunning;

        /// <summary>
        /// Contains jobs created by client, each job is identfied by a unique sample id. 
        /// </summary>
        private readonly List<JobBatch> _batches = new List<JobBatch>();

        private readonly PalPlusDriver _driver;

        //FOR TESTING ONLY!
        [System.Obsolete("FOR TESTING ONLY!")]
        private readonly IProtocolFeatures _featuresTesting;

        /// <summary>
        /// Created by StartTimer after a refresh that finds a current sample, and disposed by
        /// StopTimer at the start of every refresh, so at most one timer exists at a time.
        /// </summary>
        private System.Threading.Timer oneSecondTimer;
        /// <summary>
        /// Machine clock minus local clock, measured once in Attach and passed into every timing
        /// object. For example, machine 10:00:05 and local 10:00:00 give +5 s. It stays zero when
        /// no maintenance service is given.
        /// </summary>
        private TimeSpan _palOffsetTime = TimeSpan.Zero;                        
        /// <summary>
        /// Sentinel value: the timer callback publishes nothing while the status equals Empty.
        /// </summary>
        private BatchTimingStatus _currentSequenceTimingStatus = BatchTimingStatus.Empty;        

        /// <summary>
        /// Guards the timing dictionary, the current timing status and the timer. Clear takes it
        /// while already holding the _batches lock.
        /// </summary>
        private readonly object syncSequencTimingObject = new object();
        /// <summary>
        /// Keyed by sample id. Refreshes add entries for the current and next sample, and an entry
        /// is removed as soon as its sample reports any state other than Running.
        /// </summary>
        private readonly Dictionary<string, JobTimingStatus> _activeSequenceTimingJobStatuses = new Dictionary<string, JobTimingStatus>();
        #endregion

        #region Properties       
        internal IEnumerable<JobBatch> Batches {
            get { return _batches; }
        }

        /// <summary>
        /// Lazy iterator: the _batches lock is taken when enumeration starts and is held across
        /// every yield until the enumerator finishes or is disposed, so members that lock _batches
        /// wait in the meantime.
        /// </summary>
        internal IEnumerable<JobInfo> AllJobInfos {
            get {                
                lock (_batches) {
                    foreach (JobBatch batch in _batches) {
                        foreach (var jInfo in batch) {
                            yield return (JobInfo)jInfo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Identification of the client. This is used by the API to send messages to 
        /// the right client and to tell the API which samples belong to this client.
        /// </summary>
        internal Guid ClientId { get; set; }

        /// <summary>
        /// Set only by RecoverState. HandleSampleStateChanged accepts events addressed either to
        /// ClientId or to this id.
        /// </summary>
        private Guid RecoveredClientId { get; set; }

        /// <summary>
        /// The role of which this processor works.
        /// </summary>
        public string Role { get; set; }

        /// <summary>
        /// Uses the testing features only when the processor was built by the testing constructor,
        /// which leaves _driver null.
        /// </summary>
        internal IProtocolFeatures Features {
            get {
                if (_driver == null) return _featuresTesting;
                return _driver.Features;
            }
        }
        #endregion

        #region  Event Handling
        /// <summary>
        /// Raised once for every processed sample event, and again with AffectsSequence set
        /// whenever the batch's state observer reports a change.
        /// </summary>
        internal event EventHandler<JobEventArgs> JobUpdated;

        internal event EventHandler<JobBatchEventArgs> JobBatchStarted;
        internal event EventHandler<JobBatchEventArgs> JobBatchCompleted;
        /// <summary>
        /// Raised after any sample event that leaves the running count at 0 or 1.
        /// </summary>
        internal event EventHandler IdleStateChanged;
        /// <summary>
        /// Raised after every timing refresh and once per second while the timer runs.
        /// </summary>
        internal event EventHandler<JobBatchTimingUpdatedEventArgs> JobBatchTimingUpdate;
        #endregion

        #region Attach/Detach Service events
        /// <summary>
        /// Unsubscribes the same four handlers as Detach, in case the processor is collected while
        /// still attached.
        /// </summary>
        ~JobProcessor() {
            if (_executionService != null) {                
                _executionService.SampleStateChanged -= HandleSampleStateChanged;

                _executionService.ScheduleUpdated -= OnScheduleUpdated;
                _executionService.SequenceStarted -= OnSequenceStarted;
                _executionService.SequenceFinished -= OnSequenceFinished;
             }
        }

        /// <summary>
        /// Detaches any previous service first, so handlers are never subscribed twice. Sequence
        /// events are subscribed only when the feature is active. Without them, batch completion is
        /// raised directly by CheckOnSequenceTerminalStateChanged, and batch start by the fallback
        /// in CheckForSequenceStartedFallback.
        /// </summary>
        internal void Attach(ISampleExecutionService executionService, IMachineMaintenanceService maintenanceService) {
            if (_executionService != null) {
                Detach();
            }
            _executionService = executionService;
            _palOffsetTime = TimeSpan.Zero;
            if (maintenanceService != null) {
                DateTime palDateTime = maintenanceService.GetDateTime();
                _palOffsetTime = palDateTime.Subtract(DateTime.Now);                
            }            
            _executionService.SampleStateChanged += HandleSampleStateChanged;
            _executionService.ScheduleUpdated += OnScheduleUpdated;
            if (Features.IsActive(ProtocolFeatures.OnSequenceStartedComplete)) {                
                _executionService.SequenceStarted += OnSequenceStarted;
                _executionService.SequenceFinished += OnSequenceFinished;
            }
        }


        /// <summary>
        /// Removes all four handlers, including the sequence handlers that Attach may have skipped,
        /// and resets the clock offset so the next Attach measures it again.
        /// </summary>
        internal void Detach() {
            if (_executionService != null) {
                _executionService.SampleStateChanged -= HandleSampleStateChanged;                
                _executionService.ScheduleUpdated -= OnScheduleUpdated;
                _executionService.SequenceStarted -= OnSequenceStarted;
                _executionService.SequenceFinished -= OnSequenceFinished;
                _executionService = null;
                _palOffsetTime = TimeSpan.Zero;
            }
        }
        #endregion


        /// <summary>
        /// A schedule change on the service triggers a fresh timing query.
        /// </summary>
        private void OnScheduleUpdated(object sender, EventArgs e) {
            SequenceStatusTimingUpdate();
        }


        /// <summary>
        /// Returns the last computed status. This is Empty before the first refresh and after a
        /// refresh that found no current sample.
        /// </summary>
        internal BatchTimingStatus GetJobSequenceTimingStatus() {
            return _currentSequenceTimingStatus;
        }

        /// <summary>
        /// The callback runs on a thread-pool thread, first immediately (due time 0) and then every
        /// 1000 ms. It publishes the current status while holding the timing lock, so subscribers
        /// run inside that lock.
        /// </summary>
        private void StartTimer() {
            if (oneSecondTimer == null) {
                oneSecondTimer = new Timer(a => {
                    lock (syncSequencTimingObject) {
                        if (Equals(_currentSequenceTimingStatus, BatchTimingStatus.Empty))
                            return;                        
                        OnBatchJobTimingUpate(new JobBatchTimingUpdatedEventArgs(_currentSequenceTimingStatus, _activeSequenceTimingJobStatuses.Values));
                    }
                }, null, 0, 1000);
            }
        }

        private void StopTimer() {
            if (oneSecondTimer != null) {
                oneSecondTimer.Dispose();
                oneSecondTimer = null;
            }
        }

        /// <summary>
        /// Returns zero for any sample that has no timing entry, such as one that has finished or
        /// was never reported as current or next.
        /// </summary>
        internal TimeSpan GetJobRemainingTime(string jobId) {
            JobTimingStatus jobTimingStatus;
            lock (syncSequencTimingObject) {
                if (_activeSequenceTimingJobStatuses.TryGetValue(jobId, out jobTimingStatus))
                    return jobTimingStatus.RemainingTime;
            }
            return TimeSpan.Zero;
        }

        /// <summary>
        /// The outer lock only stops the timer and queues the query. The query itself runs on a
        /// background task, and its result is applied under the same lock, taken again inside the
        /// task. An ArgumentException disables the feature for every later call. Any other
        /// exception is only logged. In both cases the timer stays stopped until a later refresh
        /// succeeds.
        /// </summary>
        private void SequenceStatusTimingUpdate() {
            // Maybe the Service is not attached at all, so directly return.
            if (_executionService == null) return;

            // Do not run GetSequenceStatus at all if the feature is not supported by the scheduler
            if (!Features.IsActive(ProtocolFeatures.SequenceStatusTimings)) return;
            
            lock (syncSequencTimingObject) {
                StopTimer();
                Task.Factory.StartNew(() => {
                    SequenceStatus sequenceState = null;

                    try {
                        sequenceState = _executionService.GetSequenceStatus();
                    } catch (ArgumentException argExc) {
                        // if the function fails at all, disable future function calls.
                        Features.Disable(ProtocolFeatures.SequenceStatusTimings);
                        logger.TraceException("SequenceTimingStatusUpdate function failed. " + argExc.Message, argExc);
                        return;
                    } catch (Exception exc) {
                        logger.TraceException("SequenceTimingStatusUpdate function failed. " + exc.Message, exc);                        
                        return;
                    }

                    lock (syncSequencTimingObject) {
                    // A null status or a missing current sample resets the status to Empty and
                    // does not restart the timer, so the per-second updates stop.
                    if (sequenceState != null && sequenceState.CurrentSample != null) {
                        
                        // Current Job Timing update
						JobTimingStatus currentJobTiming = BatchTimingStatus.Empty.CurrentJobTiming;
						// Without a sample id, the Empty status's placeholder timing is used. The
						// first refresh that sees an id creates its entry from the full sample,
						// and later refreshes only move its end time.
						if (!string.IsNullOrEmpty(sequenceState.CurrentSample.SampleId)) {
							if (!_activeSequenceTimingJobStatuses.TryGetValue(sequenceState.CurrentSample.SampleId, out currentJobTiming)) {
								currentJobTiming = new JobTimingStatus(_palOffsetTime, sequenceState.CurrentSample);
								_activeSequenceTimingJobStatuses[sequenceState.CurrentSample.SampleId] = currentJobTiming;
							}
							else {
								currentJobTiming.UpdateTime(sequenceState.CurrentSample.EndTime);							
							}
						}


                        // Next Job Timing Update
						JobTimingStatus nextJobTiming = BatchTimingStatus.Empty.CurrentJobTiming;
						// The next sample's entry is built from its id, the offset and its end
						// time alone, and is updated the same way on later refreshes.
						if (sequenceState.NextSample != null && !string.IsNullOrEmpty(sequenceState.NextSample.SampleId)) {
							if (!_activeSequenceTimingJobStatuses.TryGetValue(sequenceState.NextSample.SampleId, out nextJobTiming)) {
								nextJobTiming = new JobTimingStatus(sequenceState.NextSample.SampleId, _palOffsetTime, sequenceState.NextSample.EndTime);
								_activeSequenceTimingJobStatuses[sequenceState.NextSample.SampleId] = nextJobTiming;
							}
							else {
								nextJobTiming.UpdateTime(sequenceState.NextSample.EndTime);								
							}
						}
						// A new status object is built on every refresh, and the timer is
						// restarted because the refresh began by stopping it.
						_currentSequenceTimingStatus = new BatchTimingStatus(_palOffsetTime, sequenceState.EndTime, currentJobTiming, nextJobTiming);
                        StartTimer();
                    }
                    else {
                        _currentSequenceTimingStatus = BatchTimingStatus.Empty;                        
                    }
                    logger.Debug("SequenceTimingStatusUpdate {0}", _currentSequenceTimingStatus);
                    // Raised on every refresh, whether the status is Empty or not. The
                    // dictionary's Values collection is passed as it is.
                    OnBatchJobTimingUpate(new JobBatchTimingUpdatedEventArgs(_currentSequenceTimingStatus,
                                                                                         _activeSequenceTimingJobStatuses.Values));                    
                    }
                });                
            }            
        }

        /// <summary>
        /// True while the count is above zero. Only the Abort state raises the count, and terminal
        /// states lower it.
        /// </summary>
        public bool HasSamplesRunning {
            get { return jobsRunning > 0; }
        }


        private void OnJobUpdated(JobEventArgs args) {
            if (JobUpdated != null) {
                JobUpdated(this, args);
            }
        }

        private void OnBatchJobTimingUpate(JobBatchTimingUpdatedEventArgs args) {
            if (JobBatchTimingUpdate != null) {
                JobBatchTimingUpdate(this, args);
            }
        }

        private void OnIdleStateChanged() {
            if (IdleStateChanged != null) {
                IdleStateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handle event, that the status of a job has changed.
        /// </summary>
        private void HandleSampleStateChanged(object sender, SampleStateChangedEventArgs sampleStateEventArgs) {
            // Client ids are compared by their string form. An event that matches neither the
            // current nor the recovered id is logged and dropped.
            if (sampleStateEventArgs == null) throw new ArgumentNullException("sampleStateEventArgs");           
            if (sampleStateEventArgs.ClientId != ClientId.ToString()) {
                if (sampleStateEventArgs.ClientId != RecoveredClientId.ToString()) {
                    logger.Warn("HandleSampleStateChanged from different client! This {0}, Taget {1}, Recovered {2}", ClientId, sampleStateEventArgs.ClientId, RecoveredClientId);
                    return;
                }
            }
            ProcessSampleEvent(sampleStateEventArgs);
        }

        /// <summary>
        /// Only batches whose sequence id came from ExecuteSampleBatch (IsRoboBatchId) can match.
        /// Single-sample batches are ignored because they raise completion themselves, and batches
        /// whose samples are not all finished are ignored as well.
        /// </summary>
        private void OnSequenceFinished(object sender, SequenceEventArgs e) {            
            logger.Trace("OnSequenceFinished [" + e.SequenceId + "] event received.");
            JobBatch batch;
            lock (_batches) {
                // The stored id is widened through ulong to long so it compares with the event's
                // sequence id.
                batch = _batches.FirstOrDefault(b => b.IsRoboBatchId && (long)(ulong)b.SequenceId == e.SequenceId);
            }
            if (batch == null) {
                logger.Error("OnSequenceFinished:Cannot find batch for ID [" + e.SequenceId + "]!");
                return;
            }
            if (batch.SingleSampleBatchMode) {
                logger.Warn("Ignoring OnSequenceFinished for SingleSampleBatchMode. " + batch);
                return;
            }
            if (!batch.HasCompleted) {
                logger.Warn("Ignoring OnSequenceStarted for not completed batch. " + batch);
                return;
            }
            HandleSequenceFinished(batch);
        }

        /// <summary>
        /// When nothing is subscribed to JobBatchCompleted, the whole body is skipped: no flag is
        /// set and no garbage collection runs. Exceptions are logged and never reach the caller.
        /// </summary>
        private void HandleSequenceFinished(JobBatch batch) {
            if (batch == null) throw new ArgumentNullException("batch");
            if (JobBatchCompleted != null) {
                try {
                    // Synchronize BatchFinished Event with the last Callback JobUpdated event.
                    lock (batch.FinalCompleteDelayEvent) {
                        // The check and the flag update are done under the delay event's lock, so
                        // the service event and the fallback callback cannot both raise
                        // completion. The first caller sets the flag and cancels any pending
                        // callback, and every later caller returns here.
                        if (batch.FinalCompleteDelayEvent.FinalHasCompletedEventSent) {
                            logger.Trace("HandleSequenceFinished: ({1})  Already Started: JobInfoBatch [{0}] has been started. ", batch, batch.FinalCompleteDelayEvent.TimeSinceInitiated);
                            //already started. Ignore!
                            return;
                        }
                        batch.FinalCompleteDelayEvent.FinalHasCompletedEventSent = true;
                        batch.FinalCompleteDelayEvent.CancelCallBack();
                    }
                    logger.Debug("HandleSequenceFinished: ({1})  JobInfoBatch [{0}] has finsihed. ", batch, batch.FinalCompleteDelayEvent.TimeSinceInitiated);
                    if (JobBatchCompleted != null)
                        JobBatchCompleted(this, new JobBatchEventArgs(batch));
                    // Runs after each completed batch, so old batches are removed only when a
                    // later batch completes.
                    BatchGarbageCollector();

                } catch (Exception exc) {
                    logger.Error("HandleSequenceFinished:Error on Batch [" + batch + "]! " + exc.Message, exc);
                }
            }
        }

        /// <summary>
        /// Removes and disposes batches that have completed and whose final event was sent more
        /// than 60 minutes ago. For example, a batch finished 61 minutes ago is removed, while one
        /// finished 59 minutes ago stays until the next completion. The loop walks a copy of the
        /// list so that removing items is allowed.
        /// </summary>
        private void BatchGarbageCollector() {
            lock (_batches) {
                // on HandleSequenceFinished maybe delete older batchs.
                foreach (JobBatch batch in _batches.ToList()) // handle copy for enumeration, during modification
                {
                    logger.Debug("BatchGarbageCollector: Batch {0}, Completed Sicne:{1}", batch, batch.FinalCompleteDelayEvent.TimeSinceFinalEventSent);
                    var diff = TimeSpan.FromMinutes(60);
                    if (batch.HasCompleted && batch.FinalCompleteDelayEvent.TimeSinceFinalEventSent > diff) {
                        logger.Debug("GarbageCollect and Dispose Batch {0}", batch.BatchId);
                        _batches.Remove(batch);
                        batch.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Feeds every state change to the batch's observer. Once the observer counts as
        /// terminated, the handler is unsubscribed so that later terminal states raise nothing
        /// more.
        /// </summary>
        private void CheckForTerminalSequenceStatus(JobInfo jobInfo, SampleState newState) {
            lock (_batches) {
                var jInfoBatch = (JobBatch)jobInfo.Batch;
                jInfoBatch.StateObserver.UpdateSampleState(jobInfo, newState);
                if (jInfoBatch.StateObserver.Terminated) {
                    // unregister again, but watch once on all terminal states.
                    jInfoBatch.StateObserver.StateChanged -= CheckOnSequenceTerminalStateChanged;
                }
            }
        }

        /// <summary>
        /// The observer's first terminal state marks it terminated. Completion is then raised
        /// immediately when sequence events are unsupported or the batch runs in single-sample
        /// mode. Otherwise a fallback callback is armed once, in case the service's finished event
        /// never arrives.
        /// </summary>
        private void CheckOnSequenceTerminalStateChanged(object sender, SequenceStateEventArgs args) {                        
            OnJobUpdated(new JobEventArgs(args.JobInfo) { AffectsSequence = true });
            if (args.SequenceTerminated) {                
                // Save as process Done ... or Abort.
                var observer = sender as SequenceStateObserver;
                if (observer != null)
                    observer.Terminated = true; // this will end on new Terminal state, the observer and set "CheckOnSequenceTerminalStateChanged" to ignore
                // on following terminal states.
                // if in process.
                var batch = (JobBatch)args.JobInfo.Batch;
                if (!Features.IsActive(ProtocolFeatures.OnSequenceStartedComplete) || batch.SingleSampleBatchMode) {
                    var builder = new StringBuilder();
                    if (!Features.IsActive(ProtocolFeatures.OnSequenceStartedComplete))
                        builder.Append("Backward Compability (2.2,2.3) for SequenceComplete event");
                    if (batch.SingleSampleBatchMode)
                        builder.Append(" ,SingleSampleBatchMode");
                    logger.Info("Using Simulated OnSequenceFinished because of :" + builder);
                    // do not wait on-SequenceFinished event.
                    HandleSequenceFinished(batch);
                } else {
                    // start a timeout for coming back when this event getting lost for any obscure reason.                    
                    // Check for !batch.FinalCompleteDelayEvent.IsCanceled because of SingleSampleBatchMode.                    
                    if (!batch.FinalCompleteDelayEvent.IsInitiated) {                        
                            // Canceled means HandleSequenceFinished has already run through the
                            // service event, since it cancels the callback when it sets its flag,
                            // so no fallback is needed.
                            if (batch.FinalCompleteDelayEvent.IsCanceled) {                            
                                logger.Warn("Fallback:The Batch FinalCompleteDelayEvent is already Canceled " + batch);
                                return;
                            }
                            batch.FinalCompleteDelayEvent.InitiateDelayedCallback(() =>
                            {
                                var jInfo = args.JobInfo;
                                var b = batch;                                
                                logger.Debug("Fallback:OnSequenceTerminalStateChanged " + jInfo );
                                HandleSequenceFinished(b);
                            });                        
                    }
                }
            }
        }

       

        /// <summary>
        /// Called for every sample event of a batch. The first call arms a delayed call to
        /// HandleOnSequenceStarted, and every later call returns at the IsInitiated check.
        /// </summary>
        private void CheckForSequenceStartedFallback(JobInfo jInfo) {            
            var batch = (JobBatch)jInfo.Batch;
            if (batch == null) {
                logger.Error("CheckForSequenceStartedFallback:No batch given for " + jInfo);
                return;
            }
            // start a timeout for coming back when this event getting lost for any obscure reason.            
            if (batch.FinalStartedDelayEvent.IsInitiated)
                return;  // no fallback
            
                // Canceled means HandleOnSequenceStarted already ran, so the start event was
                // already raised.
                if (batch.FinalStartedDelayEvent.IsCanceled) {                
                    logger.Warn("Fallback:The Batch FinalStartedDelayEvent is already Canceled " + batch);
                    return;
                }
                batch.FinalStartedDelayEvent.InitiateDelayedCallback(() =>
                {
                    var jInfoTemp = jInfo;
                    var b = batch;
                    logger.Trace("Fallback:CheckForSequenceStarted in behalf of :" + jInfoTemp);
                    HandleOnSequenceStarted(b);
                });            
		}
       


        /// <summary>
        /// Uses the same batch lookup and single-sample rule as OnSequenceFinished, but does not
        /// require the batch to have completed.
        /// </summary>
        private void OnSequenceStarted(object sender, SequenceEventArgs e) {                        
            logger.Trace("OnSequenceStarted [" + e.SequenceId + "] event received.");
            JobBatch batch;
            lock (_batches) {
                batch = _batches.FirstOrDefault(b => b.IsRoboBatchId && (long)(ulong)b.SequenceId == e.SequenceId);
            }
            if (batch == null) {
                logger.Error("OnSequenceStarted: Cannot find batch for ID [" + e.SequenceId + "]!");
                return;
            }          
            if (batch.SingleSampleBatchMode) {
                logger.Warn("Ignoring OnSequenceStarted for SingleSampleBatchMode. " + batch);
                return;
            }
            HandleOnSequenceStarted(batch);
        }


        /// <summary>
        /// Same once-only pattern as HandleSequenceFinished. Here, however, the flag is set and the
        /// callback canceled even when nothing is subscribed to JobBatchStarted.
        /// </summary>
        private void HandleOnSequenceStarted(JobBatch batch) {
            if (batch == null) throw new ArgumentNullException("batch");
            try {
				// Synchronize BatchStarted with Last JobUpdated Event.
                lock(batch.FinalStartedDelayEvent) {
                  if (batch.FinalStartedDelayEvent.FinalHasCompletedEventSent) {
                    logger.Trace("HandleOnSequenceStarted: ({1}) Already started: JobInfoBatch [{0}]", batch, batch.FinalStartedDelayEvent.TimeSinceInitiated);
                    //already started. Ignore!
                    return;
                  }
                  batch.FinalStartedDelayEvent.FinalHasCompletedEventSent = true;
                  batch.FinalStartedDelayEvent.CancelCallBack();
                }
              logger.Debug("HandleOnSequenceStarted: ({1})  JobInfoBatch [{0}] has been started. ", batch, batch.FinalStartedDelayEvent.TimeSinceInitiated);
              if (JobBatchStarted != null)
                    JobBatchStarted(this, new JobBatchEventArgs(batch));
            } catch (Exception exc) {
                logger.Error("Error on Batch [" + batch + "]! " + exc.Message, exc);
            }
        }

        /// <summary>
        /// Maps service states to job states. Initialized, Removed, Discarded and Aborted become
        /// Aborted, Done becomes Done and Refused becomes Refused, and all of these fetch results
        /// and count as terminal. Abort becomes Queued and counts the sample as running again.
        /// Running becomes Running and forces a timing refresh. Stopped and unknown states leave
        /// the job unchanged.
        /// </summary>
        private void ProcessSampleEvent(SampleStateChangedEventArgs e) {
            string jobId = e.SampleId;
            // Get job for process
            var jobInfo = (JobInfo)GetJobInfo(jobId);
            if (jobInfo == null) {
                logger.Warn("The Job '{0}' to process is not existing!", jobId);
                return;
            }
            logger.Trace("Receiving state '{0}' for job {1}.", e.NewState, jobId);
            bool finishedByTerminalState = false;
            SampleState newSampleState = e.NewState;
            bool updateSequenceTimingStatus = false;
            // Any state other than Running drops the sample's timing entry. If an entry was
            // actually removed, the timing is refreshed afterwards.
            if (newSampleState != SampleState.Running) {
                lock (syncSequencTimingObject) updateSequenceTimingStatus = _activeSequenceTimingJobStatuses.Remove(jobId);
            }
            try {
                // Process depending on job's state.
                switch (newSampleState) {
                    case SampleState.Created:
                        // Wait for next state change, no Running samples are in 'Created' state.
                        UpdateState(jobId, PalPlusSampleState.Created);
                        break;
                    case SampleState.Initialized:
                        finishedByTerminalState = true;
                        FetchResults(e);
                        UpdateState(jobId, PalPlusSampleState.Aborted);
                        break;
                    case SampleState.Removed:
                        finishedByTerminalState = true;
                        FetchResults(e);
                        UpdateState(jobId, PalPlusSampleState.Aborted);
                        break;
                    case SampleState.Done:
                        finishedByTerminalState = true;
                        FetchResults(e);
                        UpdateState(jobId, PalPlusSampleState.Done);
                        break;
                    // The sample is shown as waiting again and is added back to the running count.
                    case SampleState.Abort: {
                        IncrementRunningSamples();
                        UpdateState(jobId, PalPlusSampleState.Queued);
                    }
                    break;
                    case SampleState.Refused:
                        finishedByTerminalState = true;        
                        FetchResults(e);
                        UpdateState(jobId, PalPlusSampleState.Refused);
                        break;
                    case SampleState.Running:
                        UpdateState(jobId, PalPlusSampleState.Running);
                        updateSequenceTimingStatus = true;        
                        break;
                    case SampleState.Discarded:
                    case SampleState.Aborted:
                        finishedByTerminalState = true;
                        FetchResults(e);
                        UpdateState(jobId, PalPlusSampleState.Aborted);
                        break;
                    case SampleState.Stopped:
                        // Wait for next state change, no Running samples are in 'Stopped' state.
                        break;
                    default:
                        logger.Trace("Job state received that is not known: {0}", e.NewState);
                        break;
                }
            } finally {                                
                // Runs even if fetching or updating throws. The count is decremented before the
                // idle check so that check sees the new value. JobUpdated is raised before the
                // observer is fed, so subscribers see the job change before any batch-level event.
                // For example, a running count going from 2 to 1 or from 1 to 0 raises
                // IdleStateChanged.
                if (finishedByTerminalState) {
                    DecrementRunningSamples();
                }
                CheckForSequenceStartedFallback(jobInfo);
                OnJobUpdated(new JobEventArgs(jobInfo));
                CheckForTerminalSequenceStatus(jobInfo, newSampleState);
                if (updateSequenceTimingStatus)
                    SequenceStatusTimingUpdate();
                if (jobsRunning == 0 || jobsRunning == 1)
                    OnIdleStateChanged();
            }
        }

        /// <summary>
        /// The check and the interlocked update are separate steps, and the guard is what keeps the
        /// count from going below zero.
        /// </summary>
        private void IncrementRunningSamples() {
            if (jobsRunning >= 0)
                Interlocked.Increment(ref jobsRunning);
        }

        private void DecrementRunningSamples() {
            if (jobsRunning > 0)
                Interlocked.Decrement(ref jobsRunning);
        }


        public void RecoverState(Guid clientId) {
            // Resets the running count and drops all batches and timing entries; the given client
            // id is kept so that its sample events are still accepted.
            RecoveredClientId = clientId;
            Interlocked.Exchange(ref jobsRunning, 0);            
            Clear();
        }

        /// <summary>
        /// The batch is linked to this processor but not registered. Only RunBatch adds it to
        /// _batches and subscribes its observer.
        /// </summary>
        public JobBatch CreateBatch(bool singleSample) {
            var batch = new JobBatch(this) {
                                               SingleSampleBatchMode = singleSample
                                           };
            return batch;
        }

        /// <summary>
        /// Send job batch to scheduling service.
        /// </summary>
        public void RunBatch(JobBatch batch) {            
            // Registration and submission happen under the _batches lock. Single-sample mode is
            // turned off when the firmware lacks sequence events or the queue needs overlapping.
            // After that, one of three paths runs: single execute, the batch call, or the
            // compatibility call.
            lock (_batches) {
                logger.Debug("Start RunBatch");                
                batch.InitializeStart();   
                //Track batch start and completion.                
                batch.StateObserver.StateChanged += CheckOnSequenceTerminalStateChanged;
                // Currently we do not support different clients.
                _batches.Add(batch);

                if (batch.SingleSampleBatchMode) {
                    if (!Features.IsActive(ProtocolFeatures.OnSequenceStartedComplete)) {
                        batch.SingleSampleBatchMode = false;
                        logger.Warn("The FirmWare does not support optimized Single Execute method. Using default way.");
                    }
                    if (batch.QueueNeedsOverlapping) {
                        batch.SingleSampleBatchMode = false;
                        logger.Warn("Overlappable Method cannot run in optimized Single Execute method. Using default way.");
                    }
                }

                if (batch.SingleSampleBatchMode) {                    
                    try {
                        logger.Info("RunBatch - Using optimized Single Execute");
                        // Only the first sample of the batch is sent. If the call throws, the
                        // batch falls back to the batch or compatibility path below.
                        _executionService.ExecuteSample(ClientId.ToString(), batch.ToSamples().FirstOrDefault());
                        batch.SetSequencId(JobBatch.SequenceIdType.SingleExecute, _backwardsCompatibilityBatchId++);
                        return;
                    } catch (Exception exc) {
                        logger.Error("Cannot execute singe Sample!" + exc);
                        batch.SingleSampleBatchMode = false;
                        logger.Warn("The FirmWare does not support optimized Single Execute method. Using default way.");
                        //proceed with ExecuteSampleBatch for robotic 
                    }
                }
                if (Features.IsActive(ProtocolFeatures.OnSequenceStartedComplete)) {
                    // Using a New Batch mechanism
                    uint retval = _executionService.ExecuteSampleBatch(ClientId.ToString(), batch.ToSamples(), batch.QueueNeedsOverlapping);
                    // A zero return means the service did not run the batch, so the compatibility
                    // path below is used instead.
                    if (retval != 0) {
                        batch.SetSequencId(JobBatch.SequenceIdType.Batch, retval);
                        logger.Info("RunBatch - Staring new Batch [{0}]", batch.BatchId);
                        return;
                    }
                    logger.Warn("RunBatch - ExecuteSampleBatch not implemented");
                    // Using the backwards compatible function to run the queue
                    // Supporting Scheduler, that doesn't have the updated ExecuteSampleBatch Function.
                }
                logger.Warn("RunBatch - Using backwards compability mode as Firmware doesn't support SampleBatches.");
                // The id is assigned from the shared counter before the samples are submitted.
                batch.SetSequencId(JobBatch.SequenceIdType.Compability, _backwardsCompatibilityBatchId++);
                _executionService.ExecuteSamples(ClientId.ToString(), batch.ToSamples(), batch.QueueNeedsOverlapping);
            }
        }

        /// <summary>
        /// Forwards the samples together with this client's id, and requires an attached service.
        /// </summary>
        internal void StartCalculateSchedule(IEnumerable<ISample> sampleList) {
            _executionService.CalculateSchedule(ClientId.ToString(), sampleList);
        }


        /// <summary>
        /// Waits on a snapshot of the batches, one after another, with a limit of 20000 for each,
        /// so the total wait grows with the number of unstarted batches. A further 100 ms sleep
        /// follows.
        /// </summary>
        private void WaitForBatchesStarted() {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            // wait until all batches are started.
            List<JobBatch> batches;
            lock (_batches) {
                batches = _batches.ToList();
            }
            foreach (var batch in batches) {
                batch.WaitToBeStarted(20000);
            }
            Thread.Sleep(100);
            logger.Debug("WaitForBatchesStarted: Wait time {0} ms", watch.Elapsed.TotalMilliseconds);

        }
        /// <summary>
        /// Does nothing while ClientId still has its default value. Otherwise it waits for the
        /// batches to start and then asks the service to abort.
        /// </summary>
        public void AbortAll() {
            // only abort, if any sample is running.
            if (ClientId != Guid.Empty) {
                logger.Warn("AbortRun requested. Id:" + ClientId + " role=" + Role);
                lock (_batches) {
                }
                WaitForBatchesStarted();

                // The Scheduler was enhanced to Abort All, not only "my" samples in its queue.
                _executionService.AbortAllSamples();
                logger.Debug("AbortRun executed Id:" + ClientId + " role=" + Role);
            }
        }

        /// <summary>
        /// Like AbortAll, but only this client's samples are stopped, selected by its id.
        /// </summary>
        public void StopAll() {
            // only stops, if any sample is running.
            if (ClientId != Guid.Empty) {
                logger.Warn("StopRun requested. Id:" + ClientId);
                lock (_batches) {
                }
                WaitForBatchesStarted();
                _executionService.StopMySamples(ClientId.ToString());
                logger.Debug("StopRun executed. Id:" + ClientId);

            }
        }


        /// <summary>
        /// Returns true, if a sample with the given id is part of the jobs storage.
        /// </summary>
        /// <param name="sampleId">Id identifying the sample.</param>
        /// <returns>True, if a sample with the given id is part of the jobs storage.</returns>
        public bool HasSample(string sampleId) {
            lock (_batches) {
                foreach (var batch in _batches)                
                    if (batch.HasSample(sampleId))
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Get job info for a given sample id.
        /// </summary>
        /// <param name="sampleId">Id of sample.</param>
        /// <returns>Job info object, containing all information necessary for processing.</returns>
        public IJobInfo GetJobInfo(string sampleId) {
            // Scans the batches in order and returns the first match, or null when no batch holds
            // the id. ProcessSampleEvent, UpdateState and FetchResults each call it for the same
            // event.
            lock(_batches){
                foreach(var batch in _batches){
                    IJobInfo jInfo = batch.GetJobInfo(sampleId);
                    if (jInfo != null)
                        return jInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Updates the state for a given job.
        /// </summary>
        /// <param name="jobId">Id of the job which state must be changed.</param>
        /// <param name="newState">The new state of the job.</param>
        private void UpdateState(string jobId, PalPlusSampleState newState) {
            // Get job for update.
            var jobInfo = (JobInfo)GetJobInfo(jobId);
            // A missing job is only logged, so a job removed by Clear or RecoverState in the
            // meantime is skipped without error.
            if (jobInfo == null) {
                logger.Warn("The Job '{0}' to update the State is not existing!", jobId);
                return;
            }
            jobInfo.JobState = newState;
            logger.Trace("State for job '{0}' changed to '{1}'.", jobId, newState);
        }

        /// <summary>
        /// Fetches execution results from underlying service and converts them in processor's data model.
        /// </summary>
        /// <param name="args">The event args that defines the sample run that has caused this fetch.</param>
        private void FetchResults(SampleStateChangedEventArgs args) {
            // A non-empty invalid reason is copied onto the job for every terminal state. A
            // Removed sample gets a fixed message and no log fetch. Only PalException,
            // CommunicationException and TimeoutException are turned into a processing error. Any
            // other exception propagates to ProcessSampleEvent, whose finally block still runs. A
            // null log leaves the job unchanged.
            var jobInfo = (JobInfo)GetJobInfo(args.SampleId);
            if (jobInfo == null) {
                logger.Error("Cannot fetch JobInfo '{0}' object because this client doesn't know about this job.", args.SampleId);
                return;
            }


            //in case of scheduler state refused, it contains the sample with all its events, to determine the specific reason.
            if (!string.IsNullOrEmpty(args.InvalidReason)) {
                jobInfo.ValidationError = args.InvalidReason;
            }
            if (args.NewState != SampleState.Removed) {
                Exception exception = null;
                try {
                    // Fetch data from service
                    IExecutionLogData data = _executionService.GetExecutionLogAsDto(ClientId.ToString(), args.SampleId);
                    // Convert fetched protocol from service protocol layer to common layer
                    if (data != null)
                        jobInfo.SetExecutionLog(data);
                } catch (PalException exc) {
                    exception = exc;
                } catch (System.ServiceModel.CommunicationException exc) {
                    exception = exc;
                } catch (TimeoutException exc) {
                    exception = exc;
                }
                if (exception != null) {
                    jobInfo.ProcessingError = "Error while loading execution logs.";
                }
            } else {
                jobInfo.ProcessingError = "Sample was deleted because a previous sample terminated with an error.";
            }
            logger.Trace("Job terminated: " + jobInfo);
        }

        /// <summary>
        /// Clears all jobs in job storage.
        /// </summary>
        public void Clear() {
            // Each batch is disposed before the list is emptied. The timing lock is taken inside
            // the _batches lock, and the timing dictionary is cleared so that no remaining time
            // refers to removed jobs.
            lock (_batches) {
                foreach (var batch in _batches)
                    batch.Dispose();
                _batches.Clear();
                lock (syncSequencTimingObject) _activeSequenceTimingJobStatuses.Clear();
            }
        }

        /// <summary>
        /// Adds the batch and starts it without taking the lock, subscribing the observer, or
        /// submitting it to any service.
        /// </summary>
        [Obsolete("For Testing only")]
        internal void AddBatchForTesting(JobBatch batch) {
            _batches.Add(batch);
            batch.InitializeStart();
        }
    }
}
