using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.JobExecution;

namespace Telbezo.Palplus.LocalTerminal.Application.Main.JobExecution
{
    /// <summary>
    /// A job list contains the data of samples that come from the same job description.
    /// </summary>
    internal class JobData
    {
        /// <summary>
        /// Sample id to last known state. Filled by AddSampleIds, where a duplicate id throws.
        /// </summary>
        private Dictionary<string, SampleState> sampleProcessingStates = new Dictionary<string, SampleState>();

        public JobData(SampleData sampleData)
        {
            Name = sampleData.AssociatedJobName;
            JobDescription = sampleData.JobDescription;
            // MethodDescription and its ScriptDescription must be set, or construction fails.
            IsOverlappable = sampleData.MethodDescription.ScriptDescription.Overlappable;
            MethodDescription = sampleData.MethodDescription;
            JobStatus = JobStates.Created;
            ConnectionRole = sampleData.Role;

            // A range needs both sampleIndex and endIndex as int parameters. With only
            // sampleIndex, HasSampleIndex stays false and the job counts as one sample.
            if (TryGetFirstSampleIndex())
            {
                HasSampleIndex = TryGetLastSampleIndex();
                NextSampleIndex = FirstSampleIndex;
            }
        }

        public JobDescription JobDescription { get; private set; }
        public MethodDescription MethodDescription { get; private set; }
        /// <summary>
        /// If true the SampleList has a rawData - SampleIndex
        /// (Sample-Index schreibt sehr viele Muster-Daten in eine Datei (Software-Problem in UV-Spektro), deswegen Sample-Index - die Muster werden nicht gleichzeitig verarbeitet)
        /// </summary>
        public bool HasSampleIndex { get; private set; }
        /// <summary>
        /// Anzahl der Samples dieser Job-Liste
        /// </summary>
        public int NumberOfSamples
        {
            get
            {
                if (HasSampleIndex)
                {
                    if (IsSampleIndexAscending)
                    {
                        // Range 3..7 gives 7 - 3 + 1 = 5, and 7..3 gives 3 - 7 + 1 = 5 as well.
                        return (LastSampleIndex - FirstSampleIndex) + 1;
                    }
                    return (FirstSampleIndex - LastSampleIndex) + 1;
                }
                return 1;
            }
        }
        public bool AreAllSamplesCreated
        {
            get
            {
                if (HasSampleIndex)
                {
                    if (IsSampleIndexAscending)
                    {
                        // Ascending 3..7 is complete once NextSampleIndex reaches 8. Descending
                        // 7..3 is complete once it reaches 2.
                        return LastSampleIndex < NextSampleIndex;
                    }
                    return LastSampleIndex > NextSampleIndex;
                }
                return true;
            }
        }

        /// <summary>
        /// Ist true, wenn der SampleIndex VON kleiner BIS groesser zaehlt
        /// </summary>
        public bool IsSampleIndexAscending
        {
            // Equal first and last indexes count as descending.
            get { return FirstSampleIndex < LastSampleIndex; }
        }
        public bool IsOverlappable { get; private set; }
        public int FirstSampleIndex { get; private set; }
        public int LastSampleIndex { get; private set; }
        public int NextSampleIndex { get; set; }
        public string Name { get; private set; }
        public bool HasError { get; set; }
        public JobStates JobStatus { get; set; }

        // ProcessedSamples
        public int SamplesDone
        {
            get { return sampleProcessingStates.Count(p => p.Value == SampleState.Finished); }
        }
        public int SamplesRunning
        {
            get { return sampleProcessingStates.Count(p => p.Value == SampleState.Running); }
        }
        public int SamplesRefused
        {
            get { return sampleProcessingStates.Count(p => p.Value == SampleState.Refused); }
        }
        public int SamplesDeleted
        {
            // Once the job is Done, samples that were never started also count as deleted.
            get { return sampleProcessingStates.Count(p => p.Value == SampleState.Deleted) + RemainingSamples; }
        }
        public int SamplesAborted
        {
            get { return sampleProcessingStates.Count(p => p.Value == SampleState.Failed || p.Value == SampleState.Aborted); }
        }
        public string ConnectionRole { get; private set; }

        /// <summary>
        /// Versucht den FirstSampleIndex aus den SampleParametern auszulesen
        /// </summary>
        public bool TryGetFirstSampleIndex()
        {
            // The name matches regardless of case. A parameter not declared as int is ignored.
            IParameter parameter = JobDescription.SampleParameters.FirstOrDefault(p => (p.Name.Equals("sampleIndex", System.StringComparison.InvariantCultureIgnoreCase)));
            if (parameter != null && parameter.ParameterDescription.ValueType == typeof(int))
            {
                FirstSampleIndex = (int)parameter.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Versucht den LastSampleIndex aus den SampleParametern auszulesen
        /// </summary>
        public bool TryGetLastSampleIndex()
        {
            IParameter parameter = JobDescription.SampleParameters.FirstOrDefault(p => (p.Name.Equals("endIndex", System.StringComparison.InvariantCultureIgnoreCase)));
            if (parameter != null && parameter.ParameterDescription.ValueType == typeof(int))
            {
                LastSampleIndex = (int)parameter.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// In den SampleParametern muss das Taktzeitenprogramm ausgewählt werden
        /// Die List mit ProcessId (Ouput Sid) füllt sich erst nach dem Start, jedoch muss mit der Abfrage des Status schon begonnen werden
        /// Deswegen trage ich die Ausgangs SampleIds vorher ein
        /// </summary>
        /// <param name="sampleIds"></param>
        public void AddSampleIds(IEnumerable<string> sampleIds)
        {
            foreach (var sampleId in sampleIds)
            {
                sampleProcessingStates.Add(sampleId, SampleState.Planned);
            }
        }

        public void UpdateSampleState(string sampleId, SampleState sampleState)
        {
            if (sampleProcessingStates.ContainsKey(sampleId))
            {
                sampleProcessingStates[sampleId] = sampleState;
            }
        }

        private int RemainingSamples
        {
            get
            {
                // Counts only after a job with a sample index range is Done. For range 3..7
                // stopped at NextSampleIndex 5 this gives 7 - 5 + 1 = 3, namely samples 5, 6 and 7.
                if (JobStatus != JobStates.Done || !HasSampleIndex)
                    return 0;

                if (IsSampleIndexAscending)
                {
                    return LastSampleIndex - NextSampleIndex + 1;
                }
                return NextSampleIndex - LastSampleIndex + 1;
            }
        }

        /// <summary>
        /// A job moves only forward through these states: Created, Running, Done.
        /// </summary>
        internal enum JobStates
        {
            Created = 0, // sind noch nicht gestartet
            Running = 1, // angefangen
            Done = 2,
        }
    }
}
