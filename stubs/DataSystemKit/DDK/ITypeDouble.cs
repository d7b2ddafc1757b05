// Stand-in for the data system's driver kit: a floating point data type (IDDK.CreateDouble).
namespace Dionex.Chromeleon.DDK
{
    public interface ITypeDouble
    {
        /// <summary>The unit shown with values, e.g. "µL".</summary>
        string Unit { get; set; }
    }
}
