/*
 * Wraps parameter values as IScriptParameter objects and turns script parameters back into a plain
 * double. There are two ways in. ConvertToScriptParameters takes name/value pairs and converts
 * each one by its runtime type through the private overload. The IParameter extension instead
 * picks the type from the parameter's description. Both store a Quantity as a double in its own
 * unit plus the unit symbol, and GetSIValue rebuilds a Quantity from those two parts to get the SI
 * value.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;

    /// <summary>
    ///   Implementation of the ParameterConverters
    /// </summary>
    public static class ParameterConverters
    {
        #region Public methods and operators

        /// <summary>
        /// Convert to script parameters.
        /// </summary>
        /// <param name="procedureParameterValues">
        /// The procedure Parameter Values.
        /// </param>
        /// <returns>
        /// List of script parameters.
        /// </returns>
        public static IEnumerable<IScriptParameter> ConvertToScriptParameters(IEnumerable<KeyValuePair<string, object>> procedureParameterValues)
        {
            // The list is filled in full before it is returned, in input order; a null input
            // sequence makes the foreach throw NullReferenceException.
            List<IScriptParameter> scriptParameters = new List<IScriptParameter>();

            foreach (KeyValuePair<string, object> keyValuePair in procedureParameterValues)
            {
                // This resolves to the private KeyValuePair overload, not the IParameter extension
                // method.
                scriptParameters.Add(ToScriptParameter(keyValuePair));
            }

            return scriptParameters;
        }

        /// <summary>
        /// Converts the parameter to script parameter. 
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The script parameter.</returns>
        public static IScriptParameter ToScriptParameter(this IParameter parameter)
        {
            // Stays null when the declared ValueType matches none of the branches below, so
            // callers can receive null.
            IScriptParameter scriptParameter = null;
            // Types are matched by exact Type equality, and each cast unboxes, so a stored value
            // whose runtime type differs from ValueType (a boxed int under a double description,
            // say) throws InvalidCastException.
            if (parameter.ParameterDescription.ValueType.Equals(typeof(string)))
            {
                scriptParameter = new ScriptParameter<string>(parameter.Name, (string)parameter.Value);
            }
            else if (parameter.ParameterDescription.ValueType.Equals(typeof(int)))
            {
                scriptParameter = new ScriptParameter<int>(parameter.Name, (int)parameter.Value);
            }
            else if (parameter.ParameterDescription.ValueType.Equals(typeof(float)))
            {
                scriptParameter = new ScriptParameter<float>(parameter.Name, (float)parameter.Value);
            }
            else if (parameter.ParameterDescription.ValueType.Equals(typeof(double)))
            {
                if (parameter.ParameterDescription.HasUnit)
                {
                    // With a unit, the number comes from QuantityValue in its own unit rather than
                    // from Value, and the unit symbol is kept so GetSIValue can later convert to
                    // SI.
                    scriptParameter = new ScriptParameter<double>(parameter.Name, parameter.QuantityValue.ValueUnit, parameter.QuantityValue.Unit.UnitSymbol);
                }
                else
                {
                    scriptParameter = new ScriptParameter<double>(parameter.Name, (double)parameter.Value);
                }
            }
            else if (parameter.ParameterDescription.ValueType.Equals(typeof(bool)))
            {
                scriptParameter = new ScriptParameter<bool>(parameter.Name, (bool)parameter.Value);
            }
            else if (parameter.ParameterDescription.ValueType.Equals(typeof(Quantity)))
            {
                Quantity parameterValue = (Quantity)parameter.Value;
                // The Quantity itself is not kept; only its value in its unit and the unit symbol
                // survive, as a double parameter.
                scriptParameter = new ScriptParameter<double>(parameter.Name, parameterValue.ValueUnit, parameterValue.Unit.UnitSymbol);
            }
            else if (parameter.ParameterDescription.ValueType.Equals(typeof(MachineObjectPath)))
            {
                MachineObjectPath parameterValue = (MachineObjectPath)parameter.Value;
                scriptParameter = new ScriptParameter<MachineObjectPath>(parameter.Name, parameterValue);
            }
            else if (parameter.ParameterDescription.ValueType.Equals(typeof(MachineObjectReference)))
            {
                MachineObjectReference parameterValue = (MachineObjectReference)parameter.Value;
                scriptParameter = new ScriptParameter<MachineObjectReference>(parameter.Name, parameterValue);
            }

            // Null if no branch matched.
            return scriptParameter;
        }

        /// <summary>
        ///  return an unambiguous double value that can be used in <see cref="Activity"/>.
        /// </summary>
        /// <param name="parameter">The parameter wich holds the value.</param>
        /// <returns>Returns a up to <see cref="Activity"/> convertable value.</returns>
        public static double GetSIValue(this IScriptParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // A Quantity stored directly already knows its SI value.
            if (parameter.Value is Quantity)
            {
                return ((Quantity)parameter.Value).ValueSI;
            }

            // Pairs with the double-plus-symbol parameters built above: the Quantity is rebuilt
            // from the number and the unit string, and its SI value is returned. A double without
            // a unit falls through to the plain conversion.
            if (parameter.Value is double && parameter.HasUnit)
            {
                Quantity q = new Quantity((double)parameter.Value, parameter.Unit);
                return q.ValueSI;
            }

            return Convert.ToDouble(parameter.Value, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Converts the key value pair object to script parameter.
        /// </summary>
        /// <param name="keyValuePair">
        /// The key value pair.
        /// </param>
        /// <returns>
        /// <see cref="IScriptParameter"/>
        /// </returns>
        private static IScriptParameter ToScriptParameter(KeyValuePair<string, object> keyValuePair)
        {
            IScriptParameter scriptParameter = null;

            #region Sample

            // The type cannot be read from a null value, so a null becomes a
            // MachineObjectReference parameter holding null.
            if (keyValuePair.Value == null)
            {
                scriptParameter = new ScriptParameter<MachineObjectReference>(keyValuePair.Key, null);
            }
            else if (keyValuePair.Value.GetType().Equals(typeof(string)))
            {
                scriptParameter = new ScriptParameter<string>(keyValuePair.Key, (string)keyValuePair.Value);
            }
            else if (keyValuePair.Value.GetType().Equals(typeof(int)))
            {
                scriptParameter = new ScriptParameter<int>(keyValuePair.Key, (int)keyValuePair.Value);
            }
            else if (keyValuePair.Value.GetType().Equals(typeof(float)))
            {
                scriptParameter = new ScriptParameter<float>(keyValuePair.Key, (float)keyValuePair.Value);
            }
            else if (keyValuePair.Value.GetType().Equals(typeof(double)))
            {
                scriptParameter = new ScriptParameter<double>(keyValuePair.Key, (double)keyValuePair.Value);
            }
            else if (keyValuePair.Value.GetType().Equals(typeof(bool)))
            {
                scriptParameter = new ScriptParameter<bool>(keyValuePair.Key, (bool)keyValuePair.Value);
            }
            else if (keyValuePair.Value.GetType().Equals(typeof(Quantity)))
            {
                Quantity parameterValue = (Quantity)keyValuePair.Value;
                // Same flattening as the IParameter path: only the value in its unit and the unit
                // symbol are kept.
                scriptParameter = new ScriptParameter<double>(keyValuePair.Key, parameterValue.ValueUnit, parameterValue.Unit.UnitSymbol);
            }
            else if (keyValuePair.Value.GetType().Equals(typeof(MachineObjectPath)))
            {
                MachineObjectPath parameterValue = (MachineObjectPath)keyValuePair.Value;
                scriptParameter = new ScriptParameter<MachineObjectPath>(keyValuePair.Key, parameterValue);
            }
            else if (keyValuePair.Value.GetType().Equals(typeof(MachineObjectReference)))
            {
                MachineObjectReference parameterValue = (MachineObjectReference)keyValuePair.Value;
                scriptParameter = new ScriptParameter<MachineObjectReference>(keyValuePair.Key, parameterValue);
            }

            #endregion

            // Null for any runtime type not listed above; ConvertToScriptParameters adds that null
            // to its list unchanged.
            return scriptParameter;
        }

        #endregion
    }
}
