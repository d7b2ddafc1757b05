namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// One scheduling-relevant step of a sample script (an activity, an allocation, a wait, ...),
    /// recorded while the timing of the script is calculated.
    /// </summary>
    public abstract class SchedulingInstruction : ISchedulingInstruction, IConditionalInstruction
    {
        /// <summary>
        /// Initializes a new instance with the name that identifies the kind of step.
        /// </summary>
        protected SchedulingInstruction(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Estimated start time and duration; null until the timing calculation has set it.
        /// </summary>
        public virtual TimingInfo TimingInfo { get; set; }

        /// <summary>
        /// True when the step need not run, e.g. a wash between two steps with the same liquid;
        /// its duration is then left out of the estimate.
        /// </summary>
        public bool IsDispensable { get; set; }

        /// <summary>
        /// Returns a copy; the timing information is copied as well, everything else is shared.
        /// </summary>
        public virtual ISchedulingInstruction Clone()
        {
            var clone = (SchedulingInstruction)this.MemberwiseClone();
            clone.TimingInfo = this.TimingInfo == null ? null : this.TimingInfo.Clone();
            return clone;
        }

        public override string ToString()
        {
            return this.TimingInfo == null
                ? this.Name
                : string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1}s +{2}s]", this.Name, this.TimingInfo.StartTime, this.TimingInfo.Duration);
        }
    }
}
