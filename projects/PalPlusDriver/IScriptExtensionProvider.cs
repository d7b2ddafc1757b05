namespace Telbezo.Palplus.Integration.Driver
{
    using System.Collections.Generic;
    using System.Resources;

    /// <summary>
    /// Supplies extra script methods together with their localized resources.
    /// </summary>
    public interface IScriptExtensionProvider
    {
        /// <summary>
        /// Gets the script metadata
        /// </summary>
        IEnumerable<ScriptResource> GetScripts();

        /// <summary>
        /// Gets the set of the resource for the script methods, the returned object MUST be disposable.
        /// </summary>
        ResourceSet GetResources();
    }
}
