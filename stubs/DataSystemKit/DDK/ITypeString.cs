// Stand-in for the data system's driver kit: a string data type (IDDK.CreateString).
namespace Dionex.Chromeleon.DDK
{
    public interface ITypeString
    {
    }
}
