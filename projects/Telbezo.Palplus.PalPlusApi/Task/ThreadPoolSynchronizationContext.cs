using System.Threading;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// A <see cref="SynchronizationContext"/> that runs every posted callback on a thread-pool thread.
	/// Schedulers built on it process their tasks in the background.
	/// </summary>
	public class ThreadPoolSynchronizationContext : SynchronizationContext
	{
		/// <summary>
		/// Queues the callback to the thread pool.
		/// </summary>
		/// <param name="d">The callback to run.</param>
		/// <param name="state">The state passed to the callback.</param>
		public override void Post(SendOrPostCallback d, object state)
		{
			ThreadPool.QueueUserWorkItem(s => d(s), state);
		}

		/// <summary>
		/// Creates a copy of this context.
		/// </summary>
		/// <returns>A new <see cref="ThreadPoolSynchronizationContext"/>.</returns>
		public override SynchronizationContext CreateCopy()
		{
			return new ThreadPoolSynchronizationContext();
		}
	}
}
