using System;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// Options that control how a <see cref="Continuation"/> is dispatched.
	/// </summary>
	[Flags]
	public enum TaskContinuationOptions
	{
		/// <summary>
		/// The continuation is posted to the synchronization context of its scheduler.
		/// </summary>
		None = 0,

		/// <summary>
		/// The continuation runs on the thread that completes the task, without going through its
		/// scheduler.
		/// </summary>
		ExecuteSynchronously = 1
	}
}
