namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using System.Collections.Generic;

    /// <summary>
    /// The free time slots of each position of a resource; at first every position is free all the
    /// time.
    /// </summary>
    public class ResourceTimeSlots
    {
        private readonly List<TimeSlices> positions = new List<TimeSlices>();

        public ResourceTimeSlots(int positionCount)
        {
            for (var i = 0; i < positionCount; i++)
            {
                this.positions.Add(new TimeSlices(new[] { new TimeSlice(0, int.MaxValue) }));
            }
        }

        public int PositionCount
        {
            get { return this.positions.Count; }
        }

        /// <summary>
        /// The free slots of the position with the given (zero-based) index.
        /// </summary>
        public TimeSlices this[int position]
        {
            get { return this.positions[position]; }
        }
    }
}
