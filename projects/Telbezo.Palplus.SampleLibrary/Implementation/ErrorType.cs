/*
 * Defines two enums: an issue severity (none, error, warning) and parser error codes numbered 0 to
 * 4.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    public enum IssueType
    {
        None,
        Error,
        Warning
    }

    /// <summary>
    /// Each value is fixed explicitly, so the numbers stay the same if members are reordered.
    /// </summary>
    public enum ParserErrorCode : int
    {
        InternalParserError = 0,
        GrammarTableNotLoaded = 1,
        BlockCommentDelimiterMissing = 2,
        LexicalError = 3,
        SyntaxError = 4
    }
}
