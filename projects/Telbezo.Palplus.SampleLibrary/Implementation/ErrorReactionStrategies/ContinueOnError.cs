using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
namespace Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies
{
    /// <summary>
    /// Error reaction strategy that terminates samples in Error, where samples with another state continue
    /// </summary>
    public class ContinueOnError : ErrorReactionMode
    {
        public ContinueOnError(bool doFakeInjection, bool skipBarcodeError)
            : base("OnErrorContinue", doFakeInjection, skipBarcodeError)
        {
        }

        /// <summary>
        /// Any sample that has been refused will be refused
        /// </summary>
        /// <param name="refusedSample"></param>
        /// <returns></returns>
        public override SampleState HandleRefusedSample(ISample refusedSample)
        {
            return SampleState.Refused;
        }

        /// <summary>
        /// Any exception will initiate an immediate fake Injection if fakeinjection is true, else do standard exception handling
        /// </summary>
        /// <param name="activityCausingException"></param>
        /// <param name="occuredException"></param>
        /// <returns></returns>
        public override IActivityResultData HandlePalExceptionAtEndOfActivity(IActivityData activityCausingException,
            PalException occuredException)
        {
            IActivityResultData returnResult = null;
            // Recorded before any handling, so HaveToAbortAllSamples and the end-of-sample handler
            // see this exception even when it is rethrown.
            this.SampleContext.Environment.OccurredException = occuredException;

            // With neither option on this throws, so the later branches are never reached.
            if (!this.DoFakeInjection&&!this.SkipBarcodeError)
            {
                returnResult = DoStandardExceptionHandlingAtEndOfActivity(occuredException);
            }

            if (this.DoFakeInjection)
            {
                // The robot arms are homed before deciding on the substitute injection.
                this.SampleContext.SchedulerController.Cleanup.MoveRobotArmsToHome(this.SampleContext);
                // Throws for command samples and already injected samples, so those never reach
                // the injection below.
                this.DetermineFakeInjection(occuredException, this.SampleContext);

                // If the controller performs the substitute injection now, the original exception
                // is still rethrown to end the activity.
                if (this.FakeInjectionController.DoFakeInjectionAtAppropriateTime(this.SampleContext))
                {
                    throw occuredException;
                }
            }

            // With both options on and no throw above, the barcode result overrides the result
            // here; a non-barcode exception is rethrown.
            if (this.SkipBarcodeError)
            {
                returnResult= ReturnEmptyBarcodeOrThrowExceptionOtherwise(occuredException, activityCausingException);
            }

            return returnResult;
        }

        /// <summary>
        /// Starts a delayed fake injection if the sample is marked for it, and puts the sample into the error state
        /// </summary>
        /// <param name="occuredException"></param>
        /// <returns></returns>
        public override SampleState HandlePalExceptionAtEndOfSample(PalException occuredException)
        {
                // The substitute injection runs here only if it was postponed at activity end and
                // has not yet been done.
                if (this.DoFakeInjection && this.SampleContext.IsMarkedForFakeInjection && !this.SampleContext.FakeInjectionPerformed)
                {
                    this.InitiateFakeInjection();
                }

            return SampleState.Error;
        }

        /// <summary>
        /// Samples in error state are marked as skipped; other samples are never aborted
        /// </summary>
        /// <param name="changedSample"></param>
        /// <returns></returns>
        public override bool HaveToAbortAllSamples(ISample changedSample)
        {
            // Errors mark the sample skipped, but this mode never aborts the sequence.
            if (changedSample.State == SampleState.Error)
            {
                changedSample.Context.SkippedSample = true;
            }

            logger.Info(string.Format("{0}.HaveToAbortAllSamples={1}", ModeName, false));
            return false;
        }

        /// <summary>
        /// No stopping of other samples is necessary
        /// </summary>
        /// <param name="changedSample"></param>
        /// <returns></returns>
        public override bool HaveToStopMySamples(ISample changedSample)
        {
            return false;
        }
    }
}
