namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Kind names of declarations, shown when a declaration is printed (e.g. "Constant 'x'").
    /// </summary>
    internal static class DeclarationKeys
    {
        public const string Constant = "Constant";
        public const string Type = "Type";
    }
}
