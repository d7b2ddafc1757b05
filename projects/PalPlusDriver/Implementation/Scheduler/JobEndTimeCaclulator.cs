using System;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// The time left until a job (or a sequence) ends. The end time is the robot's clock; the PAL
    /// offset (robot time minus local time) converts it to the local clock.
    /// </summary>
    internal class JobEndTimeCaclulator
    {
        private readonly TimeSpan palOffset;
        private DateTime endTime;

        /// <summary>
        /// No end time known: the remaining time is zero.
        /// </summary>
        internal JobEndTimeCaclulator()
            : this(TimeSpan.Zero, DateTime.MinValue)
        {
        }

        internal JobEndTimeCaclulator(TimeSpan palOffset, DateTime endTime)
        {
            this.palOffset = palOffset;
            this.endTime = endTime;
        }

        /// <summary>
        /// Sets a new end time (robot clock).
        /// </summary>
        internal void UpdateTime(DateTime endTime)
        {
            this.endTime = endTime;
        }

        /// <summary>
        /// The time from now to the end, never negative; zero when no end time is known
        /// (DateTime.MinValue or MaxValue).
        /// </summary>
        internal TimeSpan RemainingTime
        {
            get
            {
                var end = this.endTime;
                if (end == DateTime.MinValue || end == DateTime.MaxValue)
                {
                    return TimeSpan.Zero;
                }
                var remaining = end.Subtract(this.palOffset).Subtract(DateTime.Now);
                return remaining > TimeSpan.Zero ? remaining : TimeSpan.Zero;
            }
        }
    }
}
