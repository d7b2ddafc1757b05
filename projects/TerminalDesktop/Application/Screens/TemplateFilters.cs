#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

#endregion Using Directives

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Structure for filtering TemplateInfos.
    /// </summary>
    public class TemplateFilters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateFilters"/> class.
        /// </summary>
        public TemplateFilters()
        {
            Filters = new List<ITemplateFilter>();
        }

        /// <summary>
        /// Checks a TemplateInfo against all available filters.
        /// </summary>
        /// <param name="templateInfo">The template to check.</param>
        /// <returns>True if all filters match the template, false otherwise.</returns>
        public bool Matches(TemplateInfo templateInfo)
        {
            // All on an empty list is true, so with no filters every template matches.
            return Filters.All(templateFilter => templateFilter.IsMatch(templateInfo));
        }

        /// <summary>
        /// Appends a filter to the list.
        /// </summary>
        /// <param name="templateFilter">The filter to append.</param>
        public void Append(ITemplateFilter templateFilter)
        {
            // Duplicates are accepted here. Callers such as TemplateCategoryFilterAction check
            // with Any first.
            Filters.Add(templateFilter);
        }

        /// <summary>
        /// Checks whether the filter list contains a certain filter.
        /// </summary>
        /// <param name="match">The member to check.</param>
        /// <returns>True if the inner list contains the given member, false otherwise.</returns>
        public bool Any(Func<ITemplateFilter, bool> match)
        {
            return Filters.Any(match);
        }

        /// <summary>
        /// Clears the filter list.
        /// </summary>
        public void Clear()
        {
            // After clearing, Matches accepts every template.
            Filters.Clear();
        }

        /// <summary>
        /// Gets the list of filters.
        /// </summary>
        private List<ITemplateFilter> Filters { get; set; }
    }
}
