using System;
using System.Collections.Generic;
using System.Threading;
using NLog;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// Processes <see cref="Task"/>s one after another, in the order they were started, on its
	/// synchronization context, and dispatches continuations to that context.
	/// A derived scheduler processes a task in <see cref="OnProcessTask"/> and ends it with
	/// <see cref="CompleteWithSucceed"/> or <see cref="CompleteWithRefuse"/>; an exception thrown there
	/// fails the task. A new scheduler is disabled: it keeps the started tasks until
	/// <see cref="Enabled"/> is set.
	/// </summary>
	public abstract class TaskScheduler
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(TaskScheduler).FullName);

		private static readonly TaskScheduler defaultScheduler = new SynchronizationContextTaskScheduler(new ThreadPoolSynchronizationContext());

		private readonly SynchronizationContext synchronizationContext;
		private readonly Queue<Task> queue = new Queue<Task>();
		private readonly object syncRoot = new object();

		private bool enabled;

		/// <summary>
		/// Whether a processing loop has been posted to the synchronization context and not ended yet.
		/// </summary>
		private bool processing;

		/// <summary>
		/// The number of started tasks that have not been processed yet, including the one in progress.
		/// </summary>
		private int activeTasks;

		private volatile bool abortPending;

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskScheduler"/> class.
		/// </summary>
		/// <param name="synchronizationContext">The context on which the tasks are processed and the
		/// continuations run, for example a <see cref="ThreadPoolSynchronizationContext"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="synchronizationContext"/> is null.</exception>
		protected TaskScheduler(SynchronizationContext synchronizationContext)
		{
			if (synchronizationContext == null)
			{
				throw new ArgumentNullException("synchronizationContext");
			}
			this.synchronizationContext = synchronizationContext;
		}

		/// <summary>
		/// Gets the default scheduler: it runs the body of each task on the thread pool, several tasks at
		/// a time (a <see cref="TaskCreationOptions.LongRunning"/> task on a thread of its own).
		/// </summary>
		public static TaskScheduler Default
		{
			get { return defaultScheduler; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the scheduler processes its tasks. While disabled,
		/// started tasks wait; enabling it processes them.
		/// </summary>
		public bool Enabled
		{
			get
			{
				lock (syncRoot)
				{
					return enabled;
				}
			}

			set
			{
				lock (syncRoot)
				{
					enabled = value;
					if (!BeginProcessing())
					{
						return;
					}
				}
				synchronizationContext.Post(ProcessQueue, null);
			}
		}

		/// <summary>
		/// Gets a value indicating whether started tasks are waiting or being processed.
		/// </summary>
		public bool IsBusy
		{
			get { return Thread.VolatileRead(ref activeTasks) > 0; }
		}

		/// <summary>
		/// Gets a value indicating whether <see cref="Abort"/> asks the task in progress to stop.
		/// <see cref="OnProcessTask"/> checks it while it waits; a task it leaves unfinished is refused.
		/// </summary>
		public bool IsAbortPending
		{
			get { return abortPending; }
		}

		/// <summary>
		/// Creates a scheduler that processes tasks and runs continuations on the synchronization context
		/// of the calling thread (for example the UI thread); on a thread without one, on the thread pool.
		/// </summary>
		/// <returns>The new scheduler.</returns>
		public static TaskScheduler FromCurrentSynchronizationContext()
		{
			return new SynchronizationContextTaskScheduler(SynchronizationContext.Current ?? new ThreadPoolSynchronizationContext());
		}

		/// <summary>
		/// Refuses the tasks that wait, and asks the task in progress to stop (<see cref="IsAbortPending"/>).
		/// </summary>
		public void Abort()
		{
			List<Task> waiting;
			lock (syncRoot)
			{
				waiting = new List<Task>(queue);
				queue.Clear();
				// Only a running processing loop has a task that can be asked to stop; the flag is
				// cleared when that task has been processed.
				abortPending = processing;
			}

			foreach (Task task in waiting)
			{
				CompleteWithRefuse(task, null, "The task scheduler was aborted.");
				Interlocked.Decrement(ref activeTasks);
			}
		}

		/// <summary>
		/// Processes the given task and ends it with <see cref="CompleteWithSucceed"/> or
		/// <see cref="CompleteWithRefuse"/>. An exception thrown here fails the task.
		/// </summary>
		/// <param name="task">The task to process.</param>
		protected abstract void OnProcessTask(Task task);

		/// <summary>
		/// Ends the given task as succeeded.
		/// </summary>
		/// <param name="task">The task.</param>
		/// <param name="result">The result of the task (<see cref="Task.Result"/>).</param>
		/// <exception cref="ArgumentNullException"><paramref name="task"/> is null.</exception>
		protected void CompleteWithSucceed(Task task, object result)
		{
			if (task == null)
			{
				throw new ArgumentNullException("task");
			}

			object value;
			try
			{
				value = task.CoerceResult(result);
			}
			catch (InvalidCastException e)
			{
				task.TryComplete(TaskStatus.Faulted, null, e);
				return;
			}
			task.TryComplete(TaskStatus.RanToCompletion, value, null);
		}

		/// <summary>
		/// Ends the given task as refused.
		/// </summary>
		/// <param name="task">The task.</param>
		/// <param name="exception">The exception that made the scheduler refuse the task, or null.</param>
		/// <param name="reason">Why the task is refused; without an exception, <see cref="Task.Exception"/>
		/// becomes a <see cref="PalOperationFailedException"/> with this message.</param>
		/// <exception cref="ArgumentNullException"><paramref name="task"/> is null.</exception>
		protected void CompleteWithRefuse(Task task, Exception exception, string reason)
		{
			if (task == null)
			{
				throw new ArgumentNullException("task");
			}

			if (task.TryComplete(TaskStatus.Refused, null, exception ?? new PalOperationFailedException(reason ?? string.Empty)))
			{
				logger.Info("Task refused: {0}", reason);
			}
		}

		/// <summary>
		/// Takes a started task (<see cref="Task.Start(TaskScheduler)"/>).
		/// </summary>
		internal void Schedule(Task task)
		{
			Interlocked.Increment(ref activeTasks);
			QueueTask(task);
		}

		/// <summary>
		/// Hands a started task on to <see cref="ProcessTask"/>; the base scheduler queues it and
		/// processes the queue on its synchronization context while enabled.
		/// </summary>
		internal virtual void QueueTask(Task task)
		{
			lock (syncRoot)
			{
				queue.Enqueue(task);
				if (!BeginProcessing())
				{
					return;
				}
			}
			synchronizationContext.Post(ProcessQueue, null);
		}

		/// <summary>
		/// Posts the given callback to the synchronization context of this scheduler.
		/// </summary>
		internal void Dispatch(SendOrPostCallback callback)
		{
			synchronizationContext.Post(callback, null);
		}

		/// <summary>
		/// Processes one task and ends it if <see cref="OnProcessTask"/> did not: a task that was
		/// cancelled before it ran is refused, an exception fails the task.
		/// </summary>
		internal void ProcessTask(Task task)
		{
			try
			{
				// A task may have been refused while it waited.
				if (task.IsCompleted)
				{
					return;
				}

				if (task.CancellationToken.IsCancellationRequested)
				{
					CompleteWithRefuse(task, new OperationCanceledException("The task was cancelled before it ran."), "cancelled");
					return;
				}

				task.SetRunning();
				try
				{
					OnProcessTask(task);
				}
				catch (Exception e)
				{
					task.TryComplete(TaskStatus.Faulted, null, e);
					return;
				}

				if (!task.IsCompleted)
				{
					CompleteWithRefuse(task, null, abortPending ? "The task was aborted." : "The task was not completed by its scheduler.");
				}
			}
			finally
			{
				Interlocked.Decrement(ref activeTasks);
			}
		}

		/// <summary>
		/// Decides, under the lock, whether a processing loop has to be posted.
		/// </summary>
		private bool BeginProcessing()
		{
			if (!enabled || processing || queue.Count == 0)
			{
				return false;
			}
			processing = true;
			return true;
		}

		/// <summary>
		/// The processing loop: takes the tasks one by one until the queue is empty or the scheduler
		/// is disabled.
		/// </summary>
		private void ProcessQueue(object state)
		{
			while (true)
			{
				Task task;
				lock (syncRoot)
				{
					if (!enabled || queue.Count == 0)
					{
						processing = false;
						abortPending = false;
						return;
					}
					task = queue.Dequeue();
				}

				ProcessTask(task);
				// An abort concerns the task that was in progress when it was requested.
				abortPending = false;
			}
		}
	}
}
