using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// One script parameter. The stored min, max and default values keep the mapped script form;
    /// the public properties return them converted to the parameter's unit symbol.
    /// </summary>
    internal class ParameterDefinition : IParameterDefinition
    {
        private readonly Scheduled.IMethodDefinition methodDefinition;
        private object defaultValue;
        private object minValue;
        private object maxValue;
        private readonly ITranslationContext translationContext;
        private readonly List<IParameterOption> enumerationOptions = new List<IParameterOption>();

        public ParameterDefinition(Scheduled.IMethodDefinition methodDefinition )
        {
            if (methodDefinition == null)
            {
                throw new ArgumentNullException("methodDefinition");
            }
            this.methodDefinition = methodDefinition;
            // Without a translating method definition, only fallback texts are used.
            translationContext = methodDefinition as ITranslationContext ?? NoTranslationContext.Instance;
        }

        internal IScriptParameterDescription ParameterDescription { get; set; }

        /// <summary>
        /// Indicates whether this parameter is mandatory or optional.
        /// </summary>
        public bool IsMandatory { get; set; }

        /// <summary>
        /// Indicates whether this parameter is a completely specified options enumeration or whether the user can provide custom values.
        /// </summary>
        public bool IsOptionsEnumeration
        {
            get
            {
                // Any option makes the parameter a closed list; an empty list allows free input.
                return enumerationOptions.Count > 0;
            }
        }

        /// <summary>
        /// The options of this parameter, if it is declared as an options enumeration.
        /// </summary>
        public IEnumerable<IParameterOption> ParameterOptions
        {
            get
            {
                return enumerationOptions;
            }
            internal set
            {
                // Assigning replaces the options; null leaves an empty list, so the parameter is
                // no longer an enumeration.
                enumerationOptions.Clear();
                if (value != null)
                {
                    enumerationOptions.AddRange(value);
                }
            }
        }

        /// <summary>
        /// The internal name of this parameter.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Nice name of this parameter.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Null from the resolver becomes an empty string, so display code never gets null.
                return translationContext.ResolveText(Name, null) ?? string.Empty;
            }
        }

        /// <summary>
        /// Description of this parameter.
        /// </summary>
        public string Description
        {
            get
            {
                return translationContext.ResolveText(Name, "Description") ?? string.Empty;
            }
        }

        /// <summary>
        /// Help text for this parameter.
        /// </summary>
        public string HelpText
        {
            get
            {
                return translationContext.ResolveText(Name, "HelpText") ?? string.Empty;
            }
        }

        /// <summary>
        /// The unit of this parameter if it is a quantity.
        /// </summary>
        public Unit Unit { get; internal set; }

        /// <summary>
        /// The name of the unit family, if this parameter is a quantity.
        /// </summary>
        public string UnitFamily { get; internal set; }

        /// <summary>
        /// Indicates whether this quantity has a specified min and a max value or might take arbitrary values.
        /// </summary>
        public bool HasBounds { get; internal set; }

        /// <summary>
        /// Indicates whether this parameter has a default value.
        /// </summary>
        public bool HasDefault { get; internal set; }

        /// <summary>
        /// The type name of this parameter.
        /// </summary>
        public string TypeName { get; internal set; }

        /// <summary>
        /// Returns the unit symbol if this is a quantity; otherwise <c>null</c> will be returned.
        /// </summary>
        public string UnitSymbol
        {
            get
            {
                return Unit != null ? Unit.UnitSymbol : null;
            }
        }

        /// <summary>
        /// Indicates whether this value is a numerical value or is dependent to a unit.
        /// </summary>
        public bool HasUnit
        {
            get
            {
                // A unit with an empty symbol counts as unitless.
                return Unit != null && Unit.UnitSymbol != "";
            }
        }

        public Type ValueType
        {
            internal set;
            get;
        }
        /// <summary>
        /// Minimum value for .NET built-in types; for physical quantities this is the number in the unit of this parameter
        /// </summary>
        public object MinValue
        {
            get
            {
                // Unitless parameters return the stored value unchanged; others go through
                // UnitConverter into the unit symbol.
                return string.IsNullOrEmpty(UnitSymbol) ? minValue : UnitConverter.ConvertTo(minValue, UnitSymbol);
            }
            internal set
            {
                minValue = value;
            }
        }

        /// <summary>
        /// Object passed to a cycle that represents the min value.
        /// </summary>
        internal object MinValueObject
        {
            get
            {
                return minValue;
            }
        }

        /// <summary>
        /// Maximum value for .NET built-in types; for physical quantities this is the number in the unit of this parameter
        /// </summary>
        public object MaxValue
        {
            get
            {
                return string.IsNullOrEmpty(UnitSymbol) ? maxValue : UnitConverter.ConvertTo(maxValue, UnitSymbol);
            }
            internal set
            {
                maxValue = value;
            }
        }

        /// <summary>
        /// Object passed to a cycle that represents the max value.
        /// </summary>
        internal object MaxValueObject
        {
            get
            {
                return maxValue;
            }
        }

        /// <summary>
        /// Default value for .NET built-in types; for physical quantities this is the number in the unit of this parameter
        /// </summary>
        public object DefaultValue
        {
            get
            {
                return string.IsNullOrEmpty(UnitSymbol) ? defaultValue : UnitConverter.ConvertTo(defaultValue, UnitSymbol);
            }
            internal set
            {
                defaultValue = value;
            }
        }

        /// <summary>
        /// Object passed to a cycle that represents the default value. This differs from DefaultValue in that a Unit is always used in relation
        /// to the script unit.
        /// </summary>
        internal object DefaultValueObject
        {
            get
            {
                if (defaultValue is Quantity)
                {
                    var result = (Quantity)defaultValue;
                    // Re-expresses the default in this parameter's own Unit through its SI value,
                    // so a default built in another unit reaches the cycle in the script unit.
                    // Unit must not be null when the default is a Quantity.
                    return new Quantity(Unit.ConvertFromSI(result.ValueSI), Unit);
                }
                return defaultValue;
            }
        }

        /// <summary>
        /// Returns the requested value of this parameter expressed in the specified unit. For non-physical quantities the current
        /// parameter value is returned.
        /// </summary>
        /// <param name="property">The type of the requested property</param>
        /// <param name="unit">The unit of the requested physical quantity</param>
        /// <returns>The number represented by this object.</returns>
        /// <exception cref="System.ArgumentException">The specified unit is not valid or does not belong to this parameter.</exception>
        public double GetValue(ParameterAttribute property, string unit)
        {
            // A unit is always required, even for values without a unit.
            if (string.IsNullOrEmpty(unit))
            {
                throw new ArgumentException("The specified target unit is not valid.");
            }

            object v;
            switch (property)
            {
                case ParameterAttribute.MinValue:
                    v = minValue;
                    break;
                case ParameterAttribute.MaxValue:
                    v = maxValue;
                    break;
                case ParameterAttribute.DefaultValue:
                    v = defaultValue;
                    break;
                default:
                    throw new ArgumentException("The specified property type is not supported.");
            }
            // Unlike MinValue and the related properties, this converts without checking
            // UnitSymbol.
            return UnitConverter.ConvertTo(v, unit);
        }

        public override string ToString()
        {
            var result = new StringBuilder();
            result.Append("[ParameterDefinition: ");
            result.Append("name=");
            result.Append(Name);
            result.AppendFormat(" type={0}", TypeName);
            result.AppendFormat(" valueType={0}", ValueType);
            result.Append("]");
            return result.ToString();
        }
    }
}
