namespace Telbezo.Palplus.SampleLibrary.Implementation {
    using System;
    using System.Globalization;
    using System.Threading;
    using Telbezo.Palplus.Base.Exceptions;

    /// <summary>
    /// Encapsulates the execution strategy (synchronously/asynchronously) for executing a sample.
    /// </summary>
    internal sealed class SampleExecutionStrategyAsynchronous : SampleExecutionStrategy {
        /// <summary>
        /// Set on the first Run or RunAsync call, together with the worker; later calls resume that
        /// same sample's worker and ignore which sample they are passed.
        /// </summary>
        private ISample sample;

        private Thread worker;

        private readonly object syncObject = new object();

        private readonly SampleExecutionStrategySynchronous innerStrategy = new SampleExecutionStrategySynchronous();

        /// <summary>
        /// Read through the sample's environment, so this is null until the first Run or RunAsync
        /// has stored a sample.
        /// </summary>
        private AutoResetEvent WaitUntilWaitOverlap {
            get {
                return this.sample == null ? null : this.sample.Context.Environment.WaitUntilWaitOverlap;
            }
        }

        private AutoResetEvent WaitInWaitOverlap {
            get {
                return this.sample == null ? null : this.sample.Context.Environment.WaitInWaitOverlap;
            }
        }

        /// <summary>
        /// Releases the resources held by this instance.
        /// </summary>
        public override void Dispose() {
            // The wait handles belong to the sample's environment but are closed here, so the
            // environment must not use them once this instance is disposed.
            this.innerStrategy.Dispose();
            AutoResetEvent resetEvent = this.WaitInWaitOverlap;
            if (resetEvent != null) {
                resetEvent.Close();
            }

            resetEvent = this.WaitUntilWaitOverlap;
            if (resetEvent != null) {
                resetEvent.Close();
            }
        }

        /// <summary>
        /// Executes the specified <see cref="ISample"/> synchronously.
        /// </summary>
        /// <param name="sample">The sample that shall be executed.</param>
        public override void Run(ISample sample) {
            // The lock only guards creation of the worker, so two concurrent first calls cannot
            // both start a thread.
            lock (this.syncObject) {
                if (this.worker == null) {
                    // Background thread, so a script still waiting between blocks does not keep
                    // the process alive.
                    this.worker = new Thread(this.DoRun) { 
                        IsBackground = true,
                        Name = string.Format(
                            CultureInfo.InvariantCulture,
                            "Script Execution, Client ID: {0} ,Sample ID: {1}",
                            sample.Context.ClientId,
                            sample.SampleId)
                    };
                    this.sample = sample;
                    // Both handles must exist before the worker starts, because the worker and the
                    // script environment wait on them straight away.
                    this.sample.Context.Environment.WaitUntilWaitOverlap = new AutoResetEvent(false);
                    this.sample.Context.Environment.WaitInWaitOverlap = new AutoResetEvent(false);
                    this.worker.Start();
                    // Blocks the caller until the worker signals, either at the end of a timed
                    // block or when the whole run has finished.
                    this.WaitUntilWaitOverlap.WaitOne();
                    this.ReleaseIfEnded(sample);
                    return;
                }
            }

            // Every call after the first resumes an existing worker, which is only meaningful
            // while the sample is still running.
            if (sample.State != SampleState.Running) {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Sample's state must be running, but is {0}", sample.State));
            }

            // Releases the worker from its wait between blocks, then waits until it reaches the
            // next pause or ends.
            this.WaitInWaitOverlap.Set();
            this.WaitUntilWaitOverlap.WaitOne();
            this.ReleaseIfEnded(sample);
        }

        /// <summary>
        /// Executes the specified <see cref="ISample"/> asynchronously.
        /// </summary>
        /// <param name="sample">The sample that shall be executed.</param>
        /// <param name="onActionBlockFinishedCallback">An optional callback action that will be invoked if the execution has finished.</param>
        public override void RunAsync(ISample sample, AsyncCallback onActionBlockFinishedCallback) {
            // Stored before the lock, so even a resuming call replaces the callback the worker
            // invokes when it finishes.
            sample.Context.Environment.ActionBlockFinishedCallback = onActionBlockFinishedCallback;
            lock (this.syncObject) {
                if (this.worker == null) {
                    this.worker = new Thread(this.DoRun) { 
                        IsBackground = true,
                        Name = string.Format(
                            CultureInfo.InvariantCulture,
                            "Script Execution, Client ID: {0} ,Sample ID: {1}",
                            sample.Context.ClientId,
                            sample.SampleId)
                    };
                    this.sample = sample;
                    this.sample.Context.Environment.WaitUntilWaitOverlap = new AutoResetEvent(false);
                    this.sample.Context.Environment.WaitInWaitOverlap = new AutoResetEvent(false);
                    this.worker.Start();
                    return;
                }
            }

            // A finished sample has no worker waiting to be resumed, so the call does nothing.
            if (sample.State != SampleState.Running) {
                return;
            }

            this.WaitInWaitOverlap.Set();
        }

        /// <summary>
        /// Aborts the the synchronous or asynchronous execution of the associated <see cref="ISample"/>.
        /// </summary>
        public override void Abort() {
            // Abort only wakes a worker paused between blocks; the abort itself must already be
            // requested on the sample so the resumed script stops.
            AutoResetEvent resetEvent = this.WaitInWaitOverlap;
            if (resetEvent != null) {
                try {
                    resetEvent.Set();
                } catch (ObjectDisposedException) {
                    // The run has already ended and its handles were closed; nothing is waiting.
                }
            }
        }

        /// <summary>
        /// A non-running state after the worker signals means the run ended, so the handles are
        /// closed and the next call starts a new worker.
        /// </summary>
        private void ReleaseIfEnded(ISample sample) {
            if (sample.State != SampleState.Running) {
                this.WaitInWaitOverlap.Close();
                this.WaitUntilWaitOverlap.Close();
                this.worker = null;
            }
        }

        private void DoRun() {
            try {
                try {
                    this.innerStrategy.Run(this.sample);
                } catch (Exception ex) {
                    // The inner strategy has already ended the run in error; it finishes below like
                    // any other run, so no caller or callback is left waiting.
                    logger.FatalException("Unhandled exception occurred.", ex);
                }

                // Released before the callback and EndExecution, so a synchronous caller blocked
                // in Run returns as soon as the script has finished.
                this.WaitUntilWaitOverlap.Set();
                // The callback is always passed null as its IAsyncResult.
                if (this.sample.Context.Environment.ActionBlockFinishedCallback != null) {
                    this.sample.Context.Environment.ActionBlockFinishedCallback(null);
                }

                this.sample.EndExecution();
            } catch (Exception ex) {
                // Logged only, instead of ending the worker thread unhandled.
                logger.FatalException("Unhandled exception occurred.", ex);
            }
        }
    }
}
