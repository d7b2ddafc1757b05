// Stand-in for the data system's driver kit: extra attributes attached to a symbol (property).
namespace Dionex.Chromeleon.DDK
{
    /// <summary>A symbol that carries numbered attributes; every property is one.</summary>
    public interface IAttributeDefinition
    {
        /// <summary>Attaches (or replaces) the string attribute with the given number.</summary>
        void AddString(int attributeID, string value);
    }
}
