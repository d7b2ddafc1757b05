namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A named group of scheduling instructions, e.g. the steps that a scheduler directive guards.
    /// </summary>
    public class SchedulingBlockInstruction : SchedulingInstruction
    {
        private TimingInfo timingInfo;

        public SchedulingBlockInstruction(string name)
            : base(name)
        {
            this.Children = new List<ISchedulingInstruction>();
        }

        /// <summary>
        /// The instructions of the block, in script order.
        /// </summary>
        public IList<ISchedulingInstruction> Children { get; private set; }

        /// <summary>
        /// Unless set explicitly, the block spans its children: it starts with the first child that
        /// has timing information and lasts as long as all of them together.
        /// </summary>
        public override TimingInfo TimingInfo
        {
            get
            {
                if (this.timingInfo != null)
                {
                    return this.timingInfo;
                }

                var timedChildren = this.Children.Where(child => child.TimingInfo != null).ToArray();
                if (timedChildren.Length == 0)
                {
                    return null;
                }

                return new TimingInfo
                       {
                           StartTime = timedChildren[0].TimingInfo.StartTime,
                           Duration = timedChildren.Sum(child => child.TimingInfo.Duration)
                       };
            }
            set
            {
                this.timingInfo = value;
            }
        }

        public void Add(ISchedulingInstruction instruction)
        {
            this.Children.Add(instruction);
        }

        /// <summary>
        /// Copies the block together with copies of its children.
        /// </summary>
        public override ISchedulingInstruction Clone()
        {
            var clone = (SchedulingBlockInstruction)base.Clone();
            clone.timingInfo = this.timingInfo == null ? null : this.timingInfo.Clone();
            clone.Children = this.Children.Select(child => child.Clone()).ToList();
            return clone;
        }
    }
}
