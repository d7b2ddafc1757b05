using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation 
{
    /// <summary>
    /// Implements extension methods for ActionBlocks.
    /// </summary>
    public static class ActionBlockExtensionMethods
    {
        /// <summary>
        /// Returns the scheduled starttime of the ActionBlock, based on the starttime of its Job.
        /// Normally, this is the absolute starttime.
        /// </summary>
        /// <param name="actionBlock"> The specified ActionBlock</param>
        public static int ScheduledStartTime(this ActionBlock actionBlock)
        {
            // Block start times are relative to the job; adding the job start gives the time on
            // the shared schedule, e.g. job 100 plus block 20 gives 120.
            return actionBlock.AssociatedJob.StartTime + actionBlock.StartTime;
        }

        /// <summary>
        /// Returns the scheduled endtime of the ActionBlock, based on the starttime of its Job.
        /// Normally, this is the absolute endtime.
        /// </summary>
        /// <param name="actionBlock"> The specified ActionBlock</param>
        public static int ScheduledEndTime(this ActionBlock actionBlock)
        {
            return actionBlock.AssociatedJob.StartTime + actionBlock.EndTime;
        }

        /// <summary>
        /// Determines wheter the specified ActionBlock is overlapping with another ActionBlock.
        /// </summary>
        /// <param name="actionBlock"> The specified ActionBlock.</param>
        /// <param name="otherActionBlock"> The other ActionBlock</param>
        public static bool IsOverlapping(this ActionBlock actionBlock, ActionBlock otherActionBlock)
        {
            // Touching blocks count as overlapping: a block starting exactly at this block's end
            // is included by the <= comparison.
            return (otherActionBlock.StartTime >= actionBlock.StartTime && otherActionBlock.StartTime <= actionBlock.EndTime) ||
                (otherActionBlock.StartTime < actionBlock.StartTime && otherActionBlock.EndTime > actionBlock.StartTime);
        }

        /// <summary>
        /// Returns the overlapping time between the specified ActionBlock and another one.
        /// </summary>
        /// <param name="actionBlock"> The specified ActionBlock.</param>
        /// <param name="otherActionBlock"> The other ActionBlock.</param>
        public static int GetOverlapping(this ActionBlock actionBlock, ActionBlock otherActionBlock)
        {
            int overlappingTime = 0;
            // Other block starts inside this one; the overlap runs to whichever block ends first,
            // e.g. this 0-10, other 2-5 gives 3.
            if (otherActionBlock.StartTime >= actionBlock.StartTime && otherActionBlock.StartTime <= actionBlock.EndTime)
            {
                overlappingTime = System.Math.Min(actionBlock.EndTime, otherActionBlock.EndTime) - otherActionBlock.StartTime;
            }
            else if (otherActionBlock.StartTime < actionBlock.StartTime && otherActionBlock.EndTime > actionBlock.StartTime && otherActionBlock.EndTime <= actionBlock.EndTime)
            {
                // Other block starts before and ends inside this one, e.g. this 10-20, other 5-14
                // gives 4.
                overlappingTime = otherActionBlock.EndTime - actionBlock.StartTime;
            }
            else if (otherActionBlock.StartTime < actionBlock.StartTime && otherActionBlock.EndTime > actionBlock.EndTime)
            {
                // Other block encloses this one completely, so the overlap is this block's whole
                // duration.
                overlappingTime = actionBlock.Duration;
            }
            return overlappingTime;
        }
    }
}
