using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
	/// <summary>
	/// Arguments for a job batch timing update event.
	/// </summary>
	public class JobBatchTimingUpdatedEventArgs : EventArgs
	{
		internal JobBatchTimingUpdatedEventArgs(BatchTimingStatus batchTimingStatus, IEnumerable<JobTimingStatus> activeJobs)
		{
			this.BatchTimingStatus = batchTimingStatus;
			// Copies the jobs into a list, so later changes to the source do not show up here; a
			// null argument throws.
			this.ActiveJobs = activeJobs.ToList();
		}

		/// <summary>
		/// Gets the batch timing information.
		/// </summary>
		public BatchTimingStatus BatchTimingStatus { get; private set; }

		/// <summary>
		/// Gets the jobs timing information.
		/// </summary>
		public IEnumerable<JobTimingStatus> ActiveJobs { get; private set; }
	}
}
