namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using System;

    /// <summary>
    /// An instance of this class represents an action block of type <see cref="ActionBlockType.BufferTime"/>.
    /// </summary>
    public class BufferActionBlock : ActionBlock
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BufferActionBlock"/> class.
        /// </summary>
        public BufferActionBlock()
        {
            // Type and name are fixed here so every buffer block reports the BufferTime type.
            Type = ActionBlockType.BufferTime;
            Name = ActionBlockType.BufferTime.ToString();
        }

        /// <summary>
        /// This method is called to expose the action block to the scheduler.
        /// </summary>
        public override void Execute(int tick)
        {
            // Finishes at once: a buffer block occupies only schedule time and has no work of its
            // own.
            this.executionStartTime = DateTime.Now;
            State = ActionBlockState.Running;
            OnActionBlockFinished();
        }
        public override ActionBlock Clone()
        {
            // Shallow copy; reference fields are shared with the original.
            return (BufferActionBlock)this.MemberwiseClone();
        }
    }
}
