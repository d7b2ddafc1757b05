// Stand-in for the data system's driver kit: a named value of an integer type.
namespace Dionex.Chromeleon.DDK
{
    public interface INamedValue
    {
        string Name { get; }
    }
}
