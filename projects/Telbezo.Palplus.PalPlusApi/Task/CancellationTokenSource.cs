using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// Signals cancellation to the <see cref="CancellationToken"/>s it hands out, and to the sources
	/// linked to it with <see cref="CreateLinkedTokenSource"/>.
	/// </summary>
	public class CancellationTokenSource
	{
		private readonly object syncRoot = new object();

		/// <summary>
		/// The sources linked to this one. They are held weakly, so a long-lived source (for example
		/// the terminal's) does not keep every linked screen source alive.
		/// </summary>
		private List<WeakReference> linkedSources = new List<WeakReference>();

		private volatile bool cancellationRequested;

		/// <summary>
		/// Gets the token of this source.
		/// </summary>
		public CancellationToken Token
		{
			get { return new CancellationToken(this); }
		}

		/// <summary>
		/// Gets a value indicating whether cancellation has been requested.
		/// </summary>
		public bool IsCancellationRequested
		{
			get { return cancellationRequested; }
		}

		/// <summary>
		/// Requests cancellation of this source and of all sources linked to it. Further calls do
		/// nothing.
		/// </summary>
		public void Cancel()
		{
			List<WeakReference> linked;
			lock (syncRoot)
			{
				if (cancellationRequested)
				{
					return;
				}
				cancellationRequested = true;
				linked = linkedSources;
				linkedSources = null;
			}

			// The linked sources are cancelled outside the lock, so a chain of links cannot deadlock.
			foreach (WeakReference reference in linked)
			{
				var linkedSource = reference.Target as CancellationTokenSource;
				if (linkedSource != null)
				{
					linkedSource.Cancel();
				}
			}
		}

		/// <summary>
		/// Creates a source that is cancelled as soon as the source of any of the given tokens is
		/// cancelled. Cancelling the new source does not cancel the given ones. Tokens without a source
		/// (<see cref="CancellationToken.None"/>) are skipped.
		/// </summary>
		/// <param name="tokens">The tokens to link to.</param>
		/// <returns>The new linked source; already cancelled if any given token is.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="tokens"/> is null.</exception>
		public static CancellationTokenSource CreateLinkedTokenSource(params CancellationToken[] tokens)
		{
			if (tokens == null)
			{
				throw new ArgumentNullException("tokens");
			}

			var linkedSource = new CancellationTokenSource();
			foreach (CancellationToken token in tokens)
			{
				if (token.Source != null)
				{
					token.Source.Link(linkedSource);
				}
			}
			return linkedSource;
		}

		/// <summary>
		/// Links the given source to this one, or cancels it at once when this one is already
		/// cancelled.
		/// </summary>
		private void Link(CancellationTokenSource linkedSource)
		{
			lock (syncRoot)
			{
				if (!cancellationRequested)
				{
					// Dead references are dropped here, so the list stays as long as the live links.
					linkedSources.RemoveAll(reference => !reference.IsAlive);
					linkedSources.Add(new WeakReference(linkedSource));
					return;
				}
			}
			linkedSource.Cancel();
		}
	}
}
