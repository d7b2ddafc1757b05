using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base.Performance
{
    /// <summary>
    /// PerformanceDataCollector is used to access performance information about the application.
    /// The class is a singleton.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Performance data of the application is provided by subsystems implementing 
    /// <see cref="IPerformanceDataProvider"/>.
    /// </para>
    /// <para>
    /// The definition of performance data is done in <see cref="PerformanceCounter"/>.
    /// Every <see cref="IPerformanceDataProvider"/> states the performance counters it provides.
    /// Every performance data is related to zero or one performance counters.
    /// </para>
    /// <para>
    /// The performance counters are organized in <see cref="PerformanceCounterCategory"/>.
    /// </para>
    /// </remarks>
    public class PerformanceDataCollector
    {
        #region fields
        /// <summary>
        /// Created eagerly by the static initializer; the constructor is private, so Instance is
        /// the only access.
        /// </summary>
        private static readonly PerformanceDataCollector instance = new PerformanceDataCollector();

        //stores all registered performance providers
        private readonly List<IPerformanceDataProvider> providers = new List<IPerformanceDataProvider>();
        #endregion

        #region constructors..
        /// Singleton constructor..
        private PerformanceDataCollector()
        {

        }
        #endregion

        /// <summary>
        /// Registers a performance subsystem.
        /// </summary>
        /// <param name="provider">Performance data provider.</param>
        public void AddPerformanceProvider(IPerformanceDataProvider provider)
        {
            //do not add provider twice..
            if (providers.Contains(provider) == false)
            {
                //do not need locking here, this is not a mission-critical part..
                providers.Add(provider);                
            }
        }

        /// <summary>
        /// Removes a performance subsystem.
        /// </summary>
        /// <param name="provider">Performance data provider.</param>
        public void RemovePerformanceProvider(IPerformanceDataProvider provider)
        {
            // Removing a provider that was never added has no effect.
            providers.Remove(provider);
        }

        #region properties
        /// <summary>
        /// Gets the instance of the singleton <see cref="PerformanceDataCollector"/>.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static PerformanceDataCollector Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// States all supported performance counters.
        /// </summary>
        /// <value>
        /// Enumeration of the performance counters.
        /// </value>
        public IEnumerable<PerformanceCounter> PerformanceCounters
        {
            // Lazily enumerated; the provider list is read without a lock, so registering
            // providers while iterating throws from List enumeration.
            get
            {
                //go through all registered providers and return their performance counters..
                foreach (IPerformanceDataProvider prov in providers)
                    foreach (PerformanceCounter counter in prov.PerformanceCounters)
                        yield return counter;               
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Reads the performance data.
        /// </summary>
        /// <param name="category">The category of the data to be read. Can be <code>null</code>.</param>
        /// <returns>Enumeration of performance data.</returns>
        /// <remarks>
        /// If category is <code>null</code> all available performance data are of interest.
        /// Values returned by the readings (<see cref="PerformanceData.Readings" />) may or
        /// may not be collected at the time the request has been made by this method. This
        /// depends on the data provider subsystem implementation. Some values are collected
        /// regularly, others are determined at request time only.
        /// </remarks>
        public PerformanceData ReadPerformanceData(PerformanceCounterCategory category)
        {
            //create performance data class instance..
            PerformanceData data = new PerformanceData();

            //go through all registered subsystems..
            foreach (IPerformanceDataProvider provider in providers)
            {
                // Each provider adds its own readings to the shared data object and filters by
                // category itself; null means all categories.
                provider.CollectPerformanceData(data, category);
            }

            return data;
        }

        /// <summary>
        /// Resets the collector.
        /// </summary>
        public void Reset()
        {
            foreach (IPerformanceDataProvider provider in providers)
            {
                // Providers are reset in registration order.
                provider.Reset();
            }
        }

        #endregion methods
    }
}
