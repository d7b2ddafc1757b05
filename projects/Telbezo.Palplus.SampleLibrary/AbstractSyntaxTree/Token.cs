/*
 * Stores a token's text, start line, start column, length and GOLD symbol, all fixed at
 * construction. A token covers one line: EndLine equals StartLine and EndColumn is column plus
 * length, so column 5 with length 3 gives end column 8.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using GoldParser;

    internal sealed class Token
    {
        private readonly int line;
        private readonly int column;
        private readonly int length;

        private readonly Symbol symbol;

        public Token(string text, int line, int column, int length, Symbol symbol)
        {
            this.String = text;
            this.symbol = symbol;
            this.length = length;
            this.column = column;
            this.line = line;
        }

        public string String { get; private set; }

        public int StartLine
        {
            get { return line; }
        }

        public int StartColumn
        {
            get { return column; }
        }

        public int EndLine
        {
            get { return StartLine; }
        }

        public int EndColumn
        {
            get { return column + length; }
        }

        public Symbol Symbol
        {
            get { return symbol; }
        }
    }
}
