using System;

namespace Telbezo.Palplus.Base.Performance
{
    /// <summary>
    /// A PerformanceCounter is used to identify a certain performance reading.
    /// </summary>
    /// <remarks>
    /// One single <see cref="IPerformanceDataProvider"/> typically provides multiple 
    /// PerformanceCounters.
    /// </remarks>
    public class PerformanceCounter
    {
        // name of the counter as well as the category the counter is used in..
        private readonly string name, formatString, description;
        /// <summary>
        /// The name is required; description and format fall back to defaults, so neither getter
        /// returns null.
        /// </summary>
        private readonly PerformanceCounterCategory category;

        /// <summary>
        /// A predefined formatter string for output of values (double-based) in KB
        /// </summary>
        public const string KBFormat = "{0:#,##0.###}K";

        /// <summary>
        /// Creates a performance counter without a specialized format string.
        /// </summary>
        /// <param name="name">Name of the counter.</param>
        /// <param name="category">Catefory of the counter.</param>
        /// <param name="description">Description of the counter.</param>
        public PerformanceCounter(string name, PerformanceCounterCategory category,
            string description)
            : this(name, category, description, null)
        {
        }

        /// <summary>
        /// Creates a performance counter.
        /// </summary>
        /// <param name="name">Name of the counter.</param>
        /// <param name="category">Catefory of the counter.</param>
        /// <param name="description">Description of the counter.</param>
        /// <param name="formatString">
        /// The output format string for values of that counter
        /// (used by .NET's System.String.Format).
        /// </param>
        public PerformanceCounter(string name, PerformanceCounterCategory category,
            string description, string formatString)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            this.name = name;
            this.category = category;
            this.description = description ?? string.Empty;
            // The default formats with thousands separators and up to three decimals, e.g. 1234.5
            // becomes "1,234.5" in an invariant-style culture.
            this.formatString = formatString ?? "{0:#,##0.###}";
        }


        /// <summary>
        /// Gets the name of the counter.
        /// </summary>
        /// <value>
        /// Name of the counter.
        /// </value>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the category this counter is used in.
        /// </summary>
        /// <value>
        /// Category of the counter.
        /// </value> 
        public PerformanceCounterCategory Category
        {
            get { return category; }
        }

        /// <summary>
        /// Gets the specialized format string for this counter.
        /// </summary>
        /// <value>
        /// The specialized format string of the counter.
        /// </value>
        public string FormatString
        {
            get
            {
                return formatString;
            }
        }

        /// <summary>
        /// Gets the description of the counter.
        /// </summary>
        /// <value>
        /// Description of the counter.
        /// </value>
        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Creates a new reading based on this counter.
        /// </summary>
        /// <param name="value">Value of the reading.</param>
        /// <param name="total">Possible total value of the reading.</param>
        /// <returns>A PerformanceReading.</returns>
        public PerformanceReading CreateReading(double value, double total)
        {
            // Timestamps come from the application clock, not the system clock directly.
            return new PerformanceReading(this,
                AppEnvironment.CurrentTime, value, total);
        }

        /// <summary>
        /// Creates a new reading based on this counter.
        /// </summary>
        /// <param name="value">Value of the reading.</param>
        /// <param name="total">Possible total value of the reading.</param>
        /// <returns>A PerformanceReading.</returns>
        public PerformanceReading CreateReading(long value, long total)
        {
            // Long values are boxed as long; the string getters convert them to double before
            // formatting.
            return new PerformanceReading(this,
                AppEnvironment.CurrentTime, value, total);
        }

        /// <summary>
        /// Creates a new reading based on this counter.
        /// </summary>
        /// <param name="value">Value of the reading.</param>
        /// <returns>A PerformanceReading.</returns>
        public PerformanceReading CreateReading(double value)
        {
            // A null total marks a reading without a total; HasTotal depends on it.
            return new PerformanceReading(this, AppEnvironment.CurrentTime,
                value, null);
        }

        /// <summary>
        /// Creates a new reading based on this counter.
        /// </summary>
        /// <param name="value">Value of the reading.</param>
        /// <returns>A PerformanceReading.</returns>
        public PerformanceReading CreateReading(long value)
        {
            return new PerformanceReading(this, AppEnvironment.CurrentTime,
                value, null);
        }
    }
}
