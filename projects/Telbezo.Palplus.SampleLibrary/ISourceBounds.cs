/*
 * Start line, start column, end line and end column of a span of source text.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface ISourceBounds
    {
        int StartLine { get; }

        int StartColumn { get; }

        int EndLine { get; }

        int EndColumn { get; }
    }
}
