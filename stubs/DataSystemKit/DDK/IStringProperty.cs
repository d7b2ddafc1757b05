// Stand-in for the data system's driver kit: a string property.
namespace Dionex.Chromeleon.DDK
{
    public interface IStringProperty : IProperty
    {
        /// <summary>Reports the property's current value.</summary>
        void Update(string value);
    }
}
