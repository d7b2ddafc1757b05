namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Context of a procedure or method script: the visitor environment it is validated in and the
    /// access to the machine.
    /// </summary>
    public interface IProcedureContext : IContext
    {
    }
}
