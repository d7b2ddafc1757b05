namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using NLog;

    /// <summary>
    /// How a sample's script is run: at once and to the end (synchronous), or on a worker thread
    /// that stops at each WaitOverlap until it is told to go on (asynchronous, for the overlapped
    /// schedule).
    /// </summary>
    internal abstract class SampleExecutionStrategy : IDisposable
    {
        protected static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.Implementation.SampleExecutionStrategy");

        /// <summary>
        /// Runs (or, for the asynchronous strategy, goes on running) the sample.
        /// </summary>
        public abstract void Run(ISample sample);

        /// <summary>
        /// Runs the sample without waiting; the callback is called each time a robot part of the
        /// script has ended (at a WaitOverlap and at the end).
        /// </summary>
        public abstract void RunAsync(ISample sample, AsyncCallback onActionBlockFinishedCallback);

        /// <summary>
        /// Releases a sample that waits, so that it can see an abort request.
        /// </summary>
        public abstract void Abort();

        public virtual void Dispose()
        {
        }
    }
}
