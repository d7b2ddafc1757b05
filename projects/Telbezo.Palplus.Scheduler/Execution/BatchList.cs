/*
 * Keeps batches in an ordered list behind one lock and hands them out first in, first out through
 * GetNext. The lock object is static, so every BatchList instance serializes on the same lock.
 * Add, Insert, Remove and Clear raise CollectionChanged after the lock is released, Remove and
 * Clear only when the list actually changed; RemoveAll and GetNext change the list without raising
 * it.
 */
using Telbezo.Palplus.SampleLibrary;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Repräsentiert eine Liste von Batches.
    /// </summary>
    internal class BatchList : ICollectionChanged, ISampleSequence, IEnumerable<Batch>
    {
        private static readonly object syncObject = new object();
        private readonly List<Batch> batchList = new List<Batch>();

        public event CollectionChangedEventHandler CollectionChanged;

        public void Add(Batch item)
        {
            lock (syncObject)
            {
                batchList.Add(item);
            }
            // The event fires outside the lock, so handlers run without holding it and can call
            // back into this list.
            NotifyBatchListChanged(CollectionChangedAction.Add);
        }

        public bool Remove(Batch item)
        {
            bool removed;

            lock (syncObject)
            {
                removed = batchList.Remove(item);
            }

            if (removed)
            {
                NotifyBatchListChanged(CollectionChangedAction.Remove);
            }

            return removed;
        }

        public void Clear()
        {
            bool cleared;

            lock (syncObject)
            {
                var countBefore = batchList.Count;
                batchList.Clear();

                // Comparing counts makes clearing an already empty list raise no event.
                cleared = countBefore != batchList.Count;
            }

            if (cleared)
            {
                NotifyBatchListChanged(CollectionChangedAction.Clear);
            }
        }

        /// <summary>
        /// Removes and returns the head batch, or null when the list is empty; looking up and
        /// removing under one lock keeps two callers from getting the same batch.
        /// </summary>
        public Batch GetNext()
        {
            lock (syncObject)
            {
                if (batchList.Count == 0)
                {
                    return null;
                }

                var next = batchList.ElementAt(0);
                batchList.Remove(next);

                return next;
            }
        }

        public void Insert(int index, Batch item)
        {
            lock (syncObject)
            {
                batchList.Insert(index, item);
            }
            // Insert reports itself to listeners as an Add.
            NotifyBatchListChanged(CollectionChangedAction.Add);
        }
        
        public int Count {
            get {
                lock (syncObject) {
                    return batchList.Count;
                }
            }
        }

        public bool Any(System.Func<Batch, bool> predicate)
        {
            lock (syncObject)
            {
                return batchList.Any(predicate);
            }
        }

        public bool Any(System.Func<ISample, bool> match)
        {
            lock (syncObject)
            {
                // Calls the Batch overload while already holding the lock; Monitor locks are
                // reentrant on the same thread, so this does not block.
                return Any(batch => batch.Samples.Any(match));
            }
        }

        public IEnumerable<Batch> FindAll(System.Predicate<Batch> match)
        {
            lock (syncObject)
            {
                // List.FindAll returns a new list, so the result is not affected by later changes
                // to this one.
                return batchList.FindAll(match);
            }
        }

        public int RemoveAll(System.Predicate<Batch> match)
        {
            lock (syncObject)
            {
                return batchList.RemoveAll(match);
            }
        }

        public IEnumerator<Batch> GetEnumerator()
        {
            lock (syncObject)
            {
                // The enumerator runs over a copy taken under the lock, so later changes to the
                // list do not affect an iteration in progress.
                return batchList.ToList().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void NotifyBatchListChanged(CollectionChangedAction action)
        {
            if (CollectionChanged != null)
            {
                CollectionChanged.Invoke(this, new CollectionChangedEventArgs(action));
            }
        }
    }
}
