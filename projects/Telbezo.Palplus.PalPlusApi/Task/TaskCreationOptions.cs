using System;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// Options that control the creation and the processing of a <see cref="Task"/>. The options
	/// travel with the task to the scheduler that processes it; the default scheduler acts on
	/// <see cref="LongRunning"/>.
	/// </summary>
	[Flags]
	public enum TaskCreationOptions
	{
		/// <summary>
		/// The default behaviour.
		/// </summary>
		None = 0,

		/// <summary>
		/// A hint to process the tasks in the order they were started. The schedulers of this
		/// library always do so.
		/// </summary>
		PreferFairness = 1,

		/// <summary>
		/// The task runs for a long time: the default scheduler gives it a thread of its own instead
		/// of a thread-pool thread.
		/// </summary>
		LongRunning = 2,

		/// <summary>
		/// The task is part of the work of the task that created it.
		/// </summary>
		AttachedToParent = 4,

		/// <summary>
		/// The task waits for the terminal's activation task.
		/// </summary>
		WaitForTerminalActivationTask = 8
	}
}
