namespace Telbezo.Palplus.Scheduler.Execution
{
    internal interface IBatchList
    {
        /// <summary>
        /// Adds a batch at normal priority.
        /// </summary>
        void AddBatch(Batch batch);

        /// <summary>
        /// Priority batches are taken ahead of batches added normally.
        /// </summary>
        void AddPriorityBatch(Batch batch);

        /// <summary>
        /// Gets the next batch.
        /// </summary>
        /// <param name="batch">The batch.</param>
        /// <returns>true if a batch is returned, false otherwise.</returns>
        bool GetNextBatch(out Batch batch);
    }
}
