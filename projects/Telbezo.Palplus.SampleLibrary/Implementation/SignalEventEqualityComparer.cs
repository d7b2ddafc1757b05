namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System.Collections.Generic;

    /// <summary>
    /// Two signal events are equal when they come from the same object at the same time, i.e. one
    /// is a repeated report of the other.
    /// </summary>
    public class SignalEventEqualityComparer : IEqualityComparer<SignalEvent>
    {
        public bool Equals(SignalEvent x, SignalEvent y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            return x.ObjectId.Equals(y.ObjectId) && x.Timestamp.Equals(y.Timestamp);
        }

        public int GetHashCode(SignalEvent obj)
        {
            return obj == null ? 0 : obj.ObjectId.GetHashCode() ^ obj.Timestamp.GetHashCode();
        }
    }
}
