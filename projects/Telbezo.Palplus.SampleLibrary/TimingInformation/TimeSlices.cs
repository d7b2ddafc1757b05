/*
 * Keeps an ordered list of TimeSlice values that callers add to, insert into, remove from, sort
 * and read by index, with Clone building a new set from each slice's own clone.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public class TimeSlices : IEnumerable<TimeSlice>, ICloneable
    {
        private List<TimeSlice> timeslices;

        /// <summary>
        /// Starts with an empty list; Clone uses it because the public constructor needs a source
        /// sequence.
        /// </summary>
        private TimeSlices()
        {
            this.timeslices = new List<TimeSlice>();
        }

        public TimeSlices(IEnumerable<TimeSlice> collection)
        {
            // Copies the given sequence into a new list, so later changes to the source do not
            // appear here.
            this.timeslices = new List<TimeSlice>(collection);
        }

        public void Add(TimeSlice timeSlice)
        {
            this.timeslices.Add(timeSlice);
        }

        public void Insert(int index, TimeSlice timeSlice)
        {
            this.timeslices.Insert(index, timeSlice);
        }

        public void Remove(TimeSlice timeSlice)
        {
            // Removes only the first equal slice and does nothing if none matches.
            this.timeslices.Remove(timeSlice);
        }

        public int IndexOf(TimeSlice timeSlice)
        {
            return this.timeslices.IndexOf(timeSlice);
        }

        public int Count
        {
            get { return this.timeslices.Count; }
        }

        public void Sort()
        {
            // Orders the slices with the default comparer of TimeSlice.
            this.timeslices.Sort();
        }

        public TimeSlice this[int index]
        {
            get { return this.timeslices[index]; }
        }

        public object Clone()
        {
            TimeSlices clone = new TimeSlices();

            foreach (TimeSlice timeslice in this.timeslices)
            {
                // Each slice is replaced by the result of its own Clone rather than shared with
                // the copy.
                clone.Add((TimeSlice)timeslice.Clone());
            }

            return clone;
        }

        public IEnumerator<TimeSlice> GetEnumerator()
        {
            return this.timeslices.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
