using System;
using System.Collections.Generic;
using System.Threading;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// 	 Thread-safe blocking queue.
    /// </summary>
    public sealed class BlockingQueue<T> : IDisposable
    {
        private readonly Queue<T> queue = new Queue<T>();
        private readonly object syncObject = new object();
        private volatile bool disposed;

        /// <summary>
        ///   Gets the count of items inside the queue.
        /// </summary>
        public int Count
        {
            get
            {
                lock (syncObject)
                {
                    return queue.Count;
                }
            }
        }

        /// <summary>
        ///   Gets the items inside the queue.
        /// </summary>
        public T[] Items
        {
            get
            {
                lock (syncObject)
                {
                    return queue.ToArray();
                }
            }
        }

        /// <summary>
        ///   Clears the blocking queue of all items
        /// </summary>
        public void Clear()
        {
            lock (syncObject)
            {
                queue.Clear();
            }
        }

        /// <summary>
        /// Check if an item is contained within the BlockingQueue without removing
        /// </summary>
        /// <param name="item">item to verify</param>
        /// <returns>bool value if the item contained within the BlockingQueue</returns>
        public bool Contains(T item)
        {
            lock (syncObject)
            {
                return queue.Contains(item);
            }
        }

        /// <summary>
        ///   Peeks the first item on the top of the blocking queue.
        ///   It can cause InvalidOperation exception so check count before calling
        /// </summary>
        /// <returns>The first item on the top of the blocking queue.</returns>
        public T Peek()
        {
            lock (syncObject)
            {
                return queue.Peek();
            }
        }


        /// <summary>
        /// Try to peak if an item is in the queue without removing it
        /// </summary>
        /// <param name="item">the value of the item that is peaked</param>
        /// <returns>returns bool indicating success to peak</returns>
        public bool TryPeek(out T item)
        {
            lock (syncObject)
            {
                if (queue.Count == 0)
                {
                    item = default(T);
                    return false;
                }
                item = queue.Peek();
                return true;
            }
        }

        /// <summary>
        ///   Dequeues the first item from the top of the blocking queue.
        /// </summary>
        /// <returns>
        ///   Returns the dequeued item, or the default value if the queue was disposed while empty.
        /// </returns>        
        public T Dequeue()
        {
            // This check is outside the lock, so Dispose can still race in; the inner loop handles
            // that case.
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            lock (syncObject)
            {
                // Wait in a loop so a wake-up that finds the queue still empty goes back to
                // waiting; Dispose also breaks the loop.
                while (queue.Count == 0 && !disposed)
                {
                    Monitor.Wait(syncObject);
                }
                // After Dispose an empty queue yields default(T) rather than blocking forever, so
                // a null or zero result can mean "disposed".
                return queue.Count == 0 ? default(T) : queue.Dequeue();
            }
        }

        /// <summary>Try to de-queue a value in a certain time.</summary>
        /// <remarks>
        /// Will not wait indefinitely for an item to come in the Queue.  Instead it will
        /// only wait until the specified amount of milliseconds.  If no pulse occurs in
        /// that time then a default value is returned.
        /// </remarks>
        /// <param name="millisecondsTimeout">Maximum time in ms to wait for pulse.</param>
        /// <returns>Value found in Queue.</returns>
        public T TryDequeue(int millisecondsTimeout)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            
            lock (syncObject)
            {
                while (queue.Count == 0 && !disposed)
                {
                    // Each wake-up restarts the full timeout, so the total wait can exceed
                    // millisecondsTimeout when pulses arrive but another consumer takes the item.
                    if (!Monitor.Wait(syncObject, millisecondsTimeout))
                    {
                        break;
                    }
                }
                // A timeout on an empty queue returns default(T), which cannot be told apart from
                // a queued default value.
                return queue.Count == 0 ? default(T) : queue.Dequeue();
            }
        }

        /// <summary>
        ///   Enqueues the specified item at the bottom of the blocking queue.
        /// </summary>
        /// <param name="item">The item to enqueue.</param>
        public void Enqueue(T item)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            lock (syncObject)
            {
                queue.Enqueue(item);
                // Pulse wakes only one waiter, matching the one item just added.
                Monitor.Pulse(syncObject);
            }
        }

        public void Dispose()
        {
            if (!disposed)
            {
                // The flag is set before taking the lock so a waiter woken by the pulse sees
                // disposed and leaves its loop.
                disposed = true;
                lock (syncObject)
                {
                    // Every waiting consumer is woken here so each can see disposed and return.
                    Monitor.PulseAll(syncObject);
                }
            }
        }
    }
}
