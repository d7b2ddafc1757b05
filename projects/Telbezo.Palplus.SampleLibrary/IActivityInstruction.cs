/*
 * Scheduling instruction that carries a settable IActivityData payload.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary
{
    public interface IActivityInstruction : ISchedulingInstruction
    {
        IActivityData ActivityData { get; set; }
    }
}
