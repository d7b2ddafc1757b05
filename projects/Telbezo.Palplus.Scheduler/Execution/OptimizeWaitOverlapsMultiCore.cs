/*
 * Searches for the combination of extra wait-overlap durations that gives a batch the earliest
 * overall end time, using every processor core. When the last sample arrives, each permutation of
 * the dimension values is scheduled on a thread-pool item. Each item works on its own copies of
 * the resources and the sample list. Permutations run in bundles of one per core, and the caller
 * waits for each bundle before reading the results. The permutation with the smallest end time is
 * then applied to every sample in the batch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Resources;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Subclass of OptimizeWaitOverlaps; the search runs in DoProcess, with EvaluatePermutation as
    /// the per-thread worker.
    /// </summary>
    internal class OptimizeWaitOverlapsMultiCore : OptimizeWaitOverlaps
    {
        #region Member Variables

        readonly Batch batch;
        readonly IEnumerable<Resource> resources;
        /// <summary>
        /// Replaced in the constructor by Environment.ProcessorCount, which sets how many
        /// permutations run at the same time in each bundle.
        /// </summary>
        readonly int processorCount = -1;
        /// <summary>
        /// The samples that get scheduled when a permutation is evaluated; this list can be shorter
        /// than batch.Samples.
        /// </summary>
        readonly List<ISample> samples = new List<ISample>();

        #endregion Member Variables

        #region Constructor

        public OptimizeWaitOverlapsMultiCore(Batch batch, IEnumerable<Resource> resources)
        {
            // ReSharper disable UseObjectOrCollectionInitializer
            processorCount = Environment.ProcessorCount;
            this.batch = batch;

            // Caps the evaluated samples at the first 60 unless the batch uses mixed scripts; for
            // example, 100 single-script samples give 60 evaluated samples, although the result is
            // later applied to all 100.
            this.samples.AddRange(!UsesMixedScripts(batch) && batch.Samples.Count > 60 ? batch.Samples.Take(60).ToArray() : batch.Samples.ToArray());

            this.resources = resources;
            // ReSharper restore UseObjectOrCollectionInitializer
        }

        #endregion Constructor

        /// <summary>
        /// Returns true in every case; the search runs only for the last sample, and only when the
        /// batch has optimization targets.
        /// </summary>
        protected override bool DoProcess(ISample sample)
        {
            if (IsLastSample(sample) && batch.HasOptimizationTargets)
            {
                var stopwatch = Stopwatch.StartNew();
                var dimensions = SetupDimensions(batch);

                // Starts at int.MaxValue so the first result always becomes the best so far.
                var shortestBatchOverallDuration = int.MaxValue;

                ICollection<int> optimalDimensionIndices = null;
                int permutations = Permutations(dimensions.Values);
                int permutation = -1;

                IList<ThreadContext> threadContexts = new List<ThreadContext>();
                IList<IDictionary<Resource, Resource>> resourceClones = new List<IDictionary<Resource, Resource>>();
                IList<IList<ISample>> clonedSampleParts = new List<IList<ISample>>();
                IList<WaitHandle> waitHandles = new List<WaitHandle>();

                // Walks the permutations in bundles of processorCount; with 4 cores and 10
                // permutations the bundles start at 0, 4 and 8, and the last bundle queues only 8
                // and 9.
                for (int permutationBundleIndex = 0; permutationBundleIndex < permutations; permutationBundleIndex += processorCount)
                {
                    threadContexts.Clear();

                    for (int coreIndex = 0; coreIndex < processorCount; coreIndex++)
                    {
                        permutation = permutationBundleIndex + coreIndex;

                        if (permutation >= permutations)
                            break;

                        // Per-core resource clones and sample arrays are made the first time a
                        // core index is used; each later bundle reuses them for the same index.
                        if (resourceClones.ElementAtOrDefault(coreIndex) == null)
                            resourceClones.Add(CloneResources(resources));

                        if (clonedSampleParts.ElementAtOrDefault(coreIndex) == null)
                            clonedSampleParts.Add(samples.ToArray());

                        // waitHandles is cleared after each bundle, so its positions match
                        // coreIndex within a bundle.
                        waitHandles.Add(new ManualResetEvent(false));
                        var threadContext = new ThreadContext
                                            {
                                                Samples = clonedSampleParts[coreIndex],
                                                ClonedResources = resourceClones[coreIndex],
                                                Permutation = permutation,
                                                Dimensions = dimensions,
                                                Done = (ManualResetEvent)waitHandles[coreIndex]
                                            };
                        threadContexts.Add(threadContext);
                        ThreadPool.QueueUserWorkItem(EvaluatePermutation, threadContext);
                    }

                    // Blocks until every work item in this bundle has called Set on its Done
                    // event; only after that are the Result values read.
                    WaitHandle.WaitAll(waitHandles.ToArray());
                    foreach (var waitHandle in waitHandles)
                        ((ManualResetEvent)waitHandle).Close();
                    waitHandles.Clear();

                    for (int coreIndex = 0; coreIndex < processorCount; coreIndex++)
                    {
                        permutation = permutationBundleIndex + coreIndex;
                        if (permutation >= permutations)
                            break;

                        int result = threadContexts[coreIndex].Result;

                        // The strict comparison means that, on a tie, the permutation with the
                        // lower index stays optimal.
                        if (result < shortestBatchOverallDuration)
                        {
                            optimalDimensionIndices = ValuesUsedInPermutation(threadContexts[coreIndex].Permutation, dimensions.Values);
                            shortestBatchOverallDuration = result;
                        }
                    }
                }

                var dimensionNames = dimensions.Keys;
                var optimalDimensions = new Dictionary<string, int>();
                // Pairs dimension names with the chosen value indices by position, which relies on
                // Keys and Values keeping the same order.
                for (int dimensionIndex = 0; dimensionIndex < dimensionNames.Count(); dimensionIndex++)
                    optimalDimensions.Add(dimensionNames.ElementAt(dimensionIndex), optimalDimensionIndices.ElementAt(dimensionIndex));

                ApplyOptimalValues(optimalDimensions, batch.Samples);

                stopwatch.Stop();
                PerformanceLogger.LogTimeSpan("Batch.OptimizeWaitOverlapsMultiCore", "Batch.Id=" + batch.BatchId, stopwatch.Elapsed);
            }
            return true;
        }

        /// <summary>
        /// Runs on a thread-pool thread. It schedules one permutation over the context's samples
        /// and stores the overall end time in context.Result.
        /// </summary>
        static void EvaluatePermutation(object threadContext)
        {
            var context = (ThreadContext) threadContext;
            var jobList = new JobList();
            ICollection<string> dimensionNames = null;
            ICollection<int> optimalDimensionIndices = null;
            var samples = context.Samples;
            var resources = context.ClonedResources.Values;
            var dimensions = context.Dimensions;

            // The dimensions dictionary is the same object for every thread, so reads of it are
            // serialized.
            lock (dimensions)
            {
                dimensionNames = context.Dimensions.Keys;
                optimalDimensionIndices = ValuesUsedInPermutation(context.Permutation, context.Dimensions.Values);
            }

            var optimalDimensions = new Dictionary<string, int>();
            for (int dimensionIndex = 0; dimensionIndex < dimensionNames.Count(); dimensionIndex++)
                optimalDimensions.Add(dimensionNames.ElementAt(dimensionIndex), optimalDimensionIndices.ElementAt(dimensionIndex));

            // Picks the first robot resource among the clones; First throws if there is none.
            Resource robotResource = resources.First(resource => resource.ResourceType == ResourceType.RobotResource);
            foreach (var sample in samples)
            {
                var bufferTime = sample.Context.SchedulerSettings.BufferTime;

                // Works on a clone of the sample's job, so the shifts below leave the original job
                // unchanged.
                var job = sample.Context.Environment.Job.Clone();
                UseClonedResources(job, context.ClonedResources);

                var waitOverlaps = job.ActionBlocks.OfType<WaitOverlapActionBlock>().ToArray();
                for (int waitOverlapIndex = 0; waitOverlapIndex < waitOverlaps.Length; waitOverlapIndex++)
                {
                    var waitOverlap = waitOverlaps[waitOverlapIndex];

                    // The hash is built from the original job's block with the same Id, and that
                    // hash is the key looked up in the permutation's dimensions.
                    var hash = sample.CreateHash(sample.Context.Environment.Job.ActionBlocks.First(ab => ab.Id == waitOverlap.Id));
                    if (optimalDimensions.ContainsKey(hash))
                    {
                        var optimalDimensionValue = optimalDimensions[hash];
                        // Only positive values change the job; a value of 0 leaves the wait and
                        // its following blocks as they are.
                        if (optimalDimensionValue > 0)
                        { 
                            waitOverlap.Duration += optimalDimensionValue;

                            // Making the wait longer pushes every following block later by the
                            // same amount; for example, +5 on the wait adds 5 to each later
                            // block's StartTime.
                            foreach (var subsequentBlock in SubsequentBlocks(job.ActionBlocks, waitOverlap))
                            {
                                subsequentBlock.StartTime += optimalDimensionValue;
                            }
                        }
                    }
                }

                // A job is added to the schedule only when buffer-time handling succeeds.
                if (HandleBufferTime.DoProcess(job, robotResource, bufferTime))
                    CalculateSchedule.DoProcess(job, jobList);
            }

            // The end time of the last job in the list is the batch duration that the caller
            // compares.
            context.Result = jobList.GetLast().EndTime;
            jobList.Clear();
            // Set is called after Result is written, so the waiting thread reads a finished value.
            context.Done.Set();
        }

        /// <summary>
        /// Maps each original resource to its clone so that jobs can be pointed at the clones
        /// later.
        /// </summary>
        static IDictionary<Resource, Resource> CloneResources(IEnumerable<Resource> resources)
        {
            var resourceClones = new Dictionary<Resource, Resource>();
            foreach (var resource in resources)
                resourceClones.Add(resource, (Resource)resource.Clone());
            return resourceClones;
        }

        /// <summary>
        /// Replaces each assigned resource with its per-core clone, looked up by the original; an
        /// assigned resource that is not in the map throws.
        /// </summary>
        static void UseClonedResources(Job job, IDictionary<Resource, Resource> clonedResources)
        {
            foreach (var actionBlock in job.ActionBlocks)
                if (actionBlock.AssignedResource != null)
                    actionBlock.AssignedResource = clonedResources[actionBlock.AssignedResource];
        }

        /// <summary>
        /// Carries one permutation's inputs to a worker and its Result back; Done tells the caller
        /// when the Result is ready.
        /// </summary>
        internal class ThreadContext
        {
            internal IEnumerable<ISample> Samples;

            internal int Permutation { get; set; }

            internal IDictionary<Resource, Resource> ClonedResources { get; set; }

            internal IDictionary<string, ICollection<int>> Dimensions { get; set; }

            internal int Result { get; set; }

            internal ManualResetEvent Done { get; set; }
        }
    }
}
