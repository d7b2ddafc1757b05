/*
 * Pipeline stage that adds each sample's job to the shared JobList schedule and passes on its
 * result. The static overload adds a given job as overlapped and always reports success.
 */
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal class CalculateSchedule : SampleProcessor
    {
        private readonly JobList jobs;

        public CalculateSchedule(JobList jobList)
        {
            jobs = jobList;
        }

        protected override bool DoProcess(ISample sample)
        {
            return jobs.AddToSchedule(sample);
        }

        internal static bool DoProcess(Job job, JobList jobs)
        {
            jobs.AddOverlapped(job);
            return true;
        }
    }
}
