namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// A block of robot work of a job: executing it runs the job's sample script up to its next
    /// WaitOverlap (or to its end), and the block finishes when the script gets there.
    /// </summary>
    public class RobotActionBlock : ActionBlock
    {
        public override void Execute(int tick)
        {
            base.Execute(tick);

            var sample = this.AssociatedJob == null ? null : this.AssociatedJob.AssociatedSample;
            if (sample == null)
            {
                logger.Warn("Robot action block without a sample finishes at once: " + this.ToLogString());
                this.Finish();
                return;
            }

            sample.BeginExecute(asyncResult => this.Finish());
        }

        public override ActionBlock Clone()
        {
            return (RobotActionBlock)this.MemberwiseClone();
        }
    }
}
