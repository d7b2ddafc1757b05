using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// A module is also a reference to itself, so it can be passed wherever an IModuleReference is
   /// expected.
   /// </summary>
   public interface IModule : IModuleReference
   {
      /// <summary>
      /// Returns the concrete ParameterCollection type, whereas Parameters exposes the
      /// IParameterCollection interface.
      /// </summary>
      ParameterCollection GetParameters();

      string Description { get; }

      object this[string parameterName] { get; set; }

      /// <summary>
      /// For parameters whose definition has IsOptionsEnumeration set.
      /// </summary>
      object GetOptionsEnumerationName(string parameterName);

      T GetValue<T>(string parameterName);

      IParameterCollection Parameters { get; }

      /// <summary>
      /// These are references, not modules. GetChildObjects returns modules.
      /// </summary>
      IEnumerable<IModuleReference> Children
      { get; }

      /// <summary>
      /// Parent specified in static description.
      /// Useful for modules which are not inside a rails in reality, e.g. wash pump, waste unit.
      /// </summary>
      IModule ParentObject { get; }

      /// <summary>
      /// Replacement for obsolete Modules.GetModuleByName().
      /// </summary>
      IEnumerable<IModuleReference> GetChildren( Predicate<IModuleReference> predicateFilter );

      /// <summary>
      /// Replacement for obsolete Modules[name].
      /// </summary>
      IModuleReference GetChildByName(string moduleName);

      /// <summary>
      /// Replacement for obsolete Modules.GetModulesByType().
      /// </summary>
      IEnumerable<IModuleReference> GetChildrenByType(string moduleType);

      /// <summary>
      /// Replacement for obsolete Modules.GetModuleByName().
      /// </summary>
      IEnumerable<IModule> GetChildObjects( Predicate<IModuleReference> predicateFilter );

      /// <summary>
      /// Replacement for obsolete Modules.GetModuleByName().
      /// </summary>
      IEnumerable<T> GetChildObjects<T>() where T : IModule;

      /// <summary>
      /// Gets the description of the static properties and static capabilities.
      /// </summary>
      IParameterDefinitionContainer Definition { get; }

      /// <summary>
      /// Replacement for obsolete Module.IsCapabilitySupported().
      /// </summary>
      bool IsType<T>() where T : IModule;
   }
}
