/*
 * One named, indexed item of a method group, optionally read-only.
 */
namespace Telbezo.Palplus.Integration.Driver
{
   public interface IMethodCategoryGroupItem
   {
      string Name
      { get; }
      int Index
      { get; }
      bool IsReadOnly
      { get; }
   }
}
