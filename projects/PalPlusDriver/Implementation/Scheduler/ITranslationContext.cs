/*
 * Resolves text for a given element and attribute name pair.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    internal interface ITranslationContext
    {
        string ResolveText(string element, string attribute);
    }
}
