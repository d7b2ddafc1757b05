/*
 * Named, indexed group of method items that can be enumerated directly or through
 * MethodGroupItems, with an expanded flag and a description.
 */
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver
{
   public interface IMethodCategoryGroup : IEnumerable<IMethodCategoryGroupItem>
   {
      string GroupName
      { get; }
      string Description
      { get; }
      int Index
      { get; }
      bool IsExpanded
      { get; }
      IEnumerable<IMethodCategoryGroupItem> MethodGroupItems
      { get; }
   }
}
