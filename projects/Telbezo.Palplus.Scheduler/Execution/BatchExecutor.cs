/*
 * Abstract base for batch executors: subclasses supply running a batch, the abort and stop
 * operations by client id, role name or origin, and the status queries, and call
 * NotifyBatchFinished to raise BatchFinished. The base class never sets IsRunning itself; only
 * subclasses change it.
 */
using System;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal abstract class BatchExecutor : IBatchExecutor
    {
        public event EventHandler<BatchEventArgs> BatchFinished;

        public bool IsRunning {
            get; protected set;
        }

        public abstract void Run(Batch batch);
        public abstract void AbortAll();
        public abstract void AbortAll(AbortOrigin origin);
        public abstract void AbortByClientId(string clientId);
        public abstract void AbortByRolename(string roleName);
        public abstract void StopByClientId(string clientId);

        public abstract SampleExecutionStatus GetExecutionStatus(string clientId);
        public abstract SequenceStatus GetSequenceStatus(string clientId);

        /// <summary>
        /// The handler runs on the caller's thread; an exception thrown in a handler reaches the
        /// code that called NotifyBatchFinished.
        /// </summary>
        protected void NotifyBatchFinished(Batch batch)
        {
            // With no subscribers the call does nothing; otherwise a new BatchEventArgs wrapping
            // the given batch is passed, with this executor as sender.
            if (BatchFinished != null)
            {
                BatchFinished.Invoke(this, new BatchEventArgs(batch));
            }
        }
    }
}
