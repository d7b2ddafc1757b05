namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using NLog;
    using Telbezo.Palplus.SampleLibrary.Resources;
    using Telbezo.Palplus.SampleLibrary.SampleStatus;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// A sample: a script run with the method's and the sample list's parameters, in a context of
    /// its own, going through the states Queued, Parsed, Running and one of the final states.
    /// </summary>
    /// <remarks>
    /// A new sample has a context with its own error logger, an execution log kept in memory and a
    /// visitor environment; the machine access, the scheduler controller, the scheduler settings
    /// and the batch (with its activity scheduler) are given by whoever runs it.
    /// <see cref="Execute"/> runs the script to its end; <see cref="BeginExecute"/> runs it on a
    /// thread of its own, stopping at each WaitOverlap until it is called again.
    /// </remarks>
    internal sealed class Sample : ISample
    {
        private const int ExecutionLogLinesInMemory = 500;

        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.Implementation.Sample");

        private readonly object syncRoot = new object();
        private SampleStatusBase status;
        private SampleExecutionStrategy synchronousStrategy;
        private SampleExecutionStrategy asynchronousStrategy;
        private bool disposed;

        public Sample(
            string sampleId,
            string displayName,
            IScriptSource source,
            string methodName,
            string methodHash,
            IEnumerable<IScriptParameter> methodParameters,
            IEnumerable<IScriptParameter> sampleParameters,
            ScriptReturnValueType returnValueType,
            bool hasToWaitForChromatographBeforeStart,
            bool hasToWaitForCdsBeforeStart)
        {
            if (string.IsNullOrEmpty(sampleId))
            {
                throw new ArgumentException("is null or empty", "sampleId");
            }

            this.SampleId = sampleId;
            this.DisplayName = displayName;
            this.Created = DateTime.Now;

            var plainTextSource = source as PlainTextScriptSource;
            var encryptedSource = source as EncryptedScriptSource;
            this.script = new SampleScript
                          {
                              Source = source,
                              PlainTextScript = plainTextSource != null ? plainTextSource.Data ?? string.Empty
                                  : encryptedSource != null ? encryptedSource.DecryptedData ?? string.Empty
                                  : string.Empty,
                              MethodName = methodName,
                              MethodHash = methodHash,
                              MethodParameters = (methodParameters ?? Enumerable.Empty<IScriptParameter>()).ToList(),
                              SampleListParameters = (sampleParameters ?? Enumerable.Empty<IScriptParameter>()).ToList(),
                              ReturnValueType = returnValueType ?? ScriptReturnValueType.None
                          };

            var errorLogger = new ErrorLogger();
            var executionLogger = new SampleExecutionMemoryLogger(ExecutionLogLinesInMemory, string.Empty, sampleId, methodName, null, 0, false, false);
            var context = new SampleContext(this)
                          {
                              ErrorLogger = errorLogger,
                              ExecutionLogger = executionLogger,
                              ClientId = string.Empty,
                              HasToWaitForChromatographBeforeStart = hasToWaitForChromatographBeforeStart,
                              HasToWaitForCdsBeforeStart = hasToWaitForCdsBeforeStart
                          };
            context.Environment = new VisitorEnvironment(errorLogger)
                                  {
                                      SampleId = sampleId,
                                      ClientId = string.Empty,
                                      ScriptParameters = this.script.SampleListParameters,
                                      ExecutionLogger = executionLogger,
                                      AvailableOverlappingResources = new IOverlappingResource[0]
                                  };
            this.Context = context;

            this.status = new SampleQueued(this);
        }

        private readonly SampleScript script;

        public event Action<ISample> SampleTerminated;

        public event Action<ISample, SampleState, SampleState, DateTime> SampleStateChanged;

        public event Action<ISample> ExecutionLogClosing;

        public string SampleId { get; private set; }

        public string DisplayName { get; set; }

        public SampleState State
        {
            get { return this.Status.State; }
        }

        public SampleStatusBase Status
        {
            get { lock (syncRoot) { return this.status; } }
        }

        public bool IsTerminated
        {
            get { return this.State.IsFinal(); }
        }

        public ISampleScript Script
        {
            get { return this.script; }
        }

        public ISampleContext Context { get; set; }

        public ISampleBatch Batch { get; set; }

        public DateTime Created { get; private set; }

        public bool IsAbortRequested { get; private set; }

        public bool IsCached { get; set; }

        public FileInfo ExecutionLog { get; set; }

        /// <summary>
        /// Replaces the status object; a change of state is announced, and reaching a final state
        /// also as termination.
        /// </summary>
        public void ChangeStatus(SampleStatusBase newState)
        {
            if (newState == null)
            {
                throw new ArgumentNullException("newState");
            }

            SampleStatusBase oldState;
            lock (syncRoot)
            {
                oldState = this.status;
                this.status = newState;
            }

            if (oldState.State == newState.State)
            {
                return;
            }

            logger.Debug(string.Format(CultureInfo.InvariantCulture, "Sample '{0}': {1} -> {2}", this.SampleId, oldState.State, newState.State));
            var stateChanged = this.SampleStateChanged;
            if (stateChanged != null && !newState.State.OmitNotification())
            {
                stateChanged(this, oldState.State, newState.State, DateTime.Now);
            }

            var terminated = this.SampleTerminated;
            if (newState.State.IsFinal() && terminated != null)
            {
                terminated(this);
            }
        }

        public void SetSampleState(SampleState newState)
        {
            this.ChangeStatus(CreateStatus(newState));
        }

        public void Refuse(string reason)
        {
            if (this.State.IsFinal())
            {
                return;
            }

            this.script.InvalidReason = reason;
            if (this.Context != null && this.Context.ExecutionLogger != null)
            {
                this.Context.ExecutionLogger.Summary("Sample refused: " + reason);
            }
            this.ChangeStatus(new SampleRefused(this));
        }

        /// <summary>
        /// A sample not yet running is deleted at once; a running sample is stopped at its next
        /// activity (a running activity is asked to abort).
        /// </summary>
        public void RequestAbort()
        {
            this.IsAbortRequested = true;
            if (this.State.IsFinal())
            {
                return;
            }

            if (this.State != SampleState.Running)
            {
                this.Status.Abort();
                return;
            }

            var environment = this.Context.Environment;
            if (environment != null)
            {
                environment.AbortRequest = AbortRequest.User;
                if (environment.ActivitySession != null && !environment.CriticalSection)
                {
                    environment.ActivitySession.RequestAbort(false);
                }
            }

            var strategy = this.asynchronousStrategy;
            if (strategy != null)
            {
                strategy.Abort();
            }
        }

        /// <summary>
        /// Runs the script to its end on the calling thread.
        /// </summary>
        public void Execute()
        {
            this.GetStrategy(false).Run(this);
            if (this.asynchronousStrategy == null)
            {
                this.EndExecution();
            }
        }

        /// <summary>
        /// Starts the script on a thread of its own, or lets it go on after it stopped at a
        /// WaitOverlap; the callback is called when it stops again or ends.
        /// </summary>
        public void BeginExecute(AsyncCallback onActionBlockFinishedCallback)
        {
            this.GetStrategy(true).RunAsync(this, onActionBlockFinishedCallback);
        }

        public void Abort()
        {
            this.RequestAbort();
        }

        public bool HasTrigger()
        {
            return this.Context.HasToWaitForChromatographBeforeStart || this.Context.HasToWaitForCdsBeforeStart;
        }

        /// <summary>
        /// True when what the sample waits for before it starts has happened: the data system is
        /// ready and the chromatograph has signalled ready.
        /// </summary>
        public bool IsTriggered()
        {
            if (this.Context.HasToWaitForCdsBeforeStart && !CdsReadyController.Instance().IsCdsReady(this.Context.ClientId))
            {
                return false;
            }

            return !this.Context.HasToWaitForChromatographBeforeStart || this.Context.ReadySignal != null;
        }

        /// <summary>
        /// Closes the execution log (stored as <see cref="ExecutionLog"/>) with the final state.
        /// </summary>
        public void EndExecution()
        {
            var executionLogger = this.Context.ExecutionLogger;
            if (executionLogger == null || executionLogger.IsClosed())
            {
                return;
            }

            var closing = this.ExecutionLogClosing;
            if (closing != null)
            {
                closing(this);
            }

            executionLogger.FinalState(this.State);
            executionLogger.ReportSampleSkipped(this.Context.SkippedSample);
            executionLogger.ReportSequenceAborted(this.Context.SequenceAborted);
            if (this.Context.FakeInjectionPerformed)
            {
                executionLogger.ReportFakeInjection();
            }

            this.ExecutionLog = executionLogger.CloseLog();
        }

        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;
            if (this.synchronousStrategy != null)
            {
                this.synchronousStrategy.Dispose();
            }
            if (this.asynchronousStrategy != null)
            {
                this.asynchronousStrategy.Dispose();
            }
            this.script.Dispose();
            var context = this.Context as IDisposable;
            if (context != null)
            {
                context.Dispose();
            }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Sample '{0}' ({1}, {2})", this.SampleId, this.script.MethodName, this.State);
        }

        private SampleExecutionStrategy GetStrategy(bool asynchronous)
        {
            lock (syncRoot)
            {
                if (asynchronous)
                {
                    return this.asynchronousStrategy ?? (this.asynchronousStrategy = new SampleExecutionStrategyAsynchronous());
                }
                return this.synchronousStrategy ?? (this.synchronousStrategy = new SampleExecutionStrategySynchronous());
            }
        }

        private SampleStatusBase CreateStatus(SampleState state)
        {
            switch (state)
            {
                case SampleState.Queued:
                    return new SampleQueued(this);
                case SampleState.Parsed:
                    return new SampleParsed(this);
                case SampleState.Running:
                    return new SampleRunning(this);
                case SampleState.Done:
                    return new SampleDone(this);
                case SampleState.Refused:
                    return new SampleRefused(this);
                case SampleState.Deleted:
                    return new SampleDeleted(this);
                case SampleState.Aborted:
                    return new SampleAborted(this);
                case SampleState.Error:
                    return new SampleError(this);
                default:
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "A sample cannot be put into state {0}.", state), "state");
            }
        }
    }
}
