/*
 * Instruction with a settable IsDispensable flag.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface IConditionalInstruction
    {
        bool IsDispensable { get; set; }
    }
}
