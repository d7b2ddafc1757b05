namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// A call of a machine activity; its duration is estimated from the activity and its
    /// parameters. Without activity data it stands for a merged span of several activities.
    /// </summary>
    public class ActivityInstruction : SchedulingInstruction, IActivityInstruction
    {
        public ActivityInstruction()
            : this("Activity")
        {
        }

        protected ActivityInstruction(string name)
            : base(name)
        {
        }

        public IActivityData ActivityData { get; set; }

        public override string ToString()
        {
            return this.ActivityData == null ? base.ToString() : this.ActivityData.ActivityName + " " + base.ToString();
        }
    }
}
