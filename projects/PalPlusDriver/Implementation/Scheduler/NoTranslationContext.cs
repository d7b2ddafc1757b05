using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// Represents a translation context where no translation is available and therefore only the fallback languages are considered.
    /// </summary>
    internal class NoTranslationContext : ITranslationContext
    {
        private NoTranslationContext()
        {
        }

        /// <summary>
        /// An empty context name selects texts that are not tied to any cycle.
        /// </summary>
        public string ResolveText(string element, string attribute)
        {
            return TextResources.ResolveText(string.Empty, element, attribute);
        }

        internal static ITranslationContext Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Single shared instance; the private constructor prevents others.
        /// </summary>
        private static readonly ITranslationContext instance = new NoTranslationContext();
    }
}
