namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.SampleLibrary.Implementation;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    /// <summary>
    /// Timing of one sample: its start offset, duration and action blocks.
    /// </summary>
    public interface ISampleTimingInformation : IDisposable
    {
        /// <summary>
        /// Id of the sample these timings describe.
        /// </summary>
        string SampleId { get; }

        /// <summary>
        /// Time in milliseconds relative to the start of all jobs.
        /// </summary>
        int StartTime { get; set; }

        /// <summary>
        /// Execution time of the sample, from start to end (with regards to the scoped area for the UM).
        /// </summary>
        int Duration { get; }

        /// <summary>
        /// Action blocks of the sample in execution order.
        /// </summary>
        IList<IActionBlockTimingInformation> ActionBlocks { get; }
    }
}
