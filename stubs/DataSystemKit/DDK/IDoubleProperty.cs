// Stand-in for the data system's driver kit: a floating point property.
namespace Dionex.Chromeleon.DDK
{
    public interface IDoubleProperty : IProperty
    {
        /// <summary>Reports the property's current value.</summary>
        void Update(double value);
    }
}
