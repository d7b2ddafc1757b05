/*
 * Single factory method that produces an IScript.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    
    public interface IScriptBuilder
    {
        IScript Build();
    }
}
