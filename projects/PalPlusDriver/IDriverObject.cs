/*
 * Read/write view of a driver object: its id, name, type and description, its parameter values by
 * name, as a typed value or as an option name, and the definition that describes its parameters.
 */
using System;
using Telbezo.Palplus.Integration.Driver;

namespace Telbezo.Palplus.Integration.Driver
{
   public interface IDriverObject
   {
      Guid ObjectId { get; }
      string Name { get; }
      string TypeName { get; }
      string Description { get; }
      object this[string parameterName] { get; set; }
      T GetValue<T>(string parameterName);
      object GetOptionsEnumerationName(string parameterName);
      IParameterCollection Parameters { get; }
      IParameterDefinitionContainer Definition { get; }
   }
}
