using System.Threading;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// Runs <see cref="RunAsync"/> in the background while enabled, and reports back to the
	/// synchronization context of its owner through <see cref="DispatchCallback"/>.
	/// </summary>
	public abstract class BackgroundWorker
	{
		private readonly SynchronizationContext synchronizationContext;

		private volatile bool enabled;
		private volatile bool running;
		private volatile bool abortPending;

		/// <summary>
		/// Initializes a new instance of the <see cref="BackgroundWorker"/> class.
		/// </summary>
		/// <param name="synchronizationContext">The context that receives the callbacks; null runs them
		/// on the background thread.</param>
		protected BackgroundWorker(SynchronizationContext synchronizationContext)
		{
			this.synchronizationContext = synchronizationContext;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the worker runs. A change is passed to
		/// <see cref="SetState"/>, which starts the work when enabled.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return enabled;
			}

			set
			{
				if (enabled != value)
				{
					enabled = value;
					SetState(value);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the background work is running.
		/// </summary>
		public bool IsBusy
		{
			get { return Running; }
		}

		/// <summary>
		/// Gets a value indicating whether the running work has been asked to stop.
		/// </summary>
		public bool IsAbortPending
		{
			get { return abortPending; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the background work is running; set by
		/// <see cref="Start"/>, cleared when <see cref="Run"/> ends.
		/// </summary>
		protected bool Running
		{
			get { return running; }
			set { running = value; }
		}

		/// <summary>
		/// Asks the running work to stop; <see cref="RunAsync"/> checks <see cref="IsAbortPending"/>.
		/// The request ends with the run.
		/// </summary>
		public virtual void Abort()
		{
			if (Running)
			{
				abortPending = true;
			}
		}

		/// <summary>
		/// Starts the background work on a background thread, unless an abort is still pending.
		/// </summary>
		/// <param name="state">The state passed to <see cref="RunAsync"/>.</param>
		protected virtual void Start(object state)
		{
			if (IsAbortPending)
			{
				return;
			}
			Running = true;
			new Thread(Run) { IsBackground = true, Name = GetType().Name }.Start(state);
		}

		/// <summary>
		/// Reacts to a change of <see cref="Enabled"/>: starts the work when enabled and idle.
		/// </summary>
		/// <param name="enabled">The new value of <see cref="Enabled"/>.</param>
		protected virtual void SetState(bool enabled)
		{
			if (enabled && !IsBusy)
			{
				Start(null);
			}
		}

		/// <summary>
		/// The body of the background work.
		/// </summary>
		/// <param name="state">The state given to <see cref="Start"/>.</param>
		protected abstract void RunAsync(object state);

		/// <summary>
		/// Runs <see cref="RunAsync"/> on the calling (background) thread and then marks the worker as
		/// idle and clears a pending abort.
		/// </summary>
		/// <param name="state">The state passed to <see cref="RunAsync"/>.</param>
		protected void Run(object state)
		{
			try
			{
				RunAsync(state);
			}
			finally
			{
				abortPending = false;
				Running = false;
			}
		}

		/// <summary>
		/// Posts the callback to the synchronization context of the owner.
		/// </summary>
		/// <param name="callback">The callback.</param>
		/// <param name="state">The state passed to the callback.</param>
		protected void DispatchCallback(SendOrPostCallback callback, object state)
		{
			if (synchronizationContext != null)
			{
				synchronizationContext.Post(callback, state);
			}
			else
			{
				callback(state);
			}
		}
	}
}
