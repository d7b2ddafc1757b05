namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Represents the requirements for a fake injection control.
    /// </summary>
    public interface IFakeInjectionControl
    {
        /// <summary>
        /// Determines depending on the injection mode and the signalling time
        /// if a fake injection is to be performed. If this is the case, this
        /// method will do the fake injection and not return until the initial injection
        /// was carried out.
        /// </summary>
        /// <param name="sampleContext">
        /// The cpmtext of the sample,
        /// which will be used to check the injection mode and the signalling time.
        /// </param>
        /// <returns>True if a fake injection was performed, else false.</returns>
        bool DoFakeInjectionAtAppropriateTime(ISampleContext sampleContext);
    }
}
