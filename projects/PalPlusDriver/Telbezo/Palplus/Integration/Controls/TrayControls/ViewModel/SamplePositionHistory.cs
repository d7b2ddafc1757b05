/*
 * Keeps one serializable history entry for a sample position: a vial state, the job ID (stored as
 * ID), a batch ID, and optional info, error and log text, stamped with the local time at creation.
 * Callers can only build entries through the Create factories. The private parameterless
 * constructor and private setters leave the DataContract serializer as the only other way to fill
 * the members.
 */
using System;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
    [DataContract]
    public class SamplePositionHistory
    {
        /// <summary>
        /// serialization helper
        /// </summary>
        private SamplePositionHistory() { }

        private SamplePositionHistory(DateTime timeStam, VialStates state, string ID)
        {
            this.TimeStamp = timeStam;
            this.State = state;
            this.ID = ID;
        }

        [DataMember]
        public DateTime TimeStamp { get; private set; }
        [DataMember]
        public VialStates State { get; private set; }
        [DataMember]
        public string ID { get; private set; }
        [DataMember]
        public string BatchID { get; private set; }
        [DataMember]
        public string Info { get; private set; }
        [DataMember]
        public string Error { get; private set; }
        [DataMember]
        public string Log { get; private set; }

        public static SamplePositionHistory Create(VialStates state, string batchId, string jobId, string info, string error, string log)
        {
            // DateTime.Now gives local time, unlike TraySystem.LastUpdated, which holds UTC.
            return new SamplePositionHistory(DateTime.Now, state, jobId)
            {
                Info = info,
                Error = error,
                Log = log,
                BatchID = batchId
            };
        }

        /// <summary>
        /// Info, Error and Log stay null in entries built by this overload.
        /// </summary>
        public static SamplePositionHistory Create(VialStates state, string batchId, string jobId)
        {
            return new SamplePositionHistory(DateTime.Now, state, jobId)
            {
                BatchID = batchId
            };
        }
    }
}
