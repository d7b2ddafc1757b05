// Stand-in for the data system's driver kit: an integer property.
namespace Dionex.Chromeleon.DDK
{
    public interface IIntProperty : IProperty
    {
        /// <summary>Reports the property's current value.</summary>
        void Update(int value);
    }
}
