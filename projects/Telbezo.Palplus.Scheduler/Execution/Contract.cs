using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Types;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Scheduler.Execution;
namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// A blocking queue of batches that are waiting to be processed.
    /// </summary>
    internal class BatchQueue : ISampleSequence
    {
        private readonly BlockingQueue<Batch> inner = new BlockingQueue<Batch>();

        /// <summary>
        /// Inserts the provided item into the queue.
        /// </summary>
        /// <param name="item">The item to enqueue.</param>
        public void Enqueue(Batch item)
        {
            inner.Enqueue(item);
        }

        /// <summary>
        /// Returns and removes the item that is located at the top of the queue.
        /// </summary>
        /// <returns>The item that is located at the top of the queue.</returns>
        public Batch Dequeue()
        {
            return inner.Dequeue();
        }

        /// <summary>
        /// Returns the item that is at the top of the queue without removing it.
        /// </summary>
        /// <param name="batch">The batch that is located at the top of the queue.</param>
        /// <returns>Whether an item could be peeked.</returns>
        public Boolean TryPeek(out Batch batch)
        {
            return inner.TryPeek(out batch);
        }

        /// <summary>
        /// Waits for the provided timeout in milliseconds and then dequeues the item that is at the top of the queue.
        /// </summary>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <param name="batch">The batch that has been loaded from the queue.</param>
        /// <returns>Whether an item could be dequeued in under the specified timeout.</returns>
        public Boolean WaitAndDequeue(Int32 timeout, out Batch batch)
        {
            // A null result is treated as a timeout, so null batches must never be enqueued.
            batch = inner.TryDequeue(timeout);
            return batch != null;
        }


        /// <summary>
        /// Puts the speciefied batch in the top of the queue. 
        /// Its priority will then been treated higher than any other.
        /// </summary>
        /// <param name="batch">The batch that is to be prioritized next.</param>
        public void EnqueueTopPriority(Batch batch)
        {
            // Items is read before Clear so that the rest of the queue can be re-added behind the
            // new batch in its previous order. This only holds if Items returns a snapshot rather
            // than a live view.
            var batches = inner.Items;
            inner.Clear();
            inner.Enqueue(batch);
            foreach (var entry in batches)
            {
                inner.Enqueue(entry);
            }
        }

        #region Properties

        /// <summary>
        /// Gets the amount of items that are stored in the queue.
        /// </summary>
        public Int32 Count
        {
            get { return inner.Count; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a raw collection of items that are stored in this <see cref="ISampleSequence"/>.
        /// </summary>
        /// <returns>The items stored in the queue.</returns>
        public IEnumerable<Batch> GetElements()
        {
            return inner.Items;
        }


        /// <summary>
        /// Returns the items that match the predicate.
        /// </summary>
        /// <param name="match">The condition to match the queue entries by.</param>
        /// <returns>The matching items.</returns>
        public IEnumerable<Batch> FindAll(Predicate<Batch> match)
        {
            return inner.Items.ToList().FindAll(match);
        }

        /// <summary>
        /// Returns an indication whether the any sample in this batch queue fulfills the provided <paramref name="match"/> condition.
        /// </summary>
        /// <param name="match">A method that determines whether the sample matches the condition or not.</param>
        /// <returns><c>true</c> if the condition is fulfilled by any of the batches in this queue, otherwise <c>false</c>.</returns>
        public Boolean Any(Func<ISample, bool> match)
        {
            return inner.Items.Any(batch => batch.Samples.Any(match));
        }

        #endregion
    }

    public class CollectionChangedEventArgs : EventArgs
    {
        #region Constructors

        public CollectionChangedEventArgs(CollectionChangedAction action)
        {
            Action = action;
        }

        #endregion

        #region Properties

        public CollectionChangedAction Action { get; private set; }

        #endregion
    }

    /// <summary>
    /// A processor that calculates the possibility of a global optimization for the batch, 
    /// whereupon the execution of the operations marked with <see cref="WaitOverlapActionBlock"/> would be adjusted
    /// in order to minimize the queuing of <see cref="Telbezo.Palplus.SampleLibrary.Resources.Resource"/>s.
    /// </summary>
    internal class CanOptimizeBatch : SampleProcessor
    {
        #region Fields
        private readonly Batch batch;
        private readonly IDictionary<String, ICollection<WaitOverlapActionBlock>> optimizationTargets = new Dictionary<String, ICollection<WaitOverlapActionBlock>>();
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CanOptimizeBatch"/> class.
        /// </summary>
        /// <param name="batch">The batch that receives the optimization targets.</param>
        public CanOptimizeBatch(Batch batch)
        {
            this.batch = batch;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks all preconditions that have to be met in order to make the execution of <see cref="DoProcess"/> safe.
        /// </summary>
        /// <param name="sample">the sample to check.</param>
        protected override void CheckPreconditions(ISample sample)
        {
            if (sample.Context.Environment.Job == null)
                throw new PalInvalidOperationException("Optimizer needs timing-information provided by an antecedent processor!");
        }

        /// <summary>
        /// Collects the wait overlaps of the provided sample that have a tolerable prolongation and
        /// passes all collected optimization targets to the batch once its last sample has been processed.
        /// </summary>
        /// <param name="sample">the sample to process.</param>
        /// <returns><c>true</c> if the sample was processed successfully, otherwise <c>false</c>.</returns>
        protected override Boolean DoProcess(ISample sample)
        {
            var job = sample.Context.Environment.Job;
            if (job.ActionBlocks.OfType<WaitOverlapActionBlock>().Any(ab => ab.TolerableProlongation.HasValue))
            {
                // Coalesced waits are merged only to find the targets. The finally block expands
                // them again, so the job keeps its original structure even if hashing throws.
                var collapsed = job.CoalesceOverlappingWaits().Any();
                try
                {
                    // Coalesced blocks are skipped so that only the blocks still standing alone
                    // become targets.
                    foreach (var ab in job.ActionBlocks.OfType<WaitOverlapActionBlock>().Where(ab => ab.TolerableProlongation.HasValue && !ab.IsCoalesced))
                    {
                        // The hash combines the block's position in the job with the script hash.
                        // This groups the same step across all samples that use the same script.
                        var hash = sample.CreateHash(ab);
                        if (optimizationTargets.ContainsKey(hash))
                            optimizationTargets[hash].Add(ab);
                        else
                            optimizationTargets.Add(hash, new List<WaitOverlapActionBlock> { ab });
                    }
                }
                finally
                {
                    if (collapsed)
                        job.ExpandOverlappingWaits();
                }
            }

            // The targets of earlier samples are passed on even if the last one has no tolerable wait.
            if (IsLastSample(sample))
                batch.OptimizationTargets = OptimizationTargets;

            return true;
        }

        /// <summary>
        /// Returns an indication whether the provided <paramref name="sample"/> is the last sample of the <see cref="Batch"/> it belongs to.
        /// </summary>
        /// <param name="sample">the sample to check.</param>
        /// <returns><c>true</c> if the sample is the last one of its batch, otherwise <c>false</c>.</returns>
        private static Boolean IsLastSample(ISample sample)
        {
            return sample.Equals(sample.Batch.Samples.LastOrDefault());
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the optimization targets in descending order of their estimated quality.
        /// </summary>
        private IEnumerable<Telbezo.Palplus.Base.Types.Tuple<String, IEnumerable<WaitOverlapActionBlock>>> OptimizationTargets
        {
            get
            {
                // Targets are ranked by the sum of tolerable prolongations over all their blocks,
                // so steps shared by many samples rank higher.
                var target = optimizationTargets.OrderByDescending(entry => entry.Value.Select(ab => ab.TolerableProlongation)
                                                                                  .Sum());
                var result = new List<Telbezo.Palplus.Base.Types.Tuple<String, IEnumerable<WaitOverlapActionBlock>>>();
                for (var i = 0; i < target.Count(); i++)
                {
                    result.Add(new Telbezo.Palplus.Base.Types.Tuple<string, IEnumerable<WaitOverlapActionBlock>>(
                        target.ElementAt(i).Key, target.ElementAt(i).Value));
                }

                return result;
            }
        }

        #endregion
    }

    /// <summary>
    /// A processor that calculates an optimal execution of the operations marked with <see cref="WaitOverlapActionBlock"/>
    /// in order to minimize the queuing of <see cref="Telbezo.Palplus.SampleLibrary.Resources.Resource"/>s.
    /// </summary>
    internal class OptimizeWaitOverlaps : SampleProcessor
    {
        #region Constants

        /// <summary>
        /// The maximum amount of tries that wil be accepted when simulating queues for 
        /// the possible combinations dependent on the tolerable prolongation times.
        /// 
        /// NOTICE: If <see cref="MAX_TRIES"/> raises exponentially (e.g. by adding another dimension), yet the amount of resources remains the same, <see cref="MIN_GRANULARITY"/> has to raise exponentially as well!!! 
        /// </summary>
        private const Int32 MAX_TRIES = 15625;
        /// <summary>
        /// The maximum amount of dimensions to optimize.
        /// </summary>
        private const Int32 MAX_DIMENSIONS = 8;

        /// <summary>
        /// The steps in which increments are made when simulating the queuing of <see cref="Telbezo.Palplus.SampleLibrary.Resources.Resource"/>s.
        /// </summary>
        private const Int32 MIN_GRANULARITY = 5;

        /// <summary>
        /// The maximum number of samples to optimize in order to optimize the batch.
        /// </summary>
        protected const Int32 MAX_SAMPLES = 60;
        #endregion

        #region Fields
        private readonly Batch batch;
        private readonly ISampleProcessor scheduleCalculator;
        private readonly IEnumerable<Telbezo.Palplus.SampleLibrary.Resources.Resource> resources;
        private readonly IEnumerable<ISample> samples;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OptimizeWaitOverlaps"/> class.
        /// </summary>
        protected OptimizeWaitOverlaps()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OptimizeWaitOverlaps"/> class.
        /// </summary>
        /// <param name="batch">The batch to optimize.</param>
        /// <param name="resources">The resources that are used when simulating the schedule.</param>
        public OptimizeWaitOverlaps(Batch batch, IEnumerable<Telbezo.Palplus.SampleLibrary.Resources.Resource> resources)
        {
            this.batch = batch;
            // Large batches are simulated on their first MAX_SAMPLES samples only, and only when
            // every sample uses the same script. Mixed batches are always simulated in full.
            this.samples = !UsesMixedScripts(batch) && batch.Samples.Count > MAX_SAMPLES ? batch.Samples.Take(MAX_SAMPLES).ToArray() : batch.Samples.ToArray();
            this.resources = resources;

            // The buffer handling runs before the schedule calculation, and the pipeline is built
            // once and reused for every try.
            scheduleCalculator = new ISampleProcessor[]
            {
                new HandleBufferTime(resources),
                new CalculateSchedule(batch.Jobs)
            }.BuildProcessingPipeline();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks all preconditions that have to be met in order to make the execution of <see cref="DoProcess"/> safe.
        /// </summary>
        /// <param name="sample">the sample to check.</param>
        protected override void CheckPreconditions(ISample sample)
        {
            if (sample.Context.Environment.Job == null)
                throw new PalInvalidOperationException("Optimizer needs timing-information provided by an antecedent processor!");
        }

        /// <summary>
        /// Calculates the wait overlap optimizations for all tolerable prolongation values of all 
        /// <see cref="WaitOverlapActionBlock"/>s, whereupon the iteration of the optimization steps is limited by the product of all values in order to avoid a huge amount of tries.
        /// 
        /// The optimization is then achieved by replaying the queuing of <see cref="SampleLibrary.Resources.Resource"/>s for 
        /// all provided <see cref="ISample"/>s and the optimization parameters raised by the granularity for each try. After iterating all possible combonations
        /// the best result (which is the combination with the lowest end time overall) is picked and applied to the samples' <see cref="Job"/>s.
        /// </summary>
        /// <param name="sample">the sample to process.</param>
        /// <returns><c>true</c> if the sample was processed successfully, otherwise <c>false</c>.</returns>
        protected override Boolean DoProcess(ISample sample)
        {
            // The whole optimization runs once per batch, on its last sample, because
            // CanOptimizeBatch only fills the batch's optimization targets after it has seen the
            // last sample.
            if (IsLastSample(sample) && batch.HasOptimizationTargets)
            {
                var sw = Stopwatch.StartNew();
                var dimensions = SetupDimensions(batch);

                var bestEndTime = Int32.MaxValue;
                ICollection<Int32> result = null;

                // Every index from zero to the product of the dimension sizes is one combination.
                // Only a strictly lower end time replaces the best one, so on ties the earliest
                // index wins.
                for (var i = 0; i < Permutations(dimensions.Values); i++)
                {
                    var endTime = EvaluatePermutation(i, dimensions);

                    if (endTime < bestEndTime)
                    {
                        result = ValuesUsedInPermutation(i, dimensions.Values);
                        bestEndTime = endTime;
                    }
                }

                var dimensKeys = dimensions.Keys;
                var optimalValues = new Dictionary<String, Int32>();
                for (var i = 0; i < dimensKeys.Count(); i++)
                {
                    // This relies on the dictionary's Keys and Values enumerating in the same
                    // order, because result was built from Values by position.
                    optimalValues.Add(dimensKeys.ElementAt(i), result.ElementAt(i));
                }

                // The values are applied to every sample of the batch, including those beyond
                // MAX_SAMPLES that were left out of the simulation.
                ApplyOptimalValues(optimalValues, batch.Samples);
                sw.Stop();
                PerformanceLogger.LogTimeSpan("Batch.OptimizeWaitOverlaps", "Batch.Id=" + this.batch.BatchId, sw.Elapsed);
            }

            return true;
        }


        /// <summary>
        /// Sets up the dimensions by analyzing the tolerable prolonging times of the provided action blocks.
        /// </summary>
        /// <param name="targets">the targets to analyze.</param>
        /// <returns>The values to try for each optimization target.</returns>
        protected static IDictionary<String, ICollection<Int32>> SetupDimensions(IOptimizationTargets targets)
        {
            var maxTries = MAX_TRIES;
            var maxDimensions = MAX_DIMENSIONS;

            // At most MAX_DIMENSIONS targets are used. Since the targets arrive sorted by
            // descending summed prolongation, the ones with the least potential are dropped.
            var optimizationTargets = targets.OptimizationTargets.Count() > maxDimensions ? targets.OptimizationTargets.Take(maxDimensions) : targets.OptimizationTargets;
            var product = 1D;
            foreach (var entry in optimizationTargets)
                product *= entry.Item2.First().TolerableProlongation.Value;


            // The granularity is picked so that the number of tries per dimension, multiplied over
            // all dimensions, is about MAX_TRIES. For example, three targets of 250 each give a
            // product of 15625000 and a granularity of (15625000 / 15625)^(1/3) = 10, which is 26
            // values per dimension.
            var granularity = Math.Pow(product / maxTries, 1.0 / optimizationTargets.Count());

            // We do not want the algorithm to run (too) infinite, therefore we give upper limit for the number of dimensions and a lower limit for the granularity.
            granularity = granularity < MIN_GRANULARITY ? MIN_GRANULARITY : granularity;


            var resultSet = new Dictionary<string, ICollection<int>>();
            foreach (Base.Types.Tuple<String, IEnumerable<WaitOverlapActionBlock>> entry in optimizationTargets)
            {
                resultSet.Add(entry.Item1, new List<int>());

                var current = 0D;

                // The range starts at zero, so leaving the wait unchanged is always one of the
                // candidates. The upper bound is included only when it falls on a step. For
                // example, granularity 5 and prolongation 12 give 0, 5 and 10.
                while (current <= entry.Item2.First().TolerableProlongation.Value)
                {
                    resultSet[entry.Item1].Add((Int32)Math.Round(current));

                    current += granularity;
                }
            }

            return resultSet;
        }

        /// <summary>
        /// Applies the optimal values of a processed <see cref="Job"/> to the provided timing information.
        /// </summary>
        /// <param name="optimalValues">The optimal value set.</param>
        /// <param name="samples">The samples that are effected by the optimization.</param>
        protected static void ApplyOptimalValues(IDictionary<String, Int32> optimalValues, IList<ISample> samples)
        {
            foreach (var sample in samples)
            {
                foreach (var ab in sample.Context.Environment.Job.ActionBlocks.OfType<WaitOverlapActionBlock>())
                {
                    var key = sample.CreateHash(ab);
                    if (optimalValues.ContainsKey(key))
                    {
                        var toApply = optimalValues[key];

                        if (toApply > 0)
                        {
                            // Only positive offsets change anything. A zero offset means the
                            // chosen value was no extension at all.
                            ab.Duration += toApply;
                            if (ab.NominalWaitTime != null)
                            {
                                ab.NominalWaitTime += toApply;
                            }

                            foreach (var sb in SubsequentBlocks(sample.Context.Environment.Job.ActionBlocks, ab))
                            {
                                sb.StartTime += toApply;
                                if (sb.WaitStartTime != null)
                                {
                                    sb.WaitStartTime += toApply;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the values that correlate with the provided permutation index.
        /// </summary>
        /// <returns>A collection of integers that correlate with the provided permuation index.</returns>
        protected static ICollection<Int32> ValuesUsedInPermutation(Int32 permutation, ICollection<ICollection<Int32>> dimensions)
        {
            var iTuple = new Int32[dimensions.Count];
            var q = 1;
            for (var i = dimensions.Count - 1; i >= 0; i--)
            {
                // This is a mixed-radix decode with the last dimension varying fastest. For
                // example, with sizes {2, 3}, permutation 4 gives index 4 % 3 = 1 in the last
                // dimension and (4 / 3) % 2 = 1 in the first.
                iTuple[i] = dimensions.ElementAt(i).ElementAt((permutation / q) %
                                                              dimensions.ElementAt(i).Count);
                q *= dimensions.ElementAt(i).Count;
            }

            return (iTuple);
        }

        /// <summary>
        /// Returns an indication whether the provided <paramref name="batch"/> contains <see cref="ISample"/>s 
        /// that are processed using different scripts.
        /// </summary>
        /// <param name="batch">The batch to check.</param>
        /// <returns><c>true</c> if the samples use different scripts, otherwise <c>false</c>.</returns>
        protected static Boolean UsesMixedScripts(Batch batch)
        {
            if (batch.Samples.Any())
            {
                var masterHash = batch.Samples.First().Script.MethodHash;
                return batch.Samples.Any(s => s.Script.MethodHash != masterHash);
            }

            return false;
        }

        /// <summary>
        /// Produces an enumerable containing the <see cref="ActionBlock"/> that are subsequent to the <paramref name="current"/> one in the provided <paramref name="actionBlocks"/>.
        /// </summary>
        /// <param name="actionBlocks">The action blocks to search.</param>
        /// <param name="current">The action block after which the result starts.</param>
        /// <returns>The action blocks following <paramref name="current"/>.</returns>
        protected static IEnumerable<ActionBlock> SubsequentBlocks(IEnumerable<ActionBlock> actionBlocks, ActionBlock current)
        {
            var hit = false;
            var result = new List<ActionBlock>();
            foreach (var ab in actionBlocks)
            {
                if (!hit)
                    hit = ab.Equals(current);
                else
                    result.Add(ab);
            }

            return result;
        }

        /// <summary>
        /// Calculates the amount of permutations for the provided collection of optimization dimensions
        /// whereas for each dimension contains the possible alterations of the tolerable prolonging times.
        /// </summary>
        /// <param name="dimensions">A collection of collections containing the alternatives for each tolerable prolong time entry.
        /// IOW: A collection of all dimensions, whereas each dimension represents all alterations of the tolerable prolong times to simulate.
        /// </param>
        /// <returns>The overall amount of permutations to simulate.</returns>
        protected static Int32 Permutations(ICollection<ICollection<Int32>> dimensions)
        {
            Int32 result = 1;
            foreach (var dimension in dimensions)
            {
                result *= dimension.Count;
            }

            // With no dimensions the loop in DoProcess never runs. Returning 0 instead of 1 leaves
            // result null in that case.
            return !dimensions.Any() ? 0 : result;
        }


        /// <summary>
        /// Returns an indication whether the provided <paramref name="sample"/> is the last sample of the <see cref="Batch"/> it belongs to.
        /// </summary>
        /// <param name="sample">the sample to check.</param>
        /// <returns><c>true</c> if the sample is the last one of its batch, otherwise <c>false</c>.</returns>
        protected static Boolean IsLastSample(ISample sample)
        {
            return sample.Equals(sample.Batch.Samples.LastOrDefault());
        }

        /// <summary>
        /// Calculates the time a <see cref="Job"/> needs to be executed.
        /// </summary>
        /// <param name="permutation">the permutation index in regards to all permutations.</param>
        /// <param name="dimensions">all optimization dimensions.</param>
        /// <returns>The time a <see cref="Job"/> needs to be executed including the <paramref name="permutation"/>'s <see cref="WaitOverlapActionBlock"/> alterations.</returns>
        private Int32 EvaluatePermutation(Int32 permutation, IDictionary<String, ICollection<Int32>> dimensions)
        {
            var keys = dimensions.Keys;
            var offsets = ValuesUsedInPermutation(permutation, dimensions.Values);

            var offsetSet = new Dictionary<String, Int32>();
            for (int i = 0; i < keys.Count(); i++)
            {
                offsetSet.Add(keys.ElementAt(i), offsets.ElementAt(i));
            }

            foreach (var sample in samples)
            {
                // A clone is stored in the finally block so that each try starts from the
                // unaltered timing. The offsets below are written directly into the live job's
                // blocks, and that job is then replaced by the clone.
                var job = sample.Context.Environment.Job.Clone();
                try
                {
                    foreach (var ab in sample.Context.Environment.Job.ActionBlocks.OfType<WaitOverlapActionBlock>().ToArray()) // ToArray(): A enumerable is unsafe when iterating and altering
                    {
                        var key = sample.CreateHash(ab);
                        if (offsetSet.ContainsKey(key))
                        {
                            var toApply = offsetSet[key];

                            if (toApply > 0)
                            {
                                ab.Duration += toApply;
                                // Shifting every later block by the same amount keeps the job's
                                // internal spacing intact. Unlike ApplyOptimalValues,
                                // WaitStartTime and NominalWaitTime are not adjusted in the
                                // simulation.
                                foreach (var sb in SubsequentBlocks(sample.Context.Environment.Job.ActionBlocks, ab))
                                {
                                    sb.StartTime += toApply;
                                }
                            }
                        }
                    }

                    // This runs buffer handling followed by schedule calculation on the altered
                    // timing. The end time is read from batch.Jobs once all simulated samples have
                    // passed through.
                    scheduleCalculator.ProcessSample(sample);
                }
                finally
                {
                    sample.Context.Environment.Job = job;
                }
            }

            var endTime = batch.Jobs.GetLast().EndTime;
            // The jobs are cleared so that the next permutation's simulation does not build on
            // this one's schedule.
            batch.Jobs.Clear();
            return endTime;
        }
        #endregion
    }
}
