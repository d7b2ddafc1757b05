/*
 * Lists how sample execution reacts to general errors, missing vials and barcode errors. The last
 * three names are aliases with the same value as OnErrorAbortAllSamples, so comparisons and
 * switches cannot tell them apart from it.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public enum ErrorReaction
    {
        OnErrorAbortAllSamples,
        OnErrorContinue,
        OnErrorDoFakeInjectionAndContinue,
        OnMissingVialContinue,
        OnMissingVialDoFakeInjectionAndContinue,
        OnMissingVialContinueAndSkipBarcodeError,
        SkipBarcodeError,
        OnBarcodeErrorAbortSampleAndContinueSequence,
        OnBarcodeAndMissingVialErrorAbortSampleAndContinueSequence,

        // Other names for stopping all samples on an error.
        StopExecution = OnErrorAbortAllSamples,
        StopProgram = OnErrorAbortAllSamples,
        StopRobot = OnErrorAbortAllSamples,
    }
}
