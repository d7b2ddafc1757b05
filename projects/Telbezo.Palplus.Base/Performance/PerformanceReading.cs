using System;

namespace Telbezo.Palplus.Base.Performance
{
    /// <summary>
    /// A PerformanceReading is a single reading of a 
    /// <see cref="IPerformanceDataProvider"/>.
    /// </summary>
    public struct PerformanceReading
    {
        // counter the readings is for..
        private readonly PerformanceCounter counter;

        // timestamp of when the readings is created..
        private readonly DateTime timestamp;

        // value and possible total value..
        private readonly object value, total;

        /// <summary>
        /// Creates a PerformanceReading. Used by <see cref="PerformanceCounter"/>'s
        /// CreateReading-Methods.
        /// </summary>
        /// <param name="counter">Counter.</param>
        /// <param name="timestamp">Timestamp.</param>
        /// <param name="value">Value.</param>
        /// <param name="total">Total value.</param>
        internal PerformanceReading(PerformanceCounter counter, DateTime timestamp,
            object value, object total)
        {
            // Value and total are boxed objects so that double and long readings share one struct.
            this.counter = counter;
            this.timestamp = timestamp;
            this.value = value;
            this.total = total;
        }

        /// <summary>
        /// Gets the counter this readings is for.
        /// </summary>
        /// <value>
        /// Counter.
        /// </value>
        public PerformanceCounter PerformanceCounter
        {
            get { return counter; }
        }

        /// <summary>
        /// Gets the time this reading was taken.
        /// </summary>
        /// <value>
        /// Timestamp of the reading.
        /// </value>
        public DateTime Timestamp
        {
            get { return timestamp; }
        }

        /// <summary>
        /// Gets the reading's value.
        /// </summary>
        /// <value>
        /// Value.
        /// </value>
        public object Value
        {
            get { return value; }
        }

        /// <summary>
        /// Gets the reading's total value. May be <code>null</code>.
        /// </summary>
        /// <value>
        /// Total value.
        /// </value>
        public object Total
        {
            get { return total; }
        }

        /// <summary>
        /// Determines whether this readings has a total value.
        /// </summary>
        /// <value>
        /// <code>true</code> if reading has a total value; otherwise, <code>false</code>.
        /// </value>
        public bool HasTotal
        {
            get { return total != null; }
        }

        /// <summary>
        /// Gets the value as a string, taking into account the culture
        /// and the formatstring of the counter.
        /// </summary>
        /// <value>
        /// Value of the counter, formatted as a string.
        /// </value>
        public string ValueAsString
        {
            get
            {
                // The culture is passed as a format argument, not as the provider, so the number
                // is formatted with the thread's current culture. Value must be convertible to
                // double, and a default struct has no counter and would throw here.
                return string.Format(counter.FormatString,
                        Convert.ToDouble(value),
                    AppEnvironment.CurrentUICulture);
            }
        }

        /// <summary>
        /// Gets the total value as a string, taking into account the culture
        /// and the formatstring of the counter. May be <code>null</code>.
        /// </summary>
        /// <value>
        /// Total value of the counter, formatted as a string.
        /// </value>
        public string TotalAsString
        {
            get
            {
                // Returns null without a total so the caller can tell "none" from zero.
                if (total == null) return null;

                return string.Format(counter.FormatString,
                    Convert.ToDouble(total), AppEnvironment.CurrentUICulture);
            }
        }


        /// <summary>
        /// Returns a <see cref="System.String"/> that represents 
        /// this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            var str = new System.Text.StringBuilder();
            str.Append(counter.Name);
            str.Append(": ");
            str.Append(ValueAsString);

            // The output looks like "Name: 12 / 100", or just "Name: 12" without a total.
            if (total != null)
            {
                str.Append(" / ");
                str.Append(TotalAsString);
            }

            return str.ToString();
        }
    }
}
