// Stand-in for the data system's driver kit: the arguments of the batch preflight events.
using System;

namespace Dionex.Chromeleon.Symbols
{
    public delegate void BatchPreflightEventHandler(BatchPreflightEventArgs args);

    public delegate void SamplePreflightEventHandler(SamplePreflightEventArgs args);

    public delegate void BatchEntryPreflightEventHandler(BatchEntryPreflightEventArgs args);

    public class BatchPreflightEventArgs : EventArgs
    {
        public BatchPreflightEventArgs(IBatchPreflight batchPreflight)
        {
            BatchPreflight = batchPreflight;
        }

        public IBatchPreflight BatchPreflight { get; }
    }

    /// <summary>One sample of a batch is checked.</summary>
    public class SamplePreflightEventArgs : EventArgs
    {
        public SamplePreflightEventArgs(ISamplePreflight samplePreflight)
        {
            SamplePreflight = samplePreflight;
        }

        public ISamplePreflight SamplePreflight { get; }
    }

    /// <summary>A stand-alone, emergency or power-failure program of a batch is checked.</summary>
    public class BatchEntryPreflightEventArgs : EventArgs
    {
        public BatchEntryPreflightEventArgs(IBatchEntryPreflight batchEntryPreflight)
        {
            BatchEntryPreflight = batchEntryPreflight;
        }

        public IBatchEntryPreflight BatchEntryPreflight { get; }
    }
}
