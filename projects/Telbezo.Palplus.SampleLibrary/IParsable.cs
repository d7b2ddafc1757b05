/*
 * Parse-state contract: Parse takes a context and returns a success flag, while IsParsed and
 * ParsedScript expose the parse state and the resulting ParseData.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using Telbezo.Palplus.SampleLibrary.Implementation;

    public interface IParsable
    {
        bool IsParsed { get; }
        ParseData ParsedScript { get; }
        bool Parse(IContext context);
    }

}
