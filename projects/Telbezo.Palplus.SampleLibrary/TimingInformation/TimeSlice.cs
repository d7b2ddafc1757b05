namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using System;

    /// <summary>
    /// A span of time [s]: start and length. Slices are ordered by start, then by length.
    /// </summary>
    public class TimeSlice : ICloneable, IComparable<TimeSlice>
    {
        public TimeSlice(int start, int length)
        {
            this.Start = start;
            this.Length = length;
        }

        public int Start { get; set; }

        public int Length { get; set; }

        public int End
        {
            get { return this.Start + this.Length; }
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public int CompareTo(TimeSlice other)
        {
            if (other == null)
            {
                return 1;
            }

            var result = this.Start.CompareTo(other.Start);
            return result != 0 ? result : this.Length.CompareTo(other.Length);
        }
    }
}
