namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using System;

    /// <summary>
    /// Event data of a change of an action block's state.
    /// </summary>
    public class ActionBlockStatusEventArgs : EventArgs
    {
        public ActionBlockStatusEventArgs(ActionBlock actionBlock)
        {
            this.ActionBlock = actionBlock;
            this.State = actionBlock.State;
        }

        public ActionBlock ActionBlock { get; private set; }

        /// <summary>
        /// The state of the block when the event was raised.
        /// </summary>
        public ActionBlockState State { get; private set; }
    }
}
