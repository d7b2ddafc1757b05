/*
 * Error reaction that lets the sequence continue after a missing-vial error and aborts all samples
 * for other errors. At the end of an activity it may mark the sample for fake injection or turn a
 * barcode error into a result. At the end of a sample it starts a postponed fake injection.
 * HaveToAbortAllSamples reads the exception stored in the sample context's environment to decide
 * whether the whole sequence stops. The DoFakeInjection and SkipBarcodeError flags, fixed at
 * construction, choose which branches run.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
namespace Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies
{
    /// <summary>
    /// Error Reaction which continues on missing vial exception and fails on others.
    /// </summary>
    public class ContinueOnMissingVial : ErrorReactionMode
    {
        public ContinueOnMissingVial(bool doFakeInjection, bool skipBarcodeError)
            : base("OnMissingVialContinue", doFakeInjection, skipBarcodeError)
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
        /// For a missing vial exception prepare and start fake injection if enabled; other exceptions get the standard handling
        /// </summary>
        /// <param name="activityCausingException"></param>
        /// <param name="occuredException"></param>
        /// <returns></returns>
        public override IActivityResultData HandlePalExceptionAtEndOfActivity(IActivityData activityCausingException,
            PalException occuredException)
        {
            IActivityResultData returnResult =null;
            // Recorded before any branch can throw, so the sample context's environment holds the
            // exception even when this method rethrows it.
            this.SampleContext.Environment.OccurredException = occuredException;

            // With both flags off the exception is rethrown, because
            // DoStandardExceptionHandlingAtEndOfActivity only throws.
            if (!this.DoFakeInjection && !this.SkipBarcodeError)
            {
                returnResult=DoStandardExceptionHandlingAtEndOfActivity(occuredException);
            }

            if (this.DoFakeInjection)
            {
                if (IsMissingVialException(occuredException))
                {
                    this.SampleContext.SchedulerController.Cleanup.MoveRobotArmsToHome(this.SampleContext);
                    // DetermineFakeInjection itself throws the exception for command samples and
                    // already injected samples; otherwise it marks the sample so the injection can
                    // run at the end of the sample.
                    this.DetermineFakeInjection(occuredException, this.SampleContext);

                    // When the controller reports that it ran the fake injection now, the original
                    // exception still propagates. When it returns false, execution falls through
                    // and returns null unless SkipBarcodeError is set.
                    if (this.FakeInjectionController.DoFakeInjectionAtAppropriateTime(this.SampleContext))
                    {
                        throw occuredException;
                    }
                }
                else
                {
                    returnResult= DoStandardExceptionHandlingAtEndOfActivity(occuredException);
                }
            }

            // Runs after the fake injection branch and replaces returnResult. A barcode mismatch
            // returns the actual barcode, another barcode error returns an empty string, and
            // anything else is rethrown.
            if (this.SkipBarcodeError)
            {
                returnResult= ReturnEmptyBarcodeOrThrowExceptionOtherwise(occuredException, activityCausingException);
            }

            return returnResult;
        }

        /// <summary>
        /// If fake injection is neccessary, start it
        /// </summary>
        /// <param name="occuredException"></param>
        /// <returns></returns>
        public override SampleState HandlePalExceptionAtEndOfSample(PalException occuredException)
        {
                // FakeInjectionPerformed prevents a second injection after one already ran at the
                // activity stage. InitiateFakeInjection catches PalException failures itself, so
                // this still returns Error.
                if (this.DoFakeInjection && 
                    !this.SampleContext.FakeInjectionPerformed && 
                    IsMissingVialException(occuredException))
                {
                    this.InitiateFakeInjection();
                }
            return SampleState.Error;
        }

        /// <summary>
        /// Abort other samples for all errors except missing vials and skipped barcode errors
        /// </summary>
        /// <param name="changedSample"></param>
        /// <returns></returns>
        public override bool HaveToAbortAllSamples(ISample changedSample)
        {
            if (changedSample.State == SampleState.Error)
            {
                // Every sample in error is marked skipped, whatever the decision below.
                changedSample.Context.SkippedSample = true;

                var occuredException = changedSample.Context.Environment.OccurredException;

                // Example: a PalActivityRuntimeError with category PAL_BASE_MISSING_VIAL returns
                // false, so only this sample stops. A missing injector error reaches the end, sets
                // SequenceAborted and returns true.
                if (IsMissingVialException(occuredException))
                {
                    logger.Info(string.Format("{0}.HaveToAbortAllSamples={1}", ModeName, false));
                    return false;
                }
                if (SkipBarcodeError && IsBarcodeErrorException(occuredException))
                {
                    logger.Info(string.Format("{0}.HaveToAbortAllSamples={1}", ModeName, false));
                    return false;
                }

                logger.Info(string.Format("{0}.HaveToAbortAllSamples={1}", ModeName, true));
                changedSample.Context.SequenceAborted = true;
                return true;
            }
            // Samples that are not in Error never abort the others, and nothing is logged for
            // them.
            return false;
        }

        /// <summary>
        /// If a sample has been refused the samples have to be stopped
        /// </summary>
        /// <param name="changedSample"></param>
        /// <returns></returns>
        public override bool HaveToStopMySamples(ISample changedSample)
        {
            if (changedSample.State == SampleState.Refused)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A null exception, or one that is not a PalActivityRuntimeError, never counts as a
        /// missing vial.
        /// </summary>
        private static bool IsMissingVialException(PalException occuredException)
        {
            if(occuredException == null)
            {
                return false;
            }

            return (occuredException is  PalActivityRuntimeError) &&
                ( (occuredException as PalActivityRuntimeError).ErrorCategory == PalErrorCategories.PAL_BASE_MISSING_VIAL);
        }

        /// <summary>
        /// Same test as above, applied to the barcode error category.
        /// </summary>
        private static bool IsBarcodeErrorException(PalException occuredException)
        {
            if (occuredException == null)
            {
                return false;
            }

            return (occuredException is PalActivityRuntimeError) &&
                ((occuredException as PalActivityRuntimeError).ErrorCategory == PalErrorCategories.PAL_BASE_BARCODE_ERROR);
        }
    }
}
