#region Using Directives

using System.Linq;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Handles the applying of the template category filter.
    /// </summary>
    class TemplateCategoryFilterAction
    {
        private ITemplateFilterModel filterModel;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateCategoryFilterAction"/> class.
        /// </summary>
        /// <param name="category">The category to filter for.</param>
        /// <param name="filterModel">The model the filter is applied to.</param>
        public TemplateCategoryFilterAction(string category, ITemplateFilterModel filterModel)
        {
            TemplateCategory = category;
            this.filterModel = filterModel;
        }

        /// <summary>
        /// The actual action-method.
        /// </summary>
        public void ActionMethod()
        {
            // Clearing first makes a category choice replace every earlier filter instead of
            // narrowing it.
            filterModel.TemplateFilters.Clear();
            ApplyFilter(TemplateCategory);
        }

        /// <summary>
        /// Appends a category filter to the model if it is not already part of the models filter settings.
        /// </summary>
        /// <param name="filterCategory">The category to filter for.</param>
        private void ApplyFilter(string filterCategory)
        {
            // Duplicate guard. Right after the Clear above the list is empty, so the filter is
            // always appended when called from ActionMethod.
            if (!filterModel.TemplateFilters.Any(filter => filter is TemplateCategoryFilter && (filter as TemplateCategoryFilter).Category == filterCategory))
            {
                filterModel.AppendFilter(new TemplateCategoryFilter(filterCategory));
            }

            // The list is refiltered even when no filter was appended.
            filterModel.Filter();
        }

        public string TemplateCategory { get; private set; }
    }
}
