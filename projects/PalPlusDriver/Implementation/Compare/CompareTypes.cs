namespace Telbezo.Palplus.Integration.Driver.Implementation.Compare
{
    /// <summary>
    /// Tells in which of the compared exchange data packages an item was found.
    /// </summary>
    internal enum DataExchangePackageType
    {
        /// <summary>
        /// Found in neither package.
        /// </summary>
        None,
        /// <summary>
        /// Found only in the first package.
        /// </summary>
        First,
        /// <summary>
        /// Found only in the second package.
        /// </summary>
        Second,
        /// <summary>
        /// Found in both packages.
        /// </summary>
        Both
    }

    /// <summary>
    /// Kind of a compared module.
    /// </summary>
    internal enum ModuleType
    {
        /// <summary>
        /// A regular module.
        /// </summary>
        Module,
        /// <summary>
        /// A tool.
        /// </summary>
        Tool,
        /// <summary>
        /// A template.
        /// </summary>
        Template
    }
}
