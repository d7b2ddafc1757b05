/*
 * Identifies a module by name, type name, address and object id, with flags telling whether it is
 * a capability, description, object or unique reference.
 */
using System;

namespace Telbezo.Palplus.Integration.Driver
{
      public interface IModuleReference
      {
         string Name { get; }
         string ModuleTypeName { get; }
         Uri Address { get; }
         Guid ObjectId { get; }

         bool IsCapabilityReference { get; }
         bool IsDescriptionReference { get; }
         bool IsObjectReference { get; }
         bool IsUniqueReference { get; }
      }
}
