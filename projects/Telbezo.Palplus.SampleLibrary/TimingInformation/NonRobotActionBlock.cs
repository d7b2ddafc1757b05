namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	using System;
	using Telbezo.Palplus.SampleLibrary.Implementation;

	/// <summary>
	/// An instance of this class hosts a non-robot action with a certain start time and duration.
	/// </summary>
    public class NonRobotActionBlock : ActionBlock
    {
		private SingleShotTimer singleShotTimer;

        private SingleShotTimer stretchTimer;
        private volatile int stretchTime;

        /// <summary>
        /// Moving the start later while running postpones the finish by the same amount; moving it
        /// earlier changes nothing at run time.
        /// </summary>
        public override int StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
				if (startTime != value)
				{
					// modifying starttime of running action! cater for that

					int previousStartTime = startTime;
					base.StartTime = value; // side effect: sets startTime variable

					if (State == ActionBlockState.Running)
					{
						if (startTime > previousStartTime)
						{
							int startTimeDeviation = startTime - previousStartTime;
							this.stretchTime += startTimeDeviation;
							// Shifting the execution start keeps the running-time check in
							// AdjustRunningTimer consistent with the new start.
							this.executionStartTime = this.executionStartTime.AddSeconds(startTimeDeviation);
						}
					}
				}
            }
        }

        public override int Duration
        {
            get
            {
                return this.duration;
            }
            set
            {
                if (this.duration != value)
                {
                    // Set duration and adjust running timer:
                    this.AdjustRunningTimer(value);
                    base.Duration = value;
                }
            }
        }
        public override ActionBlock Clone()
        {
            return (NonRobotActionBlock)this.MemberwiseClone();
        }

        /// <summary>
        /// This method is called to expose the action block to the scheduler.
        /// </summary>
        public override void Execute(int tick)
        {
			base.Execute(tick);
 
			// Start a self-finishing timer
			int duration = (this.AssociatedJob.StartTime + this.EndTime) - tick - 1;
			duration = Math.Max(0, duration);

			this.singleShotTimer = new SingleShotTimer((asyncResult) => this.OnTimerFires(), duration);
			logger.Debug(string.Format("Self-finishing timer started (duration={0}s.) {1}", duration, this.ToLogString()));
		}

		/// <summary>
		/// Terminates the action block.
		/// </summary>
		override public void Finish()
		{
			// Make sure no timers are left
			if (this.singleShotTimer != null)
			{
				this.singleShotTimer.DisableTimer();
				this.singleShotTimer = null;
			}

			if (this.stretchTimer != null)
			{
				this.stretchTimer.DisableTimer();
				this.stretchTimer = null;
			}

			base.Finish();
		}
		
		/// <summary>
		/// Adjusts the running timer, if actions block is running.
		/// </summary>
		protected void AdjustRunningTimer(int newDuration)
		{
			// Only running blocks have a timer to adjust; otherwise the new duration is just
			// stored.
			if (State == ActionBlockState.Running)
			{

				int durationChange = newDuration - this.duration;
				if (durationChange > 0)
				{
					// Longer durations are not applied to the timer; the extra time is handed out
					// as stretch when the timer fires.
					this.stretchTime += durationChange;
				}
				else
				{
					// Shorter durations first use up pending stretch, which cannot go below zero.
					this.stretchTime = Math.Max(0, this.stretchTime + durationChange);

					double runningTime = (DateTime.Now - this.executionStartTime).TotalSeconds;
					if(runningTime < 0)
					{
						// This situation may occur if the sync action block is being
						// executed, is stretched, and this stretch (resource occupation)
						// is cancelled again, before the tasks received the STARTED_OK
						return;
					}

					// Seconds left under the new duration with one second margin, e.g. new 20 and
					// 12 s elapsed give 7.
					double currentDuration = newDuration - runningTime - 1;
					if (currentDuration < 0)
					{
						//Time elapsed is late, but unreported to ABS: Keep duration unchanged.
						return;
					}

					if (singleShotTimer != null)
					{
						singleShotTimer.ChangeTimer(Convert.ToInt32(currentDuration));
					}
					logger.Info(string.Format("Self-finishing timer changed (new duration={0}s.)  {1}", currentDuration, this.ToLogString()));
				}
			}
		}
		
		private void OnTimerFires()
		{
			// Stretch of one second or less is ignored and the block finishes.
			if (this.stretchTime > 1)
			{
				if (this.stretchTimer != null)
				{
					this.stretchTimer.DisableTimer();
					this.stretchTimer = null;
					logger.Info(string.Format("Stretch-timer diabled; starting new timer (duration={0} s.) {1}", this.stretchTime, this.ToLogString()));
				}
				else
				{
					logger.Info(string.Format("Postponing finish-event by (duration={0}s.) {1}", this.stretchTime, this.ToLogString()));
				}
				// Stretch is spent in one more timer and cleared; further stretch added meanwhile
				// leads to another round when it fires.
				this.stretchTimer = new SingleShotTimer((asyncResult) => this.OnTimerFires(), this.stretchTime);
				this.stretchTime = 0;
			}
			else
			{
				this.Finish();
			}
		}
	}
}
