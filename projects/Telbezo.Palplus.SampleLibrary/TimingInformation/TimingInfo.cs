namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// Start time and duration of a scheduling instruction, in whole seconds relative to the start
    /// of its sample.
    /// </summary>
    public class TimingInfo
    {
        public int StartTime { get; set; }

        public int Duration { get; set; }

        /// <summary>
        /// The end of the span: start plus duration.
        /// </summary>
        public int EndTime
        {
            get { return StartTime + Duration; }
        }

        public TimingInfo Clone()
        {
            return (TimingInfo)this.MemberwiseClone();
        }
    }
}
