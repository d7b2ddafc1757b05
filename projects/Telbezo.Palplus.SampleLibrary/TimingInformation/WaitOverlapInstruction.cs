namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// The built-in WaitOverlap: the sample waits while the robot is free for other samples. Times
    /// are whole seconds; int.MinValue stands for "not known".
    /// </summary>
    public class WaitOverlapInstruction : SchedulingInstruction
    {
        public WaitOverlapInstruction()
            : base("WaitOverlap")
        {
            this.SampleListDurationParamName = string.Empty;
            this.SampleListMaxDurationParamName = string.Empty;
        }

        /// <summary>
        /// The nominal wait time.
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// The longest the wait may last (the wait may be prolonged up to it).
        /// </summary>
        public int MaxDuration { get; set; }

        /// <summary>
        /// The sample-list parameter that gives the wait time, or empty.
        /// </summary>
        public string SampleListDurationParamName { get; set; }

        /// <summary>
        /// The sample-list parameter that gives the maximum wait time, or empty.
        /// </summary>
        public string SampleListMaxDurationParamName { get; set; }

        /// <summary>
        /// True when the wait time comes from a sample-list parameter.
        /// </summary>
        public bool DurationGivenAsParam
        {
            get { return !string.IsNullOrEmpty(this.SampleListDurationParamName); }
        }
    }
}
