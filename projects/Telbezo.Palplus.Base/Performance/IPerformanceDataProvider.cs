#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Base.Performance
{
    /// <summary>
    /// Callback to update an external value
    /// </summary>
    public delegate void UpdateDurationMeasurement(double newDuration);

    /// <summary>
    /// A performance data provider collects a number of performance counters. Implement this class and add it to the performance data registry
    /// </summary>
    public interface IPerformanceDataProvider
    {
        /// <summary>
        /// Name of the implementation, this is used as a category name for the counter collection
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The list of performance counters
        /// </summary>
        IEnumerable<PerformanceCounter> PerformanceCounters { get; }

        /// <summary>
        /// Callback method that gets invoked by CLC on a self chosen timeinterval
        /// </summary>
        /// <param name="readings">The Container to save the data into</param>
        /// <param name="category">Category of the measurements</param>
        void CollectPerformanceData(PerformanceData readings, PerformanceCounterCategory category);
        /// <summary>
        /// reset all data and averages
        /// </summary>
        void Reset();
    }

    /// <summary>
    /// Can be used to categorize Performancecounters to only select some of them.
    /// </summary>
    [Flags]
    public enum PerformanceCounterCategory
    {
        /// <summary>
        /// None of the counters
        /// </summary>
        None = 0,
        /// <summary>
        /// Memory-related measurements
        /// </summary>
        Memory = 0x01,
        /// <summary>
        /// Measurements related to the current process
        /// </summary>
        Process = 0x02,
        /// <summary>
        /// OSobservation
        /// </summary>
        OS = 0x04,
        /// <summary>
        /// Workload-related measurements
        /// </summary>
        WorkLoad = 0x08,
        /// <summary>
        /// Communication measurements
        /// </summary>
        Communication = 0x10,
        /// <summary>
        /// Imaging transfer statistics
        /// </summary>
        PalBus = 0x20,
        /// <summary>
        /// all available counters
        /// </summary>
        All = Memory | Process | OS | WorkLoad | Communication | PalBus,
        /// <summary>
        /// Measurements of the runtime (memory and process)
        /// </summary>
        Runtime = Memory | Process
    }
}
