using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using System;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
	/// <summary>
	/// Provides detailed information about the batch timing.
	/// </summary>
	public class BatchTimingStatus
	{
		/// <summary>
		/// Gets an empty <see cref="BatchTimingStatus"/> instance.
		/// </summary>
		public static readonly BatchTimingStatus Empty;

		/// <summary>
		/// Computes the remaining time from the offset and the end of the sequence.
		/// </summary>
		private readonly JobEndTimeCaclulator _totalRemianTime;

		static BatchTimingStatus()
		{
			// The shared Empty instance has zero offset, a sequence end of DateTime.MaxValue and
			// blank job timings.
			Empty = new BatchTimingStatus(TimeSpan.Zero, DateTime.MaxValue, new JobTimingStatus(), new JobTimingStatus());
		}

		internal BatchTimingStatus(TimeSpan palOffset, DateTime sequenceEnd, JobTimingStatus currentSample, JobTimingStatus nextSample)
		{
			_totalRemianTime = new JobEndTimeCaclulator(palOffset, sequenceEnd);
			CurrentJobTiming = currentSample;
			NextJobTiming = nextSample;
		}

		/// <summary>
		/// Gets the remaining time of the job.
		/// </summary>
		public TimeSpan RemainingTime
		{
			get { return _totalRemianTime.RemainingTime; }
		}
		
		/// <summary>
		/// Gets the timing information of the current sample
		/// </summary>
		public JobTimingStatus CurrentJobTiming { get; private set; }

		/// <summary>
		/// Gets the timing information of the next sample
		/// </summary>
		public JobTimingStatus NextJobTiming { get; private set; }

		/// <summary>
		/// Converts this current status to a string representation
		/// </summary>
		public override string ToString()
		{
			// Compares references, so only the shared Empty instance prints as empty, not an equal
			// copy.
			if (this == Empty)
			{
				return "<BatchTimingStatus Empty>";
			}
			return String.Format("<BatchTimingStatus Current={0} Next={1} Total Remaining:{2}>", CurrentJobTiming, NextJobTiming,RemainingTime);
		}
	}
}
