namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Overlap built-ins with a special role in the syntax tree.
    /// </summary>
    internal static class OverlapKeywords
    {
        /// <summary>
        /// The built-in whose result is kept: Allocate returns the allocated position, which is the
        /// key that the matching Release names.
        /// </summary>
        public const OverlapToken Key = OverlapToken.Allocate;
    }
}
