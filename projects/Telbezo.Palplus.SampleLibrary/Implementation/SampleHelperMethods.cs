namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    public static class SampleHelperMethods
    {
        /// <summary>
        /// Checks if the sample state is one of the final states.
        /// These are: Aborted, Done, Error, Deleted and Refused.
        /// </summary>
        public static bool IsFinal(this SampleState sampleState)
        {
            // Sample state is within the final reasons
            if (sampleState == SampleState.Aborted || sampleState == SampleState.Done ||
                 sampleState == SampleState.Deleted || sampleState == SampleState.Refused ||
                 sampleState == SampleState.Error)
            {
                return true;
            }

            // Otherwise
            return false;
        }

        /// <summary>
        /// Checks if the sample state is one of the final unfinished states.
        /// These are: Aborted, Error, Refused.
        /// </summary>
        public static bool IsUnfinished(this SampleState sampleState)
        {
            return sampleState == SampleState.Aborted || sampleState == SampleState.Refused || sampleState == SampleState.Error;
        }

        /// <summary>
        /// Checks if the sample state is one of the aborted states.
        /// These are: Aborted, Error.
        /// </summary>
        public static bool IsAborted(this SampleState sampleState)
        {
            return sampleState == SampleState.Aborted || sampleState == SampleState.Error;
        }

        public static bool IsDeleted(this SampleState sampleState)
        {
            return sampleState == SampleState.Deleted;
        }

        public static bool IsError(this SampleState sampleState)
        {
            return sampleState == SampleState.Error;
        }

        public static bool IsRefused(this SampleState sampleState)
        {
            return sampleState == SampleState.Refused;
        }

        public static bool IsRunning(this SampleState sampleState)
        {
            return sampleState == SampleState.Running;
        }

        public static bool IsDone(this SampleState sampleState)
        {
            return sampleState == SampleState.Done;
        }

        /// <summary>
        /// Checks if the sample state is one of the states for which no notification should be generated.
        /// These are: Parsed.
        /// </summary>
        public static bool OmitNotification(this SampleState sampleState)
        {
            return sampleState == SampleState.Parsed;
        }
    }
}
