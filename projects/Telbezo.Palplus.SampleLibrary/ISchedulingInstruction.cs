/*
 * A named scheduling instruction with settable TimingInfo and a Clone method that returns another
 * ISchedulingInstruction.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    public interface ISchedulingInstruction
    {
        string Name { get; }

        TimingInfo TimingInfo { get; set; }

        ISchedulingInstruction Clone();
    }
}
