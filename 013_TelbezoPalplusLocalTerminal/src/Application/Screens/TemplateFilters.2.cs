using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Template filters grouped by counter type; each group holds each filter at most once.
    /// </summary>
    public class TemplateFilters
    {
        private readonly IDictionary<string, List<ITemplateFilter>> _templateFilters = new Dictionary<string, List<ITemplateFilter>>();

        public IEnumerator<KeyValuePair<string, List<ITemplateFilter>>> GetEnumerator()
        {
            return _templateFilters.GetEnumerator();
        }

        /// <summary>
        /// A NullTemplateFilter is dropped, so no group is created for it; a duplicate filter in
        /// the same group is skipped.
        /// </summary>
        public void AddFilter(string counterType, ITemplateFilter filter)
        {
            // Counter type must be non-empty; it is the dictionary key and a null key would make
            // the lookup throw.
            Debug.Assert(!string.IsNullOrEmpty(counterType));
            if (filter is NullTemplateFilter) return;

            if (!_templateFilters.ContainsKey(counterType))
            {
                _templateFilters.Add(counterType, new List<ITemplateFilter>());
            }
            // List.Contains uses Equals, so filters with value equality also count as duplicates.
            if (_templateFilters[counterType].Contains(filter)) return;
            Debug.Assert(!string.IsNullOrEmpty(counterType));
            _templateFilters[counterType].Add(filter);
        }
    }

    /// <summary>
    /// Groups an option with its parent name and description text.
    /// </summary>
    internal struct Tuple
    {
        public object Option;
        public string ParentName;
        public string OptionDescription;
    }
}
