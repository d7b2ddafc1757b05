using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base.Performance
{
    /// <summary>
    /// This class is an aggregator of <see cref="PerformanceReading" />s.
    /// These readings contain the particular performance data.
    /// </summary>
    public class PerformanceData
    {
        /// <summary>
        /// Stores performance readings.
        /// </summary>
        private readonly List<PerformanceReading> readings = new List<PerformanceReading>();


        /// <summary>
        /// Gets the <see cref="PerformanceReading" /> with the specified counter name.
        /// </summary>
        public PerformanceReading this[String counterName]
        {
            get
            {
                // Returns the first reading with the name; when none matches, the result is a
                // default struct whose counter is null.
                return readings.FirstOrDefault(candidate =>
                                               candidate.PerformanceCounter.Name == counterName);
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="PerformanceReading"/>s, the performance
        /// data which has been read from an <see cref="IPerformanceDataProvider"/>.
        /// </summary>
        /// <value>
        /// Enumeration of performance readings.
        /// </value>
        public IEnumerable<PerformanceReading> Readings
        {
            get { return readings; }
        }


        /// <summary>
        /// Adds a <see cref="PerformanceReading"/> to the collection.
        /// </summary>
        /// <param name="reading">Reading to add.</param>
        public void AddReading(PerformanceReading reading)
        {
            // Readings without a counter are dropped so that the name lookup and ToString never
            // meet a null counter.
            if (reading.PerformanceCounter != null)
                readings.Add(reading);
        }
    }
}
