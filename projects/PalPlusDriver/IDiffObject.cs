/*
 * Common base of difference entries, giving whether something was added, removed or changed.
 */
namespace Telbezo.Palplus.Integration.Driver
{
   public interface IDiffObject
   {
      DiffReason DiffReason { get; }
   }
}
