/*
 * Instruction that exposes only the name of the liquid to change to.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface IChangeLiquidInstruction
    {
        string LiquidName { get; }
    }
}
