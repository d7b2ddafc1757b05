using System;
using System.Collections.Generic;
using System.Threading;
using NLog;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// A unit of work that a <see cref="TaskScheduler"/> processes. A task ends in one of three ways:
	/// it succeeds (<see cref="TaskStatus.RanToCompletion"/>), fails (<see cref="TaskStatus.Faulted"/>,
	/// its body or its scheduler threw) or is refused (<see cref="TaskStatus.Refused"/>, its scheduler did
	/// not process it). <see cref="Continuation"/>s attached with <see cref="ContinueWith(Continuation, TaskScheduler)"/>
	/// run when it ends, dispatched through the scheduler given with them.
	/// </summary>
	public class Task
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(Task).FullName);

		private static readonly TaskFactory factory = new TaskFactory();

		private readonly Func<object> function;
		private readonly object asyncState;
		private readonly CancellationToken cancellationToken;
		private readonly TaskCreationOptions creationOptions;

		/// <summary>
		/// The scheduler given at construction; <see cref="Start()"/> uses it.
		/// </summary>
		private readonly TaskScheduler scheduler;

		private readonly object syncRoot = new object();

		/// <summary>
		/// The continuations waiting for the end of the task; null once the task has ended.
		/// </summary>
		private List<ContinuationEntry> continuations = new List<ContinuationEntry>();

		private TaskStatus status = TaskStatus.Idle;
		private Exception exception;
		private object result;

		/// <summary>
		/// Initializes a new instance of the <see cref="Task"/> class.
		/// </summary>
		/// <param name="action">The body of the task.</param>
		public Task(Action action)
			: this(action, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Task"/> class.
		/// </summary>
		/// <param name="action">The body of the task.</param>
		/// <param name="state">The state of the task (<see cref="AsyncState"/>).</param>
		public Task(Action action, object state)
			: this(action, state, TaskCreationOptions.None)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Task"/> class.
		/// </summary>
		/// <param name="action">The body of the task.</param>
		/// <param name="state">The state of the task (<see cref="AsyncState"/>).</param>
		/// <param name="creationOptions">The options of the task.</param>
		public Task(Action action, object state, TaskCreationOptions creationOptions)
			: this(action, state, CancellationToken.None, creationOptions, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Task"/> class.
		/// </summary>
		/// <param name="action">The body of the task.</param>
		/// <param name="state">The state of the task (<see cref="AsyncState"/>).</param>
		/// <param name="cancellationToken">A token; when it is cancelled before the task runs, the task is refused.</param>
		/// <param name="creationOptions">The options of the task.</param>
		/// <param name="scheduler">The scheduler that <see cref="Start()"/> uses; null for <see cref="TaskScheduler.Default"/>.</param>
		public Task(Action action, object state, CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskScheduler scheduler)
			: this(ToFunction(action), state, cancellationToken, creationOptions, scheduler)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Task"/> class with a body that yields a result.
		/// </summary>
		internal Task(Func<object> function, object state, CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskScheduler scheduler)
		{
			if (function == null)
			{
				throw new ArgumentNullException("function");
			}

			this.function = function;
			this.asyncState = state;
			this.cancellationToken = cancellationToken;
			this.creationOptions = creationOptions;
			this.scheduler = scheduler;
		}

		/// <summary>
		/// Gets the default factory, which starts its tasks on <see cref="TaskScheduler.Default"/>.
		/// </summary>
		public static TaskFactory Factory
		{
			get { return factory; }
		}

		/// <summary>
		/// Gets the state given at construction.
		/// </summary>
		public object AsyncState
		{
			get { return asyncState; }
		}

		/// <summary>
		/// Gets the status of the task.
		/// </summary>
		public TaskStatus Status
		{
			get
			{
				lock (syncRoot)
				{
					return status;
				}
			}
		}

		/// <summary>
		/// Gets the exception of a failed task (the exception its body or its scheduler threw), or the
		/// reason of a refused task; null otherwise.
		/// </summary>
		public Exception Exception
		{
			get
			{
				lock (syncRoot)
				{
					return exception;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the task failed.
		/// </summary>
		public bool Failed
		{
			get { return Status == TaskStatus.Faulted; }
		}

		/// <summary>
		/// Gets the result the task succeeded with; null until then.
		/// </summary>
		public object Result
		{
			get
			{
				lock (syncRoot)
				{
					return result;
				}
			}
		}

		/// <summary>
		/// Gets the cancellation token given at construction.
		/// </summary>
		internal CancellationToken CancellationToken
		{
			get { return cancellationToken; }
		}

		/// <summary>
		/// Gets the options given at construction.
		/// </summary>
		internal TaskCreationOptions CreationOptions
		{
			get { return creationOptions; }
		}

		/// <summary>
		/// Gets a value indicating whether the task has ended.
		/// </summary>
		internal bool IsCompleted
		{
			get { return IsFinal(Status); }
		}

		/// <summary>
		/// Starts the task on the scheduler given at construction, or on <see cref="TaskScheduler.Default"/>.
		/// </summary>
		/// <exception cref="InvalidOperationException">The task has already been started.</exception>
		public void Start()
		{
			Start(scheduler ?? TaskScheduler.Default);
		}

		/// <summary>
		/// Starts the task on the given scheduler.
		/// </summary>
		/// <param name="taskScheduler">The scheduler that processes the task.</param>
		/// <exception cref="ArgumentNullException"><paramref name="taskScheduler"/> is null.</exception>
		/// <exception cref="InvalidOperationException">The task has already been started.</exception>
		public void Start(TaskScheduler taskScheduler)
		{
			if (taskScheduler == null)
			{
				throw new ArgumentNullException("taskScheduler");
			}

			lock (syncRoot)
			{
				if (status != TaskStatus.Idle)
				{
					throw new InvalidOperationException("The task has already been started.");
				}
				status = TaskStatus.WaitingToRun;
			}
			taskScheduler.Schedule(this);
		}

		/// <summary>
		/// Blocks until the task has ended. It does not throw when the task failed or was refused.
		/// </summary>
		public void Wait()
		{
			lock (syncRoot)
			{
				while (!IsFinal(status))
				{
					Monitor.Wait(syncRoot);
				}
			}
		}

		/// <summary>
		/// Blocks until the task has ended or the timeout has passed.
		/// </summary>
		/// <param name="timeout">The time to wait at most.</param>
		/// <returns>true if the task has ended; false if the timeout passed first.</returns>
		public bool Wait(TimeSpan timeout)
		{
			DateTime deadline = DateTime.UtcNow + timeout;
			lock (syncRoot)
			{
				while (!IsFinal(status))
				{
					TimeSpan remaining = deadline - DateTime.UtcNow;
					if (remaining <= TimeSpan.Zero || !Monitor.Wait(syncRoot, remaining))
					{
						return IsFinal(status);
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Runs the given action on <see cref="TaskScheduler.Default"/> when the task has ended,
		/// whatever the outcome.
		/// </summary>
		/// <param name="continuation">The action; it receives this task.</param>
		public void ContinueWith(Action<Task> continuation)
		{
			if (continuation == null)
			{
				throw new ArgumentNullException("continuation");
			}
			AddContinuation(null, TaskScheduler.Default, TaskContinuationOptions.None, null, null, null, continuation);
		}

		/// <summary>
		/// Runs the handlers of the given continuation on <see cref="TaskScheduler.Default"/> when the
		/// task has ended.
		/// </summary>
		/// <param name="continuation">The handlers.</param>
		public void ContinueWith(Continuation continuation)
		{
			ContinueWith(continuation, TaskScheduler.Default);
		}

		/// <summary>
		/// Runs the handlers of the given continuation, dispatched through the given scheduler, when the
		/// task has ended. A continuation attached to an ended task is dispatched at once.
		/// </summary>
		/// <param name="continuation">The handlers.</param>
		/// <param name="taskScheduler">The scheduler whose synchronization context runs the handlers.</param>
		public void ContinueWith(Continuation continuation, TaskScheduler taskScheduler)
		{
			ContinueWith(null, continuation, taskScheduler, TaskContinuationOptions.None);
		}

		/// <summary>
		/// Runs the handlers of the given continuation when the task has ended.
		/// </summary>
		/// <param name="continuation">The handlers.</param>
		/// <param name="taskScheduler">The scheduler whose synchronization context runs the handlers.</param>
		/// <param name="continuationOptions">How the handlers are dispatched.</param>
		public void ContinueWith(Continuation continuation, TaskScheduler taskScheduler, TaskContinuationOptions continuationOptions)
		{
			ContinueWith(null, continuation, taskScheduler, continuationOptions);
		}

		/// <summary>
		/// Runs the handlers of the given continuation when the task has ended.
		/// </summary>
		/// <param name="name">The name of the continuation, used when its handlers fail.</param>
		/// <param name="continuation">The handlers.</param>
		/// <param name="taskScheduler">The scheduler whose synchronization context runs the handlers.</param>
		public void ContinueWith(string name, Continuation continuation, TaskScheduler taskScheduler)
		{
			ContinueWith(name, continuation, taskScheduler, TaskContinuationOptions.None);
		}

		private void ContinueWith(string name, Continuation continuation, TaskScheduler taskScheduler, TaskContinuationOptions continuationOptions)
		{
			if (continuation == null)
			{
				throw new ArgumentNullException("continuation");
			}
			AddContinuation(name, taskScheduler, continuationOptions, continuation.OnSucceed, continuation.OnFail, continuation.OnRefuse, continuation.OnTerminate);
		}

		/// <summary>
		/// Registers continuation handlers; they are dispatched at once when the task has already ended.
		/// The handlers are read when the continuation is attached.
		/// </summary>
		internal void AddContinuation(string name, TaskScheduler taskScheduler, TaskContinuationOptions continuationOptions,
			Action<Task> onSucceed, Action<Task> onFail, Action<Task> onRefuse, Action<Task> onTerminate)
		{
			if (taskScheduler == null)
			{
				throw new ArgumentNullException("taskScheduler");
			}

			var entry = new ContinuationEntry(name, taskScheduler, continuationOptions, onSucceed, onFail, onRefuse, onTerminate);
			lock (syncRoot)
			{
				if (continuations != null)
				{
					continuations.Add(entry);
					return;
				}
			}
			entry.Dispatch(this);
		}

		/// <summary>
		/// Runs the body of the task and returns its result.
		/// </summary>
		internal object Execute()
		{
			return function();
		}

		/// <summary>
		/// Marks a waiting task as running.
		/// </summary>
		internal void SetRunning()
		{
			lock (syncRoot)
			{
				if (status == TaskStatus.WaitingToRun)
				{
					status = TaskStatus.Running;
				}
			}
		}

		/// <summary>
		/// Converts the value a scheduler completes the task with into the result type of the task.
		/// </summary>
		/// <exception cref="InvalidCastException">The value does not fit the result type.</exception>
		internal virtual object CoerceResult(object value)
		{
			return value;
		}

		/// <summary>
		/// Ends the task: stores the outcome, releases the waiters and dispatches the continuations.
		/// </summary>
		/// <returns>false if the task had already ended; the call then changes nothing.</returns>
		internal bool TryComplete(TaskStatus finalStatus, object value, Exception error)
		{
			List<ContinuationEntry> pending;
			lock (syncRoot)
			{
				if (IsFinal(status))
				{
					return false;
				}
				status = finalStatus;
				result = value;
				exception = error;
				pending = continuations;
				continuations = null;
				Monitor.PulseAll(syncRoot);
			}

			foreach (ContinuationEntry entry in pending)
			{
				entry.Dispatch(this);
			}
			return true;
		}

		private static bool IsFinal(TaskStatus taskStatus)
		{
			return taskStatus == TaskStatus.RanToCompletion || taskStatus == TaskStatus.Faulted || taskStatus == TaskStatus.Refused;
		}

		private static Func<object> ToFunction(Action action)
		{
			if (action == null)
			{
				throw new ArgumentNullException("action");
			}
			return () =>
			{
				action();
				return null;
			};
		}

		/// <summary>
		/// The handlers of one continuation and the scheduler that runs them.
		/// </summary>
		private sealed class ContinuationEntry
		{
			private readonly string name;
			private readonly TaskScheduler taskScheduler;
			private readonly TaskContinuationOptions continuationOptions;
			private readonly Action<Task> onSucceed;
			private readonly Action<Task> onFail;
			private readonly Action<Task> onRefuse;
			private readonly Action<Task> onTerminate;

			internal ContinuationEntry(string name, TaskScheduler taskScheduler, TaskContinuationOptions continuationOptions,
				Action<Task> onSucceed, Action<Task> onFail, Action<Task> onRefuse, Action<Task> onTerminate)
			{
				this.name = name;
				this.taskScheduler = taskScheduler;
				this.continuationOptions = continuationOptions;
				this.onSucceed = onSucceed;
				this.onFail = onFail;
				this.onRefuse = onRefuse;
				this.onTerminate = onTerminate;
			}

			internal void Dispatch(Task task)
			{
				if ((continuationOptions & TaskContinuationOptions.ExecuteSynchronously) != 0)
				{
					Run(task);
				}
				else
				{
					taskScheduler.Dispatch(state => Run(task));
				}
			}

			/// <summary>
			/// Runs the outcome handler and then the terminate handler. An exception of a handler is
			/// logged and does not keep the terminate handler from running.
			/// </summary>
			private void Run(Task task)
			{
				Action<Task> outcome;
				switch (task.Status)
				{
					case TaskStatus.RanToCompletion:
						outcome = onSucceed;
						break;
					case TaskStatus.Faulted:
						outcome = onFail;
						break;
					default:
						outcome = onRefuse;
						break;
				}

				Invoke(outcome, task);
				Invoke(onTerminate, task);
			}

			private void Invoke(Action<Task> handler, Task task)
			{
				if (handler == null)
				{
					return;
				}
				try
				{
					handler(task);
				}
				catch (Exception e)
				{
					logger.ErrorException(string.Format("The continuation '{0}' of a task ({1}) threw an exception.", name ?? "unnamed", task.Status), e);
				}
			}
		}
	}
}
