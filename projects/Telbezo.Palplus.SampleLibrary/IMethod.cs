namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// A method: a named procedure script that samples are run with.
    /// </summary>
    public interface IMethod : IProcedure
    {
    }
}
