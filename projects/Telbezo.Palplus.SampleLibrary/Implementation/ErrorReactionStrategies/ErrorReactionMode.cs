using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using NLog;
using System;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies
{
    /// <summary>
    /// ErrorReactionMode encapsulates the error handling strategy for a sample
    /// </summary>
    public abstract class ErrorReactionMode
    {

        /// <summary>
        /// One logger shared by all modes; ExecutionLogger is per instance and must be set before
        /// barcode or substitute injection handling, which use it.
        /// </summary>
        protected static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.Implementation.ErrorReaction");

        /// <summary>
        /// Must be assigned before the handlers run; several of them read it without a null check.
        /// </summary>
        public ISampleContext SampleContext { get; set; }

        public IFakeInjectionControl FakeInjectionController { get; set; }

        public ILogger ExecutionLogger { get; set; }

        public bool IsCommandSample { get; set; }

        public string ModeName { get; private set; }

        public bool DoFakeInjection { get; private set; }

        public bool SkipBarcodeError { get; private set; }

        protected ErrorReactionMode(string modeName, bool doFakeInjection, bool skipBarcodeError)
        {
            // Rejects null and empty names, both reported as ArgumentNullException.
            if (string.IsNullOrEmpty(modeName))
            {
                throw new ArgumentNullException("modeName");
            }

            ModeName = modeName;
            DoFakeInjection = doFakeInjection;
            SkipBarcodeError = skipBarcodeError;

            IgnoreErrorCategories = new List<PalErrorCategories>();
            IgnoreErrors = new List<PalError>();
        }

        /// <summary>
        /// Always throws; the return type only lets callers use it as an expression.
        /// </summary>
        protected IActivityResultData DoStandardExceptionHandlingAtEndOfActivity(PalException occuredException)
        {
            throw occuredException;
        }

        /// <summary>
        ///     Determines whether the sample with the specified state has be to aborted or not.
        /// </summary>
        /// <param name="changedSample">The changed sample.</param>
        public bool HaveToAbortMySamples(ISample changedSample)
        {
            // Only the Aborted state returns true.
            if (changedSample.State == SampleState.Aborted)
            {
                return true;
            }

            return false;
        }


        public IList<PalError> IgnoreErrors { get; private set; }

        public IList<PalErrorCategories> IgnoreErrorCategories { get; private set; }

        /// <summary>
        /// Handle any handling of a refused sample
        /// </summary>
        /// <param name="refusedSample"></param>
        /// <returns></returns>
        public abstract SampleState HandleRefusedSample(ISample refusedSample);

        /// <summary>
        /// Generate a error reaction appropriate return value and/or launch typical error handling
        /// behaviors like fake injection.
        /// </summary>
        /// <param name="activityCausingException"> The activity which wants to return its finding </param>
        /// <param name="occuredException"> The occured exception which caused the problem </param>
        /// <returns></returns>
        public abstract IActivityResultData HandlePalExceptionAtEndOfActivity(IActivityData activityCausingException,
            PalException occuredException);

        /// <summary>
        /// Execute all error handling tasks, or simply get the sample into the error state
        /// </summary>
        /// <param name="occuredException"></param>
        /// <returns></returns>
        public abstract SampleState HandlePalExceptionAtEndOfSample(PalException occuredException);

        /// <summary>
        /// Determines whether the other samples have to be aborted or not.
        /// </summary>
        /// <param name="changedSample">The changed sample.</param>
        /// <returns>
        /// true if [has to abort all samples] [the specified changed sample]; otherwise, false.
        /// </returns>
        public abstract bool HaveToAbortAllSamples(ISample changedSample);

        /// <summary>
        /// Determines whether the other samples have to stop or not.
        /// </summary>
        /// <param name="changedSample">The changed sample.</param>
        /// <returns>
        /// true if [has to stop other samples] [the specified changed sample]; otherwise, false.
        /// </returns>
        public abstract bool HaveToStopMySamples(ISample changedSample);

        /// <summary>
        /// Failures of the substitute injection are logged and swallowed; only missing injector
        /// errors go to the execution log, other PalExceptions to the class logger, and non-Pal
        /// exceptions propagate.
        /// </summary>
        protected void InitiateFakeInjection()
        {
            try
            {
                this.FakeInjectionController.DoFakeInjectionAtAppropriateTime(this.SampleContext);
            }
            catch (PalActivityRuntimeError pare)
            {
                if (pare.ErrorCategory == PalErrorCategories.PAL_BASE_MISSING_INJECTOR)
                {
                    this.ExecutionLogger.Error("Fake Injection failed", pare);
                }
            }
            catch (PalException pe)
            {
                logger.Error(string.Format("An error occured during fake injection: {0}", pe.Message));
            }
        }

        /// <summary>
        /// Checks the ways to restart and selects fake injection or ignoring the whole thing
        /// </summary>
        protected void DetermineFakeInjection(PalException occuredException, ISampleContext sampleContext)
        {
            // can't make a fake injection
            if (this.IsCommandSample)
            {
                // Skipping is recorded before rethrowing so the context is not left pending.
                sampleContext.SkipFakeInjection();
                throw occuredException;
            }

            // the sample has already been injected, so no fake injection can be done.
            if (sampleContext.IsInjected)
            {
                // SkipFakeInjection and its log line happen only once; the exception is rethrown
                // in either case.
                if (!sampleContext.FakeInjectionPerformed)
                {
                    sampleContext.SkipFakeInjection();
                    this.ExecutionLogger.Info("Fake Injection skipped since sample already injected.");
                }
                throw occuredException;
            }

            // postpone the fake injection to end of sample, when there is no exception thrown by another sample.
            if (!sampleContext.IsMarkedForFakeInjection)
            {
                // Marking is idempotent: a sample already marked is left as is.
                sampleContext.MarkForFakeInjection();
            }
        }

        protected IActivityResultData ReturnEmptyBarcodeOrThrowExceptionOtherwise(PalException occuredException, IActivityData activityCausingException)
        {
            var activityRuntimeError = occuredException as PalActivityRuntimeError;
            if (activityRuntimeError != null)
            {
                // Mismatch is tested before the general barcode category, so a mismatch returns
                // the actual barcode instead of an empty string.
                if (activityRuntimeError.Reason == PalErrorReason.PAL_BARCODE_ERROR_REASON_BARCODE_MISMATCH)
                {
                    this.ExecutionLogger.Info("Barcode mismatch: Returning actual barcode and continue.");
                    // If a mismatch reason comes on an exception that is not a
                    // PalBarcodeMismatchException, the cast yields null and
                    // CreateActualBarcodeStringParameter throws ArgumentNullException.
                    return CreateActualBarcodeStringParameter(activityCausingException, occuredException as PalBarcodeMismatchException);
                }
                if (activityRuntimeError.ErrorCategory == PalErrorCategories.PAL_BASE_BARCODE_ERROR)
                {
                    this.ExecutionLogger.Info("Barcode Error: Returning empty string and continue.");
                    return CreateEmptyStringParameterForDefaultBarcode(activityCausingException);
                }
            }

            throw occuredException;
        }

        protected static IActivityResultData CreateActualBarcodeStringParameter(IActivityData activityData, PalBarcodeMismatchException barcodeMismatchException)
        {
            if (barcodeMismatchException == null)
            {
                throw new ArgumentNullException("barcodeMismatchException");
            }
            // The result holds one string parameter named "ReturnValue", flagged as an execution
            // result.
            var returnValueFactory = new ParameterFactory<string>() { Attributes = ParameterAttributes.Default | ParameterAttributes.ExecutionResult };
            var description = returnValueFactory.Create("ReturnValue");
            IList<IParameter> returnParameter = new List<IParameter> { description.CreateParameterFromObject(barcodeMismatchException.ActualBarcode) };

            return new ActivityResultData(activityData.ActivityDescription, null, returnParameter);
        }

        protected static IActivityResultData CreateEmptyStringParameterForDefaultBarcode(IActivityData activityData)
        {
            var returnValueFactory = new ParameterFactory<string> { Attributes = ParameterAttributes.Default | ParameterAttributes.ExecutionResult };
            var description = returnValueFactory.Create("ReturnValue");
            IList<IParameter> returnParameter = new List<IParameter> { description.CreateParameterFromObject(string.Empty) };

            return new ActivityResultData(activityData.ActivityDescription, null, returnParameter);
        }

    }
}
