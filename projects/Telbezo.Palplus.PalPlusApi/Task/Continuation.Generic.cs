using System;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// The handlers that run when a <see cref="Task{T}"/> ends; the typed form of <see cref="Continuation"/>.
	/// </summary>
	/// <typeparam name="T">The result type of the task.</typeparam>
	public class Continuation<T>
	{
		/// <summary>
		/// Gets or sets the handler that runs when the task succeeded.
		/// </summary>
		public Action<Task<T>> OnSucceed { get; set; }

		/// <summary>
		/// Gets or sets the handler that runs when the task failed; <see cref="Task.Exception"/> holds the error.
		/// </summary>
		public Action<Task<T>> OnFail { get; set; }

		/// <summary>
		/// Gets or sets the handler that runs when the task was refused; <see cref="Task.Exception"/> holds the reason.
		/// </summary>
		public Action<Task<T>> OnRefuse { get; set; }

		/// <summary>
		/// Gets or sets the handler that runs after the outcome handler, whatever the outcome.
		/// </summary>
		public Action<Task<T>> OnTerminate { get; set; }
	}
}
