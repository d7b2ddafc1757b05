/*
 * Script holder that can drop its method script and restore it from a MethodCache, expand the
 * script, report and set its cached state, and return the method.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface ICachable
    {
        bool ContainsOnlyMethod { get; }

        bool ContainsOnlyMethodHash { get; }

        void ExpandScript();

        void RemoveMethodScript();

        bool IsCached { get; set; }

        void RestoreMethodScript(MethodCache cache);

        string GetMethod();
    }
}
