/*
 * Read-only set of a hash value, the plain-text script and its parsed ParseData.
 */
using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.SampleLibrary
{
    public interface ICachedScript
    {
        string HashValue { get; }

        string PlainTextScript { get; }

        ParseData Ast { get; }
    }
}
