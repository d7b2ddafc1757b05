/*
 * Holds a line and column, given directly or taken from a token's start; ToString writes them as
 * "line(column)", e.g. "3(14)".
 */
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper
{
    internal class SourcePosition
    {
        public int Line { get; private set; }

        public int Column { get; private set; }

        public SourcePosition(int line, int column)
        {
            Line = line;
            Column = column;
        }

        public SourcePosition(Token token)
        {
            Line = token.StartLine;
            Column = token.StartColumn;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}({1})", Line, Column);
        }
    }
}
