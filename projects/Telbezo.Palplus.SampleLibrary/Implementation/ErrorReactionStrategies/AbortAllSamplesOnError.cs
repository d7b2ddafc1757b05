using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
namespace Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies
{
    /// <summary>
    /// Error Reaction that aborts all samples on any error
    /// </summary>
    public class AbortAllSamplesOnError : ErrorReactionMode
    {

        /// <summary>
        /// The mode name passed here is the one written to the log by HaveToAbortAllSamples.
        /// </summary>
        public AbortAllSamplesOnError(bool doFakeInjection, bool skipBarcodeError)
            : base("OnErrorAbortAllSamples", doFakeInjection, skipBarcodeError)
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
        /// Any exception will initiate an immediate abort of all samples, except barcode errors that should be skipped
        /// </summary>
        /// <param name="activityCausingException"></param>
        /// <param name="occuredException"></param>
        /// <returns></returns>
        public override IActivityResultData HandlePalExceptionAtEndOfActivity(IActivityData activityCausingException,
            PalException occuredException)
        {
            // With barcode skipping on, a barcode mismatch or barcode error yields a result value
            // and the activity continues; every other exception is rethrown.
            if (SkipBarcodeError)
            {
                return ReturnEmptyBarcodeOrThrowExceptionOtherwise(occuredException, activityCausingException);
            }
            return DoStandardExceptionHandlingAtEndOfActivity(occuredException);
        }

        /// <summary>
        /// Any sample in error will generally abort all samples
        /// </summary>
        /// <param name="occuredException"></param>
        /// <returns></returns>
        public override SampleState HandlePalExceptionAtEndOfSample(PalException occuredException)
        {
            return SampleState.Error;
        }

        /// <summary>
        /// Any sample in error state will abort all samples. If an ignored error happened, no aborting occurs
        /// </summary>
        /// <param name="changedSample"></param>
        /// <returns></returns>
        public override bool HaveToAbortAllSamples(ISample changedSample)
        {
            // Only the Error state can abort the sequence; every other state returns false without
            // touching the context.
            if (changedSample.State == SampleState.Error)
            {
                // The sample is marked skipped even when the error is ignored and the sequence
                // goes on.
                changedSample.Context.SkippedSample = true;

                // Only PalActivityRuntimeError carries a category and code, so other exception
                // types always abort.
                var error = changedSample.Context.Environment.OccurredException as PalActivityRuntimeError;
                if (error != null)
                {
                    if (IgnoreErrorCategories.Contains(error.ErrorCategory))
                    {
                        logger.Info(string.Format("{0}.HaveToAbortAllSamples={1}", ModeName, false));
                        return false;
                    }

                    // The error code id is cast to PalError for comparison with the ignore list.
                    if (IgnoreErrors.Contains((PalError)error.ErrorCodeId))
                    {
                        logger.Info(string.Format("{0}.HaveToAbortAllSamples={1}", ModeName, false));
                        return false;
                    }
                }

                logger.Info(string.Format("{0}.HaveToAbortAllSamples={1}", ModeName, true));

                // Set only on the path that returns true.
                changedSample.Context.SequenceAborted = true;

                return true;
            }

            return false;
        }

        /// <summary>
        /// If a sample has been refused the samples have to be stopped
        /// </summary>
        /// <param name="changedSample"></param>
        /// <returns></returns>
        public override bool HaveToStopMySamples(ISample changedSample)
        {
            // Refused samples stop this mode's samples without aborting the whole sequence.
            if (changedSample.State == SampleState.Refused)
            {
                return true;
            }

            return false;
        }
    }
}
