// Stand-in for the GOLD parser engine (namespace GoldParser), over the Irony parser package.
// What Parser.Parse() reports at each step.

namespace GoldParser
{
    /// <summary>
    /// The result of one <see cref="Parser.Parse"/> step.
    /// </summary>
    public enum ParseMessage
    {
        /// <summary>A token was read; its text and position are in the Token* properties.</summary>
        TokenRead,

        /// <summary>A rule was reduced; see <see cref="Parser.ReductionRule"/> and <see cref="Parser.GetReductionSyntaxNode"/>.</summary>
        Reduction,

        /// <summary>The whole source was reduced to the start symbol; <see cref="Parser.TokenSyntaxNode"/> holds the root.</summary>
        Accept,

        /// <summary>The parser has no grammar.</summary>
        NotLoadedError,

        /// <summary>No terminal of the grammar matches the text at the current position.</summary>
        LexicalError,

        /// <summary>The current token is not allowed at this place.</summary>
        SyntaxError,

        /// <summary>A block comment is not closed before the end of the source.</summary>
        CommentError,

        /// <summary>The engine itself failed.</summary>
        InternalError,

        /// <summary>A block comment was read and skipped.</summary>
        CommentBlockRead,

        /// <summary>A line comment was read and skipped.</summary>
        CommentLineRead
    }
}
