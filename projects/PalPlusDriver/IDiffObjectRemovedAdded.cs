/*
 * Difference entry for an added or removed module, naming it, its description and its parent.
 */
namespace Telbezo.Palplus.Integration.Driver
{
   public interface IDiffObjectRemovedAdded : IDiffObject
   {
      string ModuleName { get; }

      string ModuleDescription { get; }

      string ParentModuleName { get; }
   }
}
