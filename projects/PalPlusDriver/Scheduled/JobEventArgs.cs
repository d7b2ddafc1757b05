using System;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
	/// <summary>
	/// Configure <see cref="JobEventArgs"/> message.
	/// </summary>
	public class JobEventArgs : EventArgs
	{
		internal JobEventArgs(IJobInfo jobInfo)
		{
			this.JobInfo = jobInfo;
			// False unless the producer sets it after construction.
			this.AffectsSequence = false;
		}

		/// <summary>
		/// Gets the job info that started by the event.
		/// </summary>
		public IJobInfo JobInfo { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this instance affects the sequence.
		/// </summary>
		public Boolean AffectsSequence { get; internal set; }
	}
}
