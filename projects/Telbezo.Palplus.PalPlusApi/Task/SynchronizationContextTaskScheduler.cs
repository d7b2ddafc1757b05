using System.Threading;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// The scheduler behind <see cref="TaskScheduler.Default"/> and
	/// <see cref="TaskScheduler.FromCurrentSynchronizationContext"/>: it runs the body of each task as
	/// its own callback on the synchronization context, so tasks do not wait for each other.
	/// </summary>
	internal sealed class SynchronizationContextTaskScheduler : TaskScheduler
	{
		/// <summary>
		/// Whether the context is the thread pool; a long-running task then gets a thread of its own.
		/// </summary>
		private readonly bool usesThreadPool;

		internal SynchronizationContextTaskScheduler(SynchronizationContext synchronizationContext)
			: base(synchronizationContext)
		{
			usesThreadPool = synchronizationContext is ThreadPoolSynchronizationContext;
			Enabled = true;
		}

		internal override void QueueTask(Task task)
		{
			if (usesThreadPool && (task.CreationOptions & TaskCreationOptions.LongRunning) != 0)
			{
				new Thread(() => ProcessTask(task)) { IsBackground = true, Name = "LongRunningTask" }.Start();
			}
			else
			{
				Dispatch(state => ProcessTask(task));
			}
		}

		/// <summary>
		/// Runs the body of the task; its value is the result of the task.
		/// </summary>
		protected override void OnProcessTask(Task task)
		{
			CompleteWithSucceed(task, task.Execute());
		}
	}
}
