using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler
{
    /// <summary>
    /// Samples must already carry a schedule before they are queued.
    /// </summary>
    internal interface ISampleQueue 
    {
        /// <summary>
        /// Adds the sample to the queue for later schedule execution
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <exception cref="PalArgumentNullException">Throw if sample is null</exception>
        /// <exception cref="PalArgumentException">Throw if the sample has no schedule</exception>
        void AddSample(ISample sample);
    }

}
