#region Using Directives


#endregion Using Directives

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// Filtercriteria that accepts all templates.
    /// </summary>
    class AcceptAllFilter : ITemplateFilter
    {
        public bool IsMatch(TemplateInfo templateInfo)
        {
            return true;
        }
    }

    /// <summary>
    /// Filtercriteria that rejects templates containing errors.
    /// </summary>
    class AcceptValidTemplatesFilter : ITemplateFilter
    {
        public bool IsMatch(TemplateInfo templateInfo)
        {
            // A template passes only when its ErrorMessage is null or empty. Warnings do not
            // exclude it.
            if (string.IsNullOrEmpty(templateInfo.ErrorMessage))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Filtercriteria that accepts templates containing the specified category.
    /// </summary>
    class TemplateCategoryFilter: ITemplateFilter
    {
        public TemplateCategoryFilter(string categoryName)
        {
            Category = categoryName;
        }

        /// <summary>
        /// Checks templates on containing the specified category.
        /// </summary>
        /// <param name="templateInfo">The template to check.</param>
        /// <returns>True if the template matches the category, false otherwise.</returns>
        public bool IsMatch(TemplateInfo templateInfo)
        {
            // The category is escaped before use as a regular expression. "." matches any
            // non-empty category. Any other value is anchored, e.g. "Pallets" becomes "^Pallets$",
            // and regex metacharacters in a name are matched literally.
            string pattern = (Category =="."?Category:"^" + Regex.Escape(Category) + "$");
            
            if (Regex.IsMatch(templateInfo.Category, pattern))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the category-name.
        /// </summary>
        public string Category { get; private set; }
    }
}
