using System;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
	/// <summary>
	/// Arguments for a job batch change event.
	/// </summary>
	public class JobBatchEventArgs : EventArgs
	{
		/// <summary>
		/// Only this assembly creates these arguments; the batch is stored as given.
		/// </summary>
		internal JobBatchEventArgs(IJobInfoBatch infoBatch)
		{
			Batch = infoBatch;
		}

		/// <summary>
		/// Gets the batch that started by the event.
		/// </summary>
		public IJobInfoBatch Batch { get; private set; }
	}
}
