/*
 * Names a procedure and pairs it with its script and its procedure context.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface IProcedure
    {
        string Name { get; }

        IPalScript Script { get; }

        IProcedureContext Context { get; }
    }
}
