using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Describes one parameter: its names, unit, value type, bounds, default and options.
   /// </summary>
   public interface IParameterDefinition
   {
      string Name { get; }
      string DisplayName { get; }
      string Description { get; }
      string HelpText { get; }
      string UnitSymbol { get; }
      /// <summary>
      /// Gets the type name/description of this parameter.
      /// Capabilities of a parameter of type PIECEList<PIECE> can be iterated with GetChildrenByType<PIECE>.
      /// </summary>
      string TypeName { get; }
      string UnitFamily { get; }
      bool HasUnit { get; }

      Type ValueType { get; }
      /// <summary>
      /// MinValue and MaxValue go with HasBounds, and DefaultValue with HasDefault.
      /// </summary>
      bool HasBounds { get; }
      object MinValue { get; }
      object MaxValue { get; }
      object DefaultValue { get; }
      bool IsMandatory { get; }
      bool HasDefault { get; }
      bool IsOptionsEnumeration { get; }
      IEnumerable<IParameterOption> ParameterOptions { get; }

      /// <summary>
      /// Returns the bound chosen by ParameterAttribute as a double in the given unit.
      /// </summary>
      double GetValue(ParameterAttribute property, string unit);
   }
}
