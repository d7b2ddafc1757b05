/*
 * Maps each ErrorReaction value to a new ErrorReactionMode. Each mode is set up by its
 * fake-injection and skip-barcode flags and, for two values, by extra ignored error categories.
 * Every call builds a fresh object, so the category lists added here are never shared between
 * callers.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.Base.Exceptions;
namespace Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies
{
    public class ErrorReactionModeFactory
    {
        public static ErrorReactionMode GetErrorReactionMode(ErrorReaction errorReactionStrategy)
        {
            ErrorReactionMode errorReactionMode;

            switch (errorReactionStrategy)
            {
                case ErrorReaction.OnErrorAbortAllSamples:
                    errorReactionMode = new AbortAllSamplesOnError(doFakeInjection:false, skipBarcodeError:false);
                    break;
                case ErrorReaction.OnErrorContinue:
                    errorReactionMode = new ContinueOnError(doFakeInjection:false, skipBarcodeError:false);
                    break;
                case ErrorReaction.OnErrorDoFakeInjectionAndContinue:
                    errorReactionMode = new ContinueOnError(doFakeInjection:true, skipBarcodeError:false);
                    break;
                case ErrorReaction.OnMissingVialContinue:
                    errorReactionMode = new ContinueOnMissingVial(doFakeInjection:false, skipBarcodeError:false);
                    break;
                case ErrorReaction.OnMissingVialContinueAndSkipBarcodeError:
                    errorReactionMode = new ContinueOnMissingVial(doFakeInjection:false, skipBarcodeError:true);
                    break;
                case ErrorReaction.OnMissingVialDoFakeInjectionAndContinue:
                    errorReactionMode = new ContinueOnMissingVial(doFakeInjection:true, skipBarcodeError:false);
                    break;
                case ErrorReaction.SkipBarcodeError:
                    // Uses AbortAllSamplesOnError, so barcode errors become returned values while
                    // any other error still aborts all samples.
                    errorReactionMode = new AbortAllSamplesOnError(doFakeInjection:false, skipBarcodeError:true);
                    break;
                case ErrorReaction.OnBarcodeErrorAbortSampleAndContinueSequence:
                    errorReactionMode = new AbortAllSamplesOnError(doFakeInjection: false, skipBarcodeError: false);
                    // AbortAllSamplesOnError.HaveToAbortAllSamples returns false for ignored
                    // categories, so a barcode error leaves only this sample in error while the
                    // sequence continues.
                    errorReactionMode.IgnoreErrorCategories.Add(PalErrorCategories.PAL_BASE_BARCODE_ERROR);
                    break;
                case ErrorReaction.OnBarcodeAndMissingVialErrorAbortSampleAndContinueSequence:
                    errorReactionMode = new AbortAllSamplesOnError(doFakeInjection: false, skipBarcodeError: false);
                    errorReactionMode.IgnoreErrorCategories.Add(PalErrorCategories.PAL_BASE_BARCODE_ERROR);
                    // Example: a missing-vial runtime error is now in the ignore list, so the
                    // sample is marked skipped but SequenceAborted stays false.
                    errorReactionMode.IgnoreErrorCategories.Add(PalErrorCategories.PAL_BASE_MISSING_VIAL);
                    break;
                // Any unlisted value, including an integer cast to ErrorReaction outside the
                // defined members, throws here instead of yielding null.
                default:
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                        "Undefined error reaction strategy: {0}", errorReactionStrategy));
            }

            return errorReactionMode;
        }
    }
}
