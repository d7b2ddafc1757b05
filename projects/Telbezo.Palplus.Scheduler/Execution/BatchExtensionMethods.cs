namespace Telbezo.Palplus.Scheduler.Execution
{
    public static class BatchExtensionMethods
    {
        /// <summary>
        /// Releases the resouces of a finished batch.
        /// </summary>
        public static void Discard(this Batch batch)
        {
            // Only finished batches are disposed; calling this with null or an unfinished batch
            // does nothing.
            if ((batch != null) && batch.IsFinished)
            {
                batch.Dispose();
            }
        }
    }
}
