/*
 * Lets an extension provider report whether it counts as a core extension.
 */
namespace Telbezo.Palplus.Base.Extensions
{
    public interface IExtensionProvider
    {
        bool IsCoreExtension { get; }
    }
}
