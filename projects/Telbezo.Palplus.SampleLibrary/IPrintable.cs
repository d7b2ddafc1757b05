/*
 * Single-method contract that turns an object into a string.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface IPrintable
    {
        string Print();
    }
}
