/*
 * A predicate for a single template, plus an internal model that collects filters and runs Filter.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public interface ITemplateFilter
    {
        bool IsMatch(TemplateInfo templateInfo);
    }

    internal interface ITemplateFilterModel
    {
        TemplateFilters TemplateFilters { get; }
        void AppendFilter(ITemplateFilter filter);
        void Filter();
    }
}
