namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;

    /// <summary>
    /// Represents a signal raised by a machine object at a certain point in time.
    /// </summary>
    public class SignalEvent
    {
        /// <summary>
        /// Both fields are set only in the constructor, so an event never changes after creation.
        /// </summary>
        private Guid objectId;
        private DateTime timestamp;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalEvent"/> class.
        /// </summary>
        /// <param name="objectId">The id of the machine object that raised the signal.</param>
        /// <param name="timestamp">The point in time the signal was raised.</param>
        public SignalEvent(Guid objectId, DateTime timestamp)
        {
            this.objectId = objectId;
            this.timestamp = timestamp;
        }

        /// <summary>
        /// Gets the id of the machine object that raised the signal.
        /// </summary>
        public Guid ObjectId
        {
            get { return this.objectId; }
        }

        /// <summary>
        /// Gets the point in time the signal was raised.
        /// </summary>
        public DateTime Timestamp
        {
            get { return this.timestamp; }
        }
    }
}
