using System;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// Creates and starts <see cref="Task"/>s with common settings.
	/// </summary>
	public class TaskFactory
	{
		private readonly CancellationToken cancellationToken;
		private readonly TaskCreationOptions creationOptions;
		private readonly TaskScheduler scheduler;

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskFactory"/> class whose tasks run on
		/// <see cref="TaskScheduler.Default"/>.
		/// </summary>
		public TaskFactory()
			: this(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskFactory"/> class.
		/// </summary>
		/// <param name="cancellationToken">The token of the tasks.</param>
		/// <param name="creationOptions">The options of the tasks.</param>
		/// <param name="continuationOptions">The continuation options; continuations are attached to each
		/// task with <see cref="Task.ContinueWith(Continuation, TaskScheduler, TaskContinuationOptions)"/>,
		/// so the factory itself does not use them.</param>
		/// <param name="scheduler">The scheduler that runs the tasks; null for <see cref="TaskScheduler.Default"/>.</param>
		public TaskFactory(CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskContinuationOptions continuationOptions, TaskScheduler scheduler)
		{
			this.cancellationToken = cancellationToken;
			this.creationOptions = creationOptions;
			this.scheduler = scheduler;
		}

		/// <summary>
		/// Creates and starts a task.
		/// </summary>
		/// <param name="action">The body of the task.</param>
		/// <returns>The started task.</returns>
		public Task StartNew(Action action)
		{
			return StartNew(action, null);
		}

		/// <summary>
		/// Creates and starts a task.
		/// </summary>
		/// <param name="action">The body of the task.</param>
		/// <param name="state">The state of the task (<see cref="Task.AsyncState"/>).</param>
		/// <returns>The started task.</returns>
		public Task StartNew(Action action, object state)
		{
			var task = new Task(action, state, cancellationToken, creationOptions, scheduler);
			task.Start();
			return task;
		}
	}
}
