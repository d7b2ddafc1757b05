namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// An instance of this class wraps another action block and holds extensions of its start time and duration.
    /// </summary>
    public class ExtendedActionBlock : ActionBlock
    {
        /// <summary>
        /// The wrapped block is kept as a reference; it is not copied.
        /// </summary>
        private ActionBlock innerActionBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedActionBlock"/> class.
        /// </summary>
        public ExtendedActionBlock(ActionBlock actionBlock)
        {
            this.innerActionBlock = actionBlock;
        }

        /// <summary>
        /// Gets or sets the extension of the start time [s].
        /// </summary>
        public int StartTimeExtension
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the extension of the duration [s].
        /// </summary>
        public int DurationExtension
        {
            get;
            set;
        }

        public override ActionBlock Clone()
        {
            // Shallow copy, so clone and original wrap the same inner block.
            return (ExtendedActionBlock)this.MemberwiseClone();
        }
    }
}
