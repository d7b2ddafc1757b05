namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
	using Telbezo.Palplus.SampleLibrary.Implementation;
	
	/// <summary>
	/// Extension methods for <see cref="JobList"/> instances.
	/// </summary>
	public static class JobListExtensionMethods
	{
		/// <summary>
		/// Adds the job of the given sample to this JobList (which inherits from a list),
		/// either overlapped or subsequent depending on the sample's scheduler directive.
		/// </summary>
		/// <param name="sample">The sample to be added.
		/// </param>
		public static bool AddToSchedule(this JobList jobList, ISample sample)
        {
            // The declared default applies unless the sample's environment overrides
            // ExecuteOverlapped.
            bool scheduleOverlapped = (bool)SchedulerDeclarations.SupportedSchedulerDirectives.Get("ExecuteOverlapped").DefaultValue;

            ISchedulerDeclaration schedulerDirective;
            if (sample.Context.Environment.SchedulerDeclarations.TryGet("ExecuteOverlapped", out schedulerDirective))
            {
                scheduleOverlapped = (bool)schedulerDirective.Value;
            }

            if (scheduleOverlapped)
            {
                jobList.AddOverlapped(sample.Context.Environment.Job);
            }
            else
            {
                jobList.AddSubsequent(sample.Context.Environment.Job);
            }
            // Always returns true, so the list overload never stops early.
            return true;
        }

		/// <summary>
		/// Adds the internal <see cref="Job"/> of all <see cref="ISample"/>s in samples to this JobList (which inherits from a list).
		/// Stops at the first sample that could not be added.
		/// </summary>
		/// <param name="samples">The samples to be added.
		/// </param>
		public static bool AddToSchedule(this JobList jobList, IEnumerable<ISample> samples)
		{
            bool result = true;
			foreach (ISample sample in samples)
			{
				if (!jobList.AddToSchedule(sample))
                {
                    result = false;
                    break;
                }
			}
            return result;
		}

		/// <summary>
		/// Rebuilds the schedule: the first job is added overlapped, every further job is aligned
		/// to its pivot action block if one is set, otherwise it is added subsequently.
		/// </summary>
		public static void AlignSchedule(this JobList jobList)
		{
			if(jobList.Count > 1)
			{
				// Save jobList to an array before emptying the list
				IList<Job> unalignedJobs = jobList.ToList();
				// The list is cleared and refilled so each job is re-placed relative to those
				// before it.
				jobList.Clear();

				// Add the first job to the schedule
				jobList.AddOverlapped(unalignedJobs.ElementAt(0));

				// Go through the remaining samples
				for (int jobIndex = 1; jobIndex < unalignedJobs.Count(); ++jobIndex)
				{
					Job currentJob = unalignedJobs.ElementAt(jobIndex);

					if (currentJob.PivotActionBlock != null)
					{
						jobList.AddOverlapped(currentJob, currentJob.PivotActionBlock);
					}
					else
					{
						jobList.AddSubsequent(currentJob);
					}
				}
			}
		}
	}
}
