namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    using Telbezo.Palplus.SampleLibrary;

    /// <summary>
    /// Holds the start and end position (line and column) of a section in a source text.
    /// </summary>
    public class SourceBoundsData : ISourceBounds
    {
        private readonly int startLine;

        private readonly int startColumn;

        private readonly int endLine;

        private readonly int endColumn;

		public SourceBoundsData(
            int startLine,
            int startColumn,
            int endLine,
            int endColumn)
        {
            this.startLine = startLine;
            this.startColumn = startColumn;
            this.endLine = endLine;
            this.endColumn = endColumn;
        }

        public int StartLine => this.startLine;

        public int StartColumn => this.startColumn;

        public int EndLine => this.endLine;

        public int EndColumn => this.endColumn;
    }
}
