/*
 * Looks up a service by interface type, untyped or generically typed.
 */
using System;

namespace Telbezo.Palplus.Integration.Driver
{
   public interface IServiceLocator
   {
      object GetService(Type interfaceType);

      T GetService<T>();
   }
}
