namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Gets configuration values for the sample library.
    /// </summary>
    public static class SampleLibrarySettings
    {
        /// <summary>
        /// Gets the script syntax version.
        /// </summary>
        /// <value>The script syntax version.</value>
        public const string ScriptSyntaxVersion = "0.1";
    }
}
