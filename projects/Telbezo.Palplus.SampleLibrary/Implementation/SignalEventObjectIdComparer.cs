namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System.Collections.Generic;

    /// <summary>
    /// Compares SignalEvent-objects based on their ObjectId-property
    /// </summary>
    public class SignalEventObjectIdComparer : IEqualityComparer<SignalEvent>
    {
        /// <summary>
        /// Compares the specified signal-events according to the ObjectId property.
        /// </summary>
        /// <param name="x">first signal event.</param>
        /// <param name="y">second signal event.</param>
        /// <returns>true if both signal-events are equal, false otherwise.</returns>
        public bool Equals(SignalEvent x, SignalEvent y)
        {
            // Timestamps are ignored, so two events from the same object always count as equal; a
            // null argument throws.
            return x.ObjectId.Equals(y.ObjectId);
        }

        /// <summary>
        /// Provides a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The object for which a hash code is to be returned.</param>
        /// <returns>A hash code for this object.</returns>
        public int GetHashCode(SignalEvent obj)
        {
            // Hashes only the object id so equal events hash alike, as Equals requires.
            return obj.ObjectId.GetHashCode();
        }
    }
}
