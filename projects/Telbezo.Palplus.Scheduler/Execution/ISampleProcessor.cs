using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal interface ISampleProcessor
    {
        /// <summary>
        /// Processes the given sample.
        /// Returns whether the sample and the appended samples have been accepted by this processor or appended processors.
        /// </summary>
        bool ProcessSample(ISample sample);

        /// <summary>
        /// Processes the given sample batch.
        /// Returns whether the batch and appended batches have been accepted by this processor or appended processors.
        /// </summary>
        bool ProcessBatch(ISampleBatch batch);
        /// <summary>
        /// Appended processors form a chain, and a sample counts as accepted when this processor or
        /// an appended one accepts it.
        /// </summary>
        void AppendProcessor(ISampleProcessor processor);
    }
}
