namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// The script of a procedure or method (not of a sample): procedure declarations, parsed as a
    /// module.
    /// </summary>
    public interface IPalProcedure : IPalScript
    {
    }
}
