/*
 * Adds a nominal wait time, a wait start time and a tolerable prolongation, each nullable so it
 * can be absent.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface IActionBlockTimingInformationEx : IActionBlockTimingInformation
    {
        int? NominalWaitTime { get; }

        int? WaitStartTime { get; }

        int? TolerableProlongation { get; }
    }
}
