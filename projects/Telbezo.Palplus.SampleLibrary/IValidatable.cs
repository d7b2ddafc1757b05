/*
 * Adds validation against a context to parsing, with a settable InvalidReason string.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;

    public interface IValidatable : IParsable
    {
        bool Validate(IContext context);
        string InvalidReason { get; set; }
    }
}
