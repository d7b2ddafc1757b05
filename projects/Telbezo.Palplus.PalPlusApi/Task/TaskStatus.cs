namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// The life-cycle states of a <see cref="Task"/>. A task ends in one of three states: it succeeds
	/// (<see cref="RanToCompletion"/>), fails (<see cref="Faulted"/>) or is refused (<see cref="Refused"/>).
	/// </summary>
	public enum TaskStatus
	{
		/// <summary>
		/// The task has been created but not started.
		/// </summary>
		Idle,

		/// <summary>
		/// The task has been started and waits for its scheduler.
		/// </summary>
		WaitingToRun,

		/// <summary>
		/// The task is being processed by its scheduler.
		/// </summary>
		Running,

		/// <summary>
		/// The task succeeded.
		/// </summary>
		RanToCompletion,

		/// <summary>
		/// The task failed: its body or its scheduler threw an exception.
		/// </summary>
		Faulted,

		/// <summary>
		/// The task was refused: its scheduler did not process it (cancelled before it ran, scheduler
		/// aborted, or refused by the scheduler).
		/// </summary>
		Refused
	}
}
