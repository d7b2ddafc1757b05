using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
    /// <summary>
    /// The stored form of the job queue: the full names ("job.method") of the queued jobs in their order.
    /// </summary>
    [DataContract]
    internal class JobQueuePersistance
    {
        [DataMember]
        public List<string> JobQueue { get; set; }
    }
}
