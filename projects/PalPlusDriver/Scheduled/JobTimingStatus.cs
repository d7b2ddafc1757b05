using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.Scheduler.DtoImplementation;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
	/// <summary>
	/// Gives information about timing of a sample
	/// </summary>
	public class JobTimingStatus
	{
		private readonly JobEndTimeCaclulator _caclulator;

		/// <summary>
		/// the Id of the sample
		/// </summary>
		public readonly string JobId;

		internal JobTimingStatus()
		{
			// Placeholder id used when no job is known.
			JobId = "None";
			_caclulator = new JobEndTimeCaclulator();
		}

		internal JobTimingStatus(string sampleId, TimeSpan palOffset, DateTime endTime)
		{
			JobId = sampleId;
			_caclulator = new JobEndTimeCaclulator(palOffset, endTime);
		}

		internal void UpdateTime(DateTime endTime)
		{
			_caclulator.UpdateTime(endTime);
		}

		/// <summary>
		/// Takes the id and end time from the scheduler's sample state; info must not be null.
		/// </summary>
		internal JobTimingStatus(TimeSpan palOffset, SampleStateInfo info)
		{
			JobId = info.SampleId;
			_caclulator = new JobEndTimeCaclulator(palOffset, info.EndTime);
		}

		/// <summary>
		/// The remaining time until the sample ends.
		/// </summary>
		public TimeSpan RemainingTime
		{
			// Computed on every read, so successive reads can differ while the job runs.
			get { return _caclulator.RemainingTime; }
		}

		/// <summary>
		/// Returns a debug string
		/// </summary>
		public override string ToString()
		{
			return String.Format("<Job {0} RemainingTime:{1}>", JobId, _caclulator.RemainingTime);
		}
	}
}
