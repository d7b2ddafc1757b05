using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// "Defining template" for modules. However, this is not type!
   /// This defines the parameters of a rails module or a capabilities.
   /// It does not define behavior or programmatic usage.
   /// </summary>
   public interface IParameterDefinitionContainer : IEnumerable<IParameterDefinition>
   {
      /// <summary>
      /// Gets the parameter according to the specified name.
      /// </summary>
      IParameterDefinition this[string parameterName] { get; }

      /// <summary>
      /// Gets the name of the type.
      /// </summary>
      string Name { get; }

      /// <summary>
      /// Determines whether a parameter with the specified name exists.
      /// </summary>
      bool HasParameter(string parameterName);

      /// <summary>
      /// Gets the total number of your parameters.
      /// </summary>
      int ParameterCount { get; }

      /// <summary>
      /// Gets the parameter according to the specified name.
      /// </summary>
      IParameterDefinition GetParameterDefinition(string parameterName);

      /// <summary>Determines whether the system module description (rails module) inherits from a certain module.
      /// <para>Just an alias for 'inherits'.</para></summary>
      bool IsType<T>() where T : IModule;

      /// <summary>
      /// Determines whether this system module type (rails module) contains a certain capability.
      /// </summary>
      bool IsType(string typeDescription);

      /// <summary>Determines whether the description of a rails module contains a capability.</summary>
      bool HasCapability(string capabilityName);

      /// <summary>
      /// Determines whether this system module type (rails module) contains a certain capability.
      /// </summary>
      bool HasCapability<T>() where T : ICapability;

      /// <summary>
      /// Names of the capabilities this description inherits, in addition to its own. HasCapability
      /// and IsType answer whether one given capability or type applies, while this property lists
      /// the inherited names.
      /// </summary>
      IEnumerable<string> InheritedCapabilities { get; }
   }
}
