using System;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// The handlers that run when a <see cref="Task"/> ends (see <see cref="Task.ContinueWith(Continuation, TaskScheduler)"/>).
	/// Exactly one of <see cref="OnSucceed"/>, <see cref="OnFail"/> and <see cref="OnRefuse"/> runs,
	/// according to how the task ended, and then <see cref="OnTerminate"/>. Handlers left null are skipped.
	/// </summary>
	public class Continuation
	{
		/// <summary>
		/// Gets or sets the handler that runs when the task succeeded.
		/// </summary>
		public Action<Task> OnSucceed { get; set; }

		/// <summary>
		/// Gets or sets the handler that runs when the task failed; <see cref="Task.Exception"/> holds the error.
		/// </summary>
		public Action<Task> OnFail { get; set; }

		/// <summary>
		/// Gets or sets the handler that runs when the task was refused; <see cref="Task.Exception"/> holds the reason.
		/// </summary>
		public Action<Task> OnRefuse { get; set; }

		/// <summary>
		/// Gets or sets the handler that runs after the outcome handler, whatever the outcome.
		/// </summary>
		public Action<Task> OnTerminate { get; set; }
	}
}
