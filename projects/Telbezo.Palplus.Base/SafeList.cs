using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// A list whose members may be called from several threads: every operation takes the list's
	/// lock, and enumeration runs over a snapshot taken under that lock, so a collection changed
	/// while it is enumerated never throws.
	/// </summary>
	/// <typeparam name="T">Type of the elements.</typeparam>
	public class SafeList<T> : IList<T>, IDisposable
	{
		private readonly List<T> inner = new List<T>();
		private readonly object syncRoot = new object();

		/// <summary>
		/// Gets the object the list locks on; hold it to make several calls one atomic step.
		/// </summary>
		public object SyncRoot
		{
			get { return syncRoot; }
		}

		public int Count
		{
			get { lock (syncRoot) { return inner.Count; } }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public T this[int index]
		{
			get { lock (syncRoot) { return inner[index]; } }
			set { lock (syncRoot) { inner[index] = value; } }
		}

		public void Add(T item)
		{
			lock (syncRoot) { inner.Add(item); }
		}

		public void AddRange(IEnumerable<T> items)
		{
			// The items are copied first, so adding a list to itself does not loop.
			var copy = items.ToList();
			lock (syncRoot) { inner.AddRange(copy); }
		}

		public void Insert(int index, T item)
		{
			lock (syncRoot) { inner.Insert(index, item); }
		}

		public bool Remove(T item)
		{
			lock (syncRoot) { return inner.Remove(item); }
		}

		public void RemoveAt(int index)
		{
			lock (syncRoot) { inner.RemoveAt(index); }
		}

		public int RemoveAll(Predicate<T> match)
		{
			lock (syncRoot) { return inner.RemoveAll(match); }
		}

		public void Clear()
		{
			lock (syncRoot) { inner.Clear(); }
		}

		public bool Contains(T item)
		{
			lock (syncRoot) { return inner.Contains(item); }
		}

		public int IndexOf(T item)
		{
			lock (syncRoot) { return inner.IndexOf(item); }
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			lock (syncRoot) { inner.CopyTo(array, arrayIndex); }
		}

		public T Find(Predicate<T> match)
		{
			lock (syncRoot) { return inner.Find(match); }
		}

		public List<T> FindAll(Predicate<T> match)
		{
			lock (syncRoot) { return inner.FindAll(match); }
		}

		public int FindIndex(Predicate<T> match)
		{
			lock (syncRoot) { return inner.FindIndex(match); }
		}

		public int FindIndex(int startIndex, Predicate<T> match)
		{
			lock (syncRoot) { return inner.FindIndex(startIndex, match); }
		}

		public int FindLastIndex(Predicate<T> match)
		{
			lock (syncRoot) { return inner.FindLastIndex(match); }
		}

		public int FindLastIndex(int startIndex, int count, Predicate<T> match)
		{
			lock (syncRoot) { return inner.FindLastIndex(startIndex, count, match); }
		}

		/// <summary>
		/// Returns a copy of the elements in their current order.
		/// </summary>
		public List<T> ToList()
		{
			lock (syncRoot) { return new List<T>(inner); }
		}

		public T[] ToArray()
		{
			lock (syncRoot) { return inner.ToArray(); }
		}

		public IEnumerator<T> GetEnumerator()
		{
			return ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Disposes the elements that are disposable and empties the list.
		/// </summary>
		public void Dispose()
		{
			List<T> items;
			lock (syncRoot)
			{
				items = new List<T>(inner);
				inner.Clear();
			}
			foreach (var disposable in items.OfType<IDisposable>())
			{
				disposable.Dispose();
			}
		}
	}
}
