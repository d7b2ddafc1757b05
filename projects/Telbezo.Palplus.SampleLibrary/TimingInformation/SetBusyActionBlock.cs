namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using Telbezo.Palplus.SampleLibrary.Implementation;
    using Telbezo.Palplus.SampleLibrary.Resources;

    /// <summary>
    /// The time an analyzer (injector) is busy with a sample, e.g. the run after the injection. It
    /// finishes by itself when its time is over.
    /// </summary>
    public class SetBusyActionBlock : NonRobotActionBlock
    {
        private const int ReadyPollSeconds = 1;

        private SingleShotTimer readyTimer;

        public SetBusyActionBlock()
        {
            this.Type = ActionBlockType.SetBusy;
        }

        /// <summary>
        /// When set, the block does not finish at the end of its time until the assigned
        /// chromatograph reports ready (used e.g. for a timing run, whose analysis time is not known
        /// beforehand).
        /// </summary>
        public bool WaitForReady { get; set; }

        public override void Finish()
        {
            var chromatograph = this.AssignedResource as IChromatograph;
            if (this.WaitForReady && this.IsRunning && chromatograph != null && !IsReady(chromatograph))
            {
                logger.Debug("Waiting for the analyzer to become ready: " + this.ToLogString());
                this.readyTimer = new SingleShotTimer(asyncResult => this.Finish(), ReadyPollSeconds);
                return;
            }

            if (this.readyTimer != null)
            {
                this.readyTimer.DisableTimer();
                this.readyTimer = null;
            }

            base.Finish();
        }

        public override ActionBlock Clone()
        {
            return (SetBusyActionBlock)this.MemberwiseClone();
        }

        private static bool IsReady(IChromatograph chromatograph)
        {
            try
            {
                return chromatograph.IsReady;
            }
            catch (Base.Exceptions.PalException ex)
            {
                // A signal that cannot be read does not block the schedule.
                logger.Warn("Ready signal of " + chromatograph.Name + " cannot be read: " + ex.Message);
                return true;
            }
        }
    }
}
