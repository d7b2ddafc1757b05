using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Provides a thread safe <see cref="IEnumerable{T}"/> based enumerator that aquires a monitor
	/// for the specified sync object so that only one thread at a given time can enumerate the collection.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <example>
	/// <code>
	/// using( SafeEnumerator&lt;SomeItemType&gt; safeEnumerator = SafeEnumerator&lt;SomeItemType&gt;( itemList, itemList.SyncRoot ) )
	/// {
	///     SomeItemType item;
	///     while( safeEnumerator.MoveNext() )
	///     {
	///         item = safeEnumerator.Current;
	///         // do sth. with item.
	///     }
	/// }
	/// </code>
	/// </example>
	public class SafeEnumerator<T> : IEnumerator<T>
	{
		private readonly IEnumerator<T> inner;
		private readonly object syncObject;
		private readonly bool monitorEntered;

		public SafeEnumerator(IEnumerable<T> collection, object syncObject)
		{
			this.syncObject = syncObject;
			// Does not wait: it throws if another thread holds the lock. The same thread can enter
			// again, because Monitor is reentrant.
			monitorEntered = Monitor.TryEnter(this.syncObject);
			if (!monitorEntered)
			{
				throw new InvalidOperationException("Can't enter the monitor immediately - creation of a thread-safe enumerator failed!");
			}
			// The enumerator is taken only after the lock is held.
			inner = collection.GetEnumerator();
		}

		/// <summary>
		/// Must be disposed on the thread that created it; otherwise the lock stays held.
		/// </summary>
		public void Dispose()
		{
			if (monitorEntered)
			{
				Monitor.Exit(syncObject);
			}
		}

		public bool MoveNext()
		{
			return inner.MoveNext();
		}

		public void Reset()
		{
			inner.Reset();
		}

		public T Current
		{
			get { return inner.Current; }
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}
	}
}
