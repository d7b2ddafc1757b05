/*
 * Runs a sample on the calling thread from start to end and turns the outcome into a final sample
 * state. Run opens an activity session, parses and validates the script only when that was not
 * already done, logs runtime performance counters and then lets ExecuteSample walk the syntax
 * tree. Each failure kind goes to its own handler, which logs it, may reset scheduler state and
 * picks the end state. Whatever happens, FinalizeRun applies that state to the sample's status and
 * CloseActivitySession releases the session and the sample's overlapping resources, in that order.
 */
using System;
using System.Globalization;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Performance;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.SampleLibrary.SampleStatus;
using Telbezo.Palplus.SampleLibrary.Visitors;
using PerformanceCounterCategory = Telbezo.Palplus.Base.Performance.PerformanceCounterCategory;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Encapsulates the execution strategy (synchronously/asynchronously) for executing a sample.
    /// </summary>
    internal sealed class SampleExecutionStrategySynchronous : SampleExecutionStrategy
    {
        /// <summary>
        /// Executes the specified <see cref="ISample"/> on the current thread.
        /// </summary>
        /// <param name="sample">The sample that shall be executed.</param>
        public override void Run(ISample sample)
        {
            logger.Info(string.Format(CultureInfo.InvariantCulture, "Run({0}) entered.", sample.SampleId));

            // Starts as Error so that an exception escaping every handler still finalizes the
            // sample as failed.
            var endSampleState = SampleState.Error;
            try {
                OpenActivitySession(sample);
                if (!sample.Script.IsParsed) {
                    if (!sample.Script.Parse(sample.Context)) {
                        // A failed parse counts as a user abort only if an abort was requested;
                        // otherwise it is reported as a scheduler failure.
                        if (sample.IsAbortRequested) {
                            throw new PalUserAbortActivityException("Sample was aborted while parsing.");
                        }

                        throw new PalSchedulerException("Parsing of sample script failed.");
                    }
                }

                if (!sample.Script.ParsedScript.IsValidated) {
                    if (!sample.Script.Validate(sample.Context)) {
                        throw new PalSchedulerException("Validation of sample script failed.");
                    }
                }

                LogPerformanceCounters(sample);
                // Only a normal run reaches this assignment; every exception path sets the end
                // state in its catch block.
                endSampleState = ExecuteSample(sample);
            } catch (PalAbortActivityException ex) {
                sample.Context.ExecutionLogger.Summary(
                    ex is PalUserAbortActivityException 
                    ? "Sample was aborted by user." 
                    : "Sample was aborted due to an internal error");
                endSampleState = SampleState.Aborted;
                // The abort summary is written before the handler removes this sample's scheduler
                // entries and possibly resets.
                HandleAbortSample(sample);
            } catch (PalException ex) {
                endSampleState = HandlePalException(sample, ex);
            } catch (Exception ex) {
                endSampleState = ReportGeneralException(sample, ex);
                // The error state is recorded first, so the finally block still finalizes the
                // sample before the exception leaves Run.
                throw;
            } finally {
                // Runs on every path, including the rethrow, and finalizes the status before the
                // session is closed.
                FinalizeRun(sample, endSampleState);
                CloseActivitySession(sample);
            }

            // Reached only when no exception was rethrown.
            logger.Info(string.Format(CultureInfo.InvariantCulture, "Run({0}) exited.", sample.SampleId));
        }

        /// <summary>
        /// Maps the end state onto a status call; other states, such as Deleted or Refused returned
        /// by ExecuteSample, leave the status untouched. If that call throws a PalException and the
        /// sample is not yet in a final state, it is forced into SampleError so it never stays
        /// unfinished.
        /// </summary>
        private static void FinalizeRun(ISample sample, SampleState newState) {
            try {
                logger.Info(string.Format("Finalizing run. Sample.{0}.NewState={1}", sample.SampleId, newState));
                switch (newState) {
                    case SampleState.Aborted:
                        sample.Status.Abort();
                        break;
                    case SampleState.Error:
                        sample.Status.ExecutionTimeError();
                        break;
                    case SampleState.Done:
                        sample.Status.EndExecution();
                        break;
                }
            } catch (PalException ex) {
                if (!SampleHelperMethods.IsFinal(sample.State)) {
                    sample.Context.ExecutionLogger.Error("Exception while finishing the sample", ex);
                    sample.ChangeStatus(new SampleError(sample));
                }
            }
        }

        /// <summary>
        /// Executing asynchronously is not supported by this strategy.
        /// </summary>
        /// <param name="sample">The sample that shall be executed.</param>
        /// <param name="onActionBlockFinishedCallback">An optional callback action that will be invoked if the execution has finished.</param>
        public override void RunAsync(ISample sample, AsyncCallback onActionBlockFinishedCallback) {
            // This strategy runs only on the caller's thread; asynchronous runs are not provided
            // here.
            throw new NotSupportedException("Intentionally omitted!");
        }

        /// <summary>
        /// Aborts the the synchronous or asynchronous execution of the associated <see cref="ISample"/>.
        /// </summary>
        public override void Abort() {
        }

        /// <summary>
        /// Returns Done only after the whole syntax tree has been visited with no pending abort;
        /// skipped or refused samples return their current state instead.
        /// </summary>
        private static SampleState ExecuteSample(ISample sample) {
            // Deleted or refused samples are neither executed nor given a new status; FinalizeRun
            // ignores these states.
            if (sample.State == SampleState.Deleted || sample.State == SampleState.Refused) {
                return sample.State;
            }

            if (sample.Context.Environment.IsOverlappable)
            {
                // Temporarily disable lock analyzer
                // R# and sonarqube do not understand "MaybeNull" and "NotNull" Attribute inside of Jetbrains.Annotations assembly
                // @see http://stackoverflow.com/questions/30225417/nullconditionalexpression-known-issue
                #pragma warning disable 472

                if (sample.Context.Environment.Job == null || sample.Context.Environment.Job.ActionBlocks.Count == 0) {
                    //this indicates error in the program. It shall not happen, because 
                    //samples that overlap add time information to the context. That make ActionBlocks not null anymore.
                    sample.Refuse(Strings.Get<SampleLibraryResources>(
                        "ERR_TimingInformationMissing"));
                    // Returns whatever state Refuse left the sample in, so the tree is never
                    // visited without timing information.
                    return sample.State;
                }

                #pragma warning restore 472
            }

            // Falls back to the batch's scheduler when the environment has none of its own.
            if (sample.Context.Environment.ActivityScheduler == null) {
                sample.Context.Environment.ActivityScheduler = sample.Batch.ActivityScheduler;
            }

            // signave that the sample's execution is about to start.
            sample.Status.Execute();

            // Log sample name and ID
            string sampleName = string.IsNullOrEmpty(sample.DisplayName) ? sample.SampleId : sample.DisplayName;

            sample.Context.ExecutionLogger.Summary(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "Executing Sample '{0}' with method '{1}'",
                    sampleName,
                    sample.Script.MethodName));

            // debug level: Log sample details
            logger.Info(string.Format(
                CultureInfo.InvariantCulture,
                "Start Executing Sample CDS: {0}, SampleID: '{1}', DisplayName: '{2}', MethodName: '{3}'",
                sample.Context.ClientId,
                sample.SampleId, 
                sample.DisplayName, 
                sample.Script.MethodName));

            // The indentation raised here is lowered only on success, because the abort check
            // below may throw first.
            sample.Context.ExecutionLogger.IncreaseIndentationLevel();
            var executorVisitor = new ExecutorVisitor(sample.Context.Environment, sample.Context);
            #pragma warning disable 472
            // Executes the script by visiting the tree from its root; the visitor takes the
            // environment and context, and visiting gets a null argument.
            sample.Script.ParsedScript.SyntaxTree.Root.Visit<Node, object>(executorVisitor, null);
            #pragma warning restore 472

            // Check for user abort request
            var environment = sample.Context.Environment;
            // A pending abort is ignored while a critical section is active. An Intrinsic request
            // becomes an internal-abort exception and any other request a user-abort exception,
            // which Run tells apart in its summary.
            if (environment.AbortRequested && !environment.CriticalSection) {
                throw environment.AbortRequest == AbortRequest.Intrinsic ? new PalIntrinsicAbortActivityException() : new PalUserAbortActivityException();
            }

            sample.Context.ExecutionLogger.DecreaseIndentationLevel();
            var success = " finished successfully";
            // With a return value of 5 the summary reads "Sample finished successfully, returning
            // '5'".
            if (null != sample.Context.Environment.ScriptReturnValue) {
                success = success + string.Format(
                    CultureInfo.InvariantCulture, 
                    ", returning '{0}'", 
                    sample.Context.Environment.ScriptReturnValue);
            }
            sample.Context.ExecutionLogger.Summary("Sample" + success);
            sample.Context.Environment.ExecutionLogger.ReturnValue(sample.Context.Environment.ScriptReturnValue);

            return SampleState.Done;
        }

        /// <summary>
        /// Drops every scheduler entry whose context carries this sample's ID, then resets only if
        /// the settings ask for a reset on abort.
        /// </summary>
        private static void HandleAbortSample(ISample sample) {
            // remove any remaining entries in the activity scheduler that belong to this sample.
            sample.Context.Environment.ActivityScheduler.RemoveAll(
                entry => entry.Context.SampleId == sample.SampleId);

            if (sample.Context.SchedulerSettings.AutomaticResetOnAbort) {
                CleanupAfterSample(sample);
            }
        }

        /// <summary>
        /// Logs the error, with full exception details only when the execution logger has debug
        /// output on. The error reaction strategy picks the returned state, and the exception is
        /// kept in the environment.
        /// </summary>
        private static SampleState HandlePalException(ISample sample, PalException palException) {
            var sampleExecutionLogger = sample.Context.ExecutionLogger as SampleExecutionLoggerBase;
            if (sampleExecutionLogger != null && sampleExecutionLogger.DebugEnabled) {
                sample.Context.ExecutionLogger.Error(
                    "Runtime error while executing sample. " + palException.Message, palException);
            } else {
                sample.Context.ExecutionLogger.Error("Runtime error while executing sample. " + palException.Message);
            }

            sample.Context.ExecutionLogger.Summary("Sample aborted due to a runtime error");

            var handledState = sample.Context.GetErrorReactionStrategy().HandlePalExceptionAtEndOfSample(palException);
            sample.Context.Environment.OccurredException = palException;

            // NOTE: The cleanup must not be performed when the sample has been REFUSED! It is still executing 
            // and other parallel activities can not be cancelled!
            if (sample.Context.SchedulerSettings.AutomaticResetOnError && sample.State != SampleState.Refused) {
                // Skipped for refused samples, as the note above explains.
                CleanupAfterSample(sample);
            }

            return handledState;
        }

        /// <summary>
        /// A still-pending abort request is cleared first, so that it is not carried past the
        /// reset.
        /// </summary>
        private static void CleanupAfterSample(ISample sample) {
            if (sample.Context.Environment.AbortRequested) {
                logger.Info("Cleanup after sample called but an abort-request is still pending - resetting abort");
                sample.Context.Environment.AbortRequest = AbortRequest.None;
            }

            // End Sample
            sample.Context.SchedulerController.Cleanup.ResetAfterSample(sample.Context);
        }

        /// <summary>
        /// The null check only guards the process log; the execution logger is given the exception
        /// either way, and the result is always Error.
        /// </summary>
        private static SampleState ReportGeneralException(ISample sample, Exception exception) {
            if (exception != null) {
                logger.ErrorException("Unexpected exception caught while executing sample", exception);
            }

            sample.Context.ExecutionLogger.Summary("Sample aborted due to an unexpected error");
            sample.Context.ExecutionLogger.Error("Unexpected exception caught while executing sample", exception);

            return SampleState.Error;            
        }

        /// <summary>
        /// Writes every runtime reading into one log line; only the GCTotalMemory reading is also
        /// sent to the performance logger, tagged with the sample ID.
        /// </summary>
        private static void LogPerformanceCounters(ISample sample) {
            var stringBuilder = new StringBuilder();

            var performanceReadings = PerformanceDataCollector.Instance.ReadPerformanceData(PerformanceCounterCategory.Runtime).Readings;
            foreach (var performanceReading in performanceReadings) {
                if (performanceReading.PerformanceCounter.Name == "GCTotalMemory") {
                    PerformanceLogger.LogPerformanceCounter(performanceReading, string.Format("Sample.Id='{0}'", sample.SampleId));
                }

                // With readings A=1 and B=2 the line becomes "A: 1 | B: 2 | Current
                // Sample.Id='x'".
                stringBuilder.Append(string.Format("{0}: {1} | ", performanceReading.PerformanceCounter.Name, performanceReading.ValueAsString));
            }

            stringBuilder.Append(string.Format("Current Sample.Id='{0}'", sample.SampleId));
            logger.Info(stringBuilder);
        }

        /// <summary>
        /// The session is opened under the scheduler's client ID and named after the sample's
        /// display name.
        /// </summary>
        private static void OpenActivitySession(ISample sample) {
            sample.Context.Environment.ActivitySession =
                sample.Context.MachineLayerAccess.BeginActivitySession(
                    MachineAccessHelper.SchedulerClientId,
                    RobotResources.InternalUse,
                    sample.DisplayName);
        }

        /// <summary>
        /// Overlapping resources are released by sample ID even when no session was opened.
        /// </summary>
        private static void CloseActivitySession(ISample sample) {
            sample.Context.Environment.OverlappingResources.ReleaseAll(sample.SampleId);
            // Setting the session to null afterwards means that a second call does not dispose it
            // again.
            if (sample.Context.Environment.ActivitySession != null) {
                sample.Context.Environment.ActivitySession.Dispose();
                sample.Context.Environment.ActivitySession = null;
            }
        }
    }
}
