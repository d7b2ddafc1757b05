/*
 * Keeps cycle definitions by name and lazily creates a MethodConfiguration for each pair of cycle
 * and GCName. A configuration's key is the cycle name with GCName appended, so changing GCName
 * gives each cycle a separate configuration. Built-in cycles cannot be removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    internal class MethodStore
    {
        /// <summary>
        /// Cycle definitions keyed by cycle name.
        /// </summary>
        private readonly Dictionary<string, MethodDefinition> cycles = new Dictionary<string, MethodDefinition>();
        /// <summary>
        /// Configurations keyed by cycle name followed by GCName.
        /// </summary>
        private readonly Dictionary<string, MethodConfiguration> methods = new Dictionary<string, MethodConfiguration>();

        public bool HasCycle(string cycleName)
        {
            return cycles.ContainsKey(cycleName);
        }

        public bool HasBuiltInCycle(string cycleName)
        {
            MethodDefinition method;
            cycles.TryGetValue(cycleName, out method);
            // Unknown names give false rather than throwing.
            return method != null && method.BuiltIn;
        }

        internal string GCName { get; set; }

        public IEnumerable<string> MethodNames
        {
            get
            {
                // Returns a snapshot, so callers may add or remove cycles while iterating it.
                return cycles.Keys.ToArray();
            }
        }

        public MethodConfiguration GetMethodConfiguration(string cycleName)
        {
            if (cycleName == null)
            {
                throw new ArgumentNullException("cycleName");
            }

            MethodDefinition definition;
            if (!cycles.TryGetValue(cycleName, out definition))
            {
                throw new ArgumentException("The specified Cycle does not exist.");
            }

            // For example, "Cycle1" with GCName "GC2" gives the key "Cycle1GC2"; a null GCName
            // leaves just the cycle name.
            var key = cycleName + GCName;

            MethodConfiguration method;
            if (!methods.TryGetValue(key, out method))
            {
                // The first request creates the configuration and seeds it with the definition's
                // defaults; later requests return that same instance.
                methods.Add(key, method = new MethodConfiguration(definition));
                method.Parameters = definition.GetDefaultConfiguration();
            }
            return method;
        }

        public void AddCycle(string cycleName, MethodDefinition cycleConfiguration)
        {
            if (cycleName == null)
            {
                throw new ArgumentNullException("cycleName");
            }
            if (cycleConfiguration == null)
            {
                throw new ArgumentNullException("cycleConfiguration");
            }

            cycles.Put(cycleName, cycleConfiguration);
        }

        public void RemoveCycle(string cycleName)
        {
            // Unknown names pass this check, and removing them does nothing.
            if(HasBuiltInCycle(cycleName))
            {
                throw new InvalidOperationException("Build-in methods scripts cannot be removed.");
            }
            
            cycles.Remove(cycleName);
            var key = cycleName + GCName;
            // Removes only the configuration for the current GCName; configurations stored under
            // other GC names remain.
            methods.Remove(key);
        }

        public void Clear()
        {
            methods.Clear();
            cycles.Clear();
        }
    }
}
