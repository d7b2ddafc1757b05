namespace Telbezo.Palplus.SampleLibrary.Visitors
{
    /// <summary>
    /// Marks the state object that the visitors of a script share while they walk its syntax tree
    /// (<see cref="VisitorEnvironment"/>).
    /// </summary>
    public interface IVisitorContext
    {
    }
}
