using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
    /// <summary>
    /// The stored form of a job: its name, its method and the values of its sample parameters.
    /// </summary>
    [DataContract]
    internal class JobPersistance
    {
        [DataMember]
        public string JobName { get; set; }

        [DataMember]
        public string MethodName { get; set; }

        [DataMember]
        public Dictionary<string, object> JobValues { get; set; }
    }
}
