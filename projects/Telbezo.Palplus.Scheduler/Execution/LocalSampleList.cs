using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.SampleLibrary;
using NLog;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// The samples of the non-scheduled execution that wait to run, in their order, and the sample that runs.
    /// The <see cref="SampleListExecutor"/> takes them one after the other.
    /// </summary>
    internal sealed class LocalSampleList : ISampleSequence
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(LocalSampleList).FullName);

        private readonly object syncRoot = new object();
        private readonly List<ISample> queue = new List<ISample>();
        private readonly AutoResetEvent sampleAdded = new AutoResetEvent(false);
        private ISample runningSample;

        /// <summary>
        /// Gets the number of waiting samples.
        /// </summary>
        public int Count
        {
            get
            {
                lock (syncRoot)
                {
                    return queue.Count;
                }
            }
        }

        /// <summary>
        /// Gets the number of running samples (0 or 1).
        /// </summary>
        public int RunningSampleCount
        {
            get
            {
                lock (syncRoot)
                {
                    return runningSample == null ? 0 : 1;
                }
            }
        }

        /// <summary>
        /// Gets the running sample; null if none runs.
        /// </summary>
        public ISample RunningSample
        {
            get
            {
                lock (syncRoot)
                {
                    return runningSample;
                }
            }
        }

        /// <summary>
        /// Appends a sample to the waiting samples.
        /// </summary>
        public void Enqueue(ISample sample)
        {
            if (sample == null)
            {
                throw new ArgumentNullException("sample");
            }

            lock (syncRoot)
            {
                queue.Add(sample);
            }

            sampleAdded.Set();
        }

        /// <summary>
        /// Takes the next waiting sample as the running sample; waits at most the timeout for one.
        /// </summary>
        /// <returns>The sample; null if none came within the timeout.</returns>
        public ISample TakeNext(int millisecondsTimeout)
        {
            lock (syncRoot)
            {
                if (queue.Count > 0)
                {
                    return TakeFirst();
                }
            }

            sampleAdded.WaitOne(millisecondsTimeout);
            lock (syncRoot)
            {
                return queue.Count > 0 ? TakeFirst() : null;
            }
        }

        /// <summary>
        /// Clears the running sample once it has run.
        /// </summary>
        public void SampleFinished(ISample sample)
        {
            lock (syncRoot)
            {
                if (ReferenceEquals(runningSample, sample))
                {
                    runningSample = null;
                }
            }
        }

        /// <summary>
        /// Gets the waiting samples of the client.
        /// </summary>
        public IEnumerable<ISample> FindAll(string clientId)
        {
            lock (syncRoot)
            {
                return queue.Where(sample => sample.Context.ClientId == clientId).ToList();
            }
        }

        /// <summary>
        /// Gets a value indicating whether no waiting or running sample has the client and id of the sample.
        /// </summary>
        public bool IsSampleUnique(ISample sample)
        {
            return !Any(other => !ReferenceEquals(other, sample) && other.SampleId == sample.SampleId && other.Context.ClientId == sample.Context.ClientId);
        }

        public bool Any(Func<ISample, bool> predicate)
        {
            lock (syncRoot)
            {
                return queue.Any(predicate) || (runningSample != null && predicate(runningSample));
            }
        }

        /// <summary>
        /// Stops all waiting samples: they leave the list without running.
        /// </summary>
        public void StopSamples()
        {
            Stop(sample => true);
        }

        /// <summary>
        /// Stops the waiting samples of the client.
        /// </summary>
        public void StopSpecificSamples(string clientId)
        {
            Stop(sample => sample.Context.ClientId == clientId);
        }

        /// <summary>
        /// Stops the waiting samples of the clients with the role.
        /// </summary>
        public void StopSamplesByRole(string roleName)
        {
            Stop(sample => sample.Context.ClientRoleName == roleName);
        }

        private ISample TakeFirst()
        {
            runningSample = queue[0];
            queue.RemoveAt(0);
            return runningSample;
        }

        private void Stop(Func<ISample, bool> predicate)
        {
            List<ISample> stopped;
            lock (syncRoot)
            {
                stopped = queue.Where(predicate).ToList();
                queue.RemoveAll(sample => stopped.Contains(sample));
            }

            // The samples are aborted in reverse order, so the later samples are reported first.
            foreach (var sample in Enumerable.Reverse(stopped))
            {
                logger.Info("Sample.{0} of client {1} stopped before it ran.", sample.SampleId, sample.Context.ClientId);
                sample.RequestAbort();
            }

            // Wakes the executor so it sees the emptied list.
            sampleAdded.Set();
        }
    }
}
