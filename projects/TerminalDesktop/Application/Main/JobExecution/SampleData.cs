/*
 * Holds the inputs for one job entry; JobData copies its job name, role, and job and method
 * descriptions when it is built.
 */
using Telbezo.Palplus.Scheduler.JobExecution;

namespace Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution
{
    /// <summary>
    /// Storage class for information of a sample
    /// </summary>
    internal class SampleData
    {
        public string PlainTextScript { get; set; }

        public string AssociatedJobName { get; set; }

        /// <summary>
        /// Becomes JobData.ConnectionRole, the role passed when a scheduler session is opened.
        /// </summary>
        public string Role { get; set; }

        public JobDescription JobDescription { get; set; }

        public MethodDescription MethodDescription { get; set; }
    }
}
