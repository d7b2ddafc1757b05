using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Base.ParameterFramework {
    /// <summary>
    /// Utility methods for <see cref="IParameter"/> containers. Intended to be used by IParameterContainer
    /// implementations. If you implement IDictionary&lt;TKey,TValue&gt;, you can easily implement IParameterContainer
    /// by calling these methods.
    /// Values are still set using <see cref="Parameter&lt;T&gt;.set_Value"/>, see <see cref="SetValue"/>.
    /// </summary>
    public static class ParameterContainerUtility
    {
        #region public methods

        /// <summary>
        /// Adds the specified parameters to the collection, keyed by their names.
        /// </summary>
        /// <param name="collection">The parameter collection to add the parameters to.</param>
        /// <param name="specifiedParameters">The parameters to add.</param>
        public static void SetParameters(IDictionary<string,IParameter> collection,
            IEnumerable<IParameter> specifiedParameters) {
            foreach(var parameter in specifiedParameters)
            {
                // The key is taken from each parameter's description, so a parameter still
                // awaiting CompleteDeserialization throws NullReferenceException. A duplicate name
                // makes Add throw ArgumentException, leaving the earlier parameters already added.
                collection.Add(parameter.ParameterDescription.Name,parameter);

            }
        }

        /// <summary>
        /// Sets a parameter in the specified collection.
        /// </summary>
        /// <param name="collection">The parameter collection to set the parameter in.</param>
        /// <param name="parameter">The parameter to set.</param>
        public static void SetParameter(Dictionary<string,IParameter> collection,IParameter parameter) {
            SetParameters(collection, new IParameter[] {parameter });
        }

        /// <summary>
        /// Gets a sequence of all parameters in the specified collection.
        /// </summary>
        /// <param name="collection">The parameter collection to get the parameters from.</param>
        public static IEnumerable<IParameter> GetParameters(IDictionary<string,IParameter> collection) {
            return collection.Values;
        }

        /// <summary>
        /// Gets a specific parameter of type <see cref="IParameter"/>.
        /// </summary>
        /// <param name="parameters">The parameter collection to get the parameter from.</param>
        /// <param name="parameterName">The name of the parameter to get (case sensitive).</param>
        /// <exception cref="ArgumentException"><paramref name="parameterName"/> Is <c>null</c>.</exception>
        /// <exception cref="PalInvalidResourceException"><paramref name="parameterName"/> Was not found.</exception>
        public static IParameter GetParameter(IDictionary<string,IParameter> parameters,string parameterName) {
            if(string.IsNullOrEmpty(parameterName)) {
                throw new ArgumentException("Invalid parameter name specified.");
            }
            IParameter parameter;
            // The TryGetValue result is ignored; a missing key leaves parameter null, which the
            // next check reports. A stored null entry is reported the same way as a missing one.
            parameters.TryGetValue(parameterName,out parameter);
            if(parameter==null) {
                throw new PalInvalidResourceException(string.Format("The specified parameter name '{0}' does not exist: ",parameterName));
            }
            return parameter;
        }

        /// <summary>
        /// Gets a specific parameter (value container).
        /// </summary>
        /// <typeparam name="T">Type of the parameter value. For quantity parameters (of type double) the result can
        /// be accessed through <see cref="Parameter&lt;T&gt;.QuantityValue"/>,
        /// whereas for other types the value can be accessed through <see cref="Parameter&lt;T&gt;.Value"/>.</typeparam>
        /// <param name="parameters">The parameter collection to get the parameter from.</param>
        /// <param name="parameterName">The name of the parameter to get.</param>
        /// <exception cref="ArgumentException"><paramref name="parameterName"/> Is <c>null</c>.</exception>
        /// <exception cref="PalInvalidResourceException"><paramref name="parameterName"/> Was not found.</exception>
        /// <exception cref="PalInvalidResourceException">The parameter is not of type <typeparamref name="T"/>.</exception>
        public static Parameter<T> GetParameter<T>(IDictionary<string,IParameter> parameters,string parameterName)
            where T:IComparable<T>,IEquatable<T> {
            if(string.IsNullOrEmpty(parameterName)) {
                throw new ArgumentException("Invalid parameter name specified.");
            }
            IParameter parameter;
            parameters.TryGetValue(parameterName,out parameter);
            if(parameter==null) {
                throw new PalInvalidResourceException(string.Format("The specified parameter name '{0}' does not exist: ",parameterName));
            }
            // The type must match exactly: a Parameter of another T yields null through as, which
            // is turned into a resource exception instead of an InvalidCastException.
            var typedParameter=parameter as Parameter<T>;
            if(typedParameter==null) {
                throw new PalInvalidResourceException(string.Format("The specified parameter '{0}' is not of the requested type.", parameterName));
            }
            return typedParameter;
        }

        /// <summary>
        /// Gets the quantity stored in the parameter with the specified name, converted to the unit of the
        /// parameter description.
        /// </summary>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters">Parameter collection to get the value from.</param>
        /// <param name="name">Name of the parameter to get the value from.</param>
        /// <returns>The quantity value of the parameter or its default value.</returns>
        /// <exception cref="PalInvalidResourceException"><paramref name="name"/> Was not found.</exception>
        public static Units.Quantity GetQuantity(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string name)
        {
            // Lookup happens first: depending on the container, an unknown name may already throw
            // there rather than return null.
            var description = descriptionContainer.GetParameterDescription(name);
            if (description == null)
            {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + name);
            }
            if (description.ValueType != typeof(double)) {
                throw new PalInvalidResourceException("The value of the parameter must be double to be converted to Quantity.");
            }
            return GetQuantity(descriptionContainer, parameters, description);
        }

        /// <summary>
        /// Gets the <see cref="Units.Quantity"/> instance stored in the parameter and converts the value to the unit of 
        /// the parameter description.
        /// </summary>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters">Parameter collection to get the value from.</param>
        /// <param name="description">The parameter description being queried (for type and default value).</param>
        /// <param name="quantity">Receives the quantity value of the parameter or its default value.</param>
        /// <returns>Whether a value or a default value was found.</returns>
        public static bool TryGetQuantity(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, IParameterDescription description, out Units.Quantity quantity) {
            if(descriptionContainer==null) {
                throw new ArgumentNullException("descriptionContainer");
            }
            if(description==null) {
                throw new ArgumentNullException("description");
            }
            if(description.ValueType != typeof(double)) {
                throw new PalInvalidResourceException("The value of the parameter must be double to be converted to Quantity.");
            }
            IParameter value;
            // A parameter that has been set wins over the default; otherwise the description must
            // still be known to the container before its default is used.
            parameters.TryGetValue(description.Name, out value);
            if(value!=null) {
                // The ValueType check above guarantees a double description, so this cast fails
                // only if a parameter of another type is stored under this name. QuantityValue
                // throws if the description has no unit.
                quantity=((Parameter<double>)value).QuantityValue;
                return true;
            }
            if(!descriptionContainer.HasParameter(description.Name)) {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name "+description.Name);
            }
            if(description.HasDefault) {
                // The default is stored in SI units like any value and is converted to the
                // description's unit for the caller.
                quantity=new Units.Quantity(description.Unit.ConvertFromSI(((IParameterDescription<double>)description).DefaultValue),description.Unit);
                return true;
            }else {
                // No value and no default: returns false with an empty quantity instead of
                // throwing.
                quantity=default(Units.Quantity);
                return false;
            }
        }

        /// <summary>
        /// Gets the <see cref="Units.Quantity"/> instance stored in the parameter and converts the value to the unit of 
        /// the parameter description.
        /// </summary>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters">Parameter collection to get the value from.</param>
        /// <param name="name">Name of the parameter to get the value from.</param>
        /// <param name="quantity">Receives the quantity value of the parameter or its default value.</param>
        /// <returns>Whether a value or a default value was found.</returns>
        public static bool TryGetQuantity(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string name,out Units.Quantity quantity)
        {
            // Assigned first because the early return below must leave the out parameter set.
            quantity=default(Units.Quantity); 
            // Unlike the description overload, an unknown name returns false here rather than
            // throwing.
            if (!descriptionContainer.HasParameter(name))
            {
                return false;
            }
            var description = descriptionContainer.GetParameterDescription(name);
            if (description == null)
            {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + name);
            }
            if (description.ValueType != typeof(double)) {
                throw new PalInvalidResourceException("The value of the parameter must be double to be converted to Quantity.");
            }
            return TryGetQuantity(descriptionContainer, parameters, description,out quantity);
        }

        /// <summary>
        /// Gets the quantity stored in the specified parameter, converted to the unit of the parameter description.
        /// </summary>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters">Parameter collection to get the value from.</param>
        /// <param name="description">The parameter description being queried (for type and default value).</param>
        /// <returns>The value of the parameter or its default value.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="description"/> is <c>null</c>.</exception>
        /// <exception cref="PalInvalidResourceException">The parameter was not found.</exception>
        public static Units.Quantity GetQuantity(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, IParameterDescription description)
        {
            if(descriptionContainer==null) {
                throw new ArgumentNullException("descriptionContainer");
            }
            if(description==null) {
                throw new ArgumentNullException("description");
            }
            if(description.ValueType != typeof(double)) {
                throw new PalInvalidResourceException("The value of the parameter must be double to be converted to Quantity.");
            }
            IParameter value;
            parameters.TryGetValue(description.Name, out value);
            if (value != null)
            {
                return ((Parameter<double>)value).QuantityValue;
            }
            if(!descriptionContainer.HasParameter(description.Name)) {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name "+description.Name);
            }
            // Unlike TryGetQuantity, HasDefault is not consulted, so a description without a
            // default still returns a quantity built from its DefaultValue.
            return new Units.Quantity(description.Unit.ConvertFromSI(((IParameterDescription<double>)description).DefaultValue), description.Unit);
        }

        /// <summary>
        /// Gets the value stored in the parameter.
        /// </summary>
        /// <typeparam name="TValue">Type of the parameter.</typeparam>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters">Parameter collection to get the value from.</param>
        /// <param name="name">Name of the parameter to get the value from.</param>
        /// <exception cref="PalInvalidResourceException"><paramref name="name"/> Was not found.</exception>
        /// <returns>The value of the parameter or its default value.</returns>
        public static TValue GetValue<TValue>(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string name)
            where TValue : IComparable<TValue>, IEquatable<TValue>
        {
            var description = descriptionContainer.GetParameterDescription(name);
            if (description == null)
            {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + name);
            }
            return GetValue<TValue>(descriptionContainer, parameters, description);
        }

        /// <summary>
        /// Gets the value stored in the parameter.
        /// </summary>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters">Parameter collection to get the value from.</param>
        /// <param name="name">Name of the parameter to get the value from.</param>
        /// <returns>The value of the parameter or its default value.</returns>
        /// <exception cref="PalInvalidResourceException"><paramref name="name"/> Was not found.</exception>
        public static object GetValue(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string name)
        {
            var description=descriptionContainer.GetParameterDescription(name);
            if(description==null) {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name "+name);
            }
            IParameter value;
            parameters.TryGetValue(description.Name,out value);
            if(value!=null) {
                return value.Value;
            }else {
                if(!descriptionContainer.HasParameter(description.Name)) {
                    throw new PalInvalidResourceException("This activity does not contain a parameter with the name "+description.Name);
                }
                return description.DefaultValue;
            }
        }

        /// <summary>
        /// Gets the value stored in the parameter.
        /// </summary>
        /// <typeparam name="TValue">Type of the parameter.</typeparam>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters">Parameter collection to get the value from.</param>
        /// <param name="description">The parameter description being queried (for type and default value).</param>
        /// <returns>The value of the parameter or its default value.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="description"/> is <c>null</c>.</exception>
        /// <exception cref="PalInvalidResourceException">The parameter was not found.</exception>
        public static TValue GetValue<TValue>(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, IParameterDescription description)
            where TValue : IComparable<TValue>, IEquatable<TValue>
        {
            if(description==null) {
                throw new ArgumentNullException("description");
            }
            IParameter value;
            parameters.TryGetValue(description.Name,out value);
            if(value!=null) {
                // The unboxing cast requires TValue to be exactly the stored type; for example, an
                // int value read as double throws InvalidCastException.
                return (TValue)value.Value;
            }else {
                if(!descriptionContainer.HasParameter(description.Name)) {
                    throw new PalInvalidResourceException("This activity does not contain a parameter with the name "+description.Name);
                }
                // A description without a default returns whatever DefaultValue holds; if that is
                // null and TValue is a value type, the cast throws NullReferenceException.
                return (TValue)description.DefaultValue;
            }
        }

        /// <summary>
        /// Gets the value stored in the parameter.
        /// </summary>
        /// <typeparam name="TValue">Type of the parameter.</typeparam>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters">Parameter collection to get the value from.</param>
        /// <param name="description">The parameter description being queried (for type and default value).</param>
        /// <param name="value">Receives the value of the specified parameter.</param>
        /// <returns>Whether a value or a default value was found.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="description"/> is <c>null</c>.</exception>
        public static bool TryGetValue<TValue>(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, IParameterDescription description,out TValue value)
            where TValue : IComparable<TValue>, IEquatable<TValue>
        {
            if(description==null) {
                throw new ArgumentNullException("description");
            }
            IParameter parameter;
            parameters.TryGetValue(description.Name,out parameter);
            if(parameter!=null) {
                value=(TValue)parameter.Value;
                return true;
            }else {
                // In this overload an unknown parameter gives false rather than an exception,
                // unlike the object-returning overload further down.
                if(!descriptionContainer.HasParameter(description.Name)) {
                    value=default(TValue);
                    return false;
                }
                // Both branches leave value assigned, as an out parameter requires; false means
                // there is neither a stored value nor a default.
                if(description.HasDefault) {
                    value=(TValue)description.DefaultValue;
                    return true;
                }else {
                    value=default(TValue);
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets the value stored in the parameter and whether a parameter with the specified name exists.
        /// </summary>
        /// <typeparam name="TValue">Type of the parameter.</typeparam>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters">Parameter collection to get the value from.</param>
        /// <param name="name">Name of the parameter to get the value from.</param>
        /// <param name="value">Receives the value of the specified parameter.</param>
        /// <returns>Whether a value or a default value was found.</returns>
        public static bool TryGetValue<TValue>(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string name, out TValue value)
            where TValue : IComparable<TValue>, IEquatable<TValue>
        {
            var description = descriptionContainer.GetParameterDescription(name);
            if (description == null)
            {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + name);
            }
            return TryGetValue<TValue>(descriptionContainer, parameters, description, out value);
        }

        /// <summary>
        /// Tries to get the value stored in the object. If the value is not set and there is no default for the object,
        /// <c>false</c> is returned.
        /// </summary>
        public static bool TryGetValue(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string name,out object value) {
            var description=descriptionContainer.GetParameterDescription(name);
            if(description==null) {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name "+name);
            }
            IParameter parameter;
            parameters.TryGetValue(description.Name,out parameter);
            if(parameter!=null) {
                value=parameter.Value;
                return true;
            }else {
                if(!descriptionContainer.HasParameter(description.Name)) {
                    // This overload throws for a name the container does not know, whereas the
                    // generic overload returns false.
                    throw new PalInvalidResourceException("This activity does not contain a parameter with the name "+description.Name);
                }
                if(description.HasDefault) {
                    value=description.DefaultValue;
                    return true;
                }else {
                    value=null;
                    return false;
                }
            }
        }
        #endregion

        #region private methods

        private static void CheckParameter(IParameterDescriptionContainer descriptionContainer,string parameterName) {
            if(string.IsNullOrEmpty(parameterName)) {
                throw new ArgumentException("Invalid parameter name specified.");
            }
            if(!descriptionContainer.HasParameter(parameterName)) {
                // An unknown name raises PalInvalidResourceException here, while the typed
                // overload below raises PalResourceNotAvailableException.
                throw new PalInvalidResourceException(parameterName);
            }
        }

        private static void CheckParameter(IParameterDescriptionContainer descriptionContainer,string parameterName,Type type) {
            if(string.IsNullOrEmpty(parameterName)) {
                throw new ArgumentException("Invalid parameter name specified.");
            }
            if(!descriptionContainer.HasParameter(parameterName)) {
                throw new PalResourceNotAvailableException(parameterName);
            }
            Type descriptionType=descriptionContainer.GetParameterDescription(parameterName).ValueType;
            // Quantity parameters are stored as double in SI units, so a Quantity request is
            // accepted only for double descriptions.
            if(type==typeof(Units.Quantity)) {
                if(descriptionType!=typeof(double)) {
                    throw new PalInvalidResourceException(string.Format("The parameter {0}  is not of type double and therefore not compatible with Quantity",parameterName));
                }
            }else if(descriptionType!=type) { 
                throw new PalInvalidResourceException(string.Format("Parameter {0} is not of the specified type {1}, but {2}",parameterName,type,descriptionType));
            }
		}

        private static void SetValueInternal(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string parameterName, object value) {
			IParameter parameter;
			// An existing parameter keeps its identity and goes through its own Value setter, so
			// checks and casts happen there. Otherwise the description builds a new parameter and
			// it is added under the same name.
			if (parameters.TryGetValue(parameterName, out parameter)) {
				parameter.Value = value;
			}
			else {
				parameter = descriptionContainer.GetParameterDescription(parameterName).CreateParameterFromObject(value);
				parameters.Add(parameterName, parameter);
			}
		}

        /// <summary>
        /// Sets the value of an parameter.
        /// </summary>
        /// <remarks>
        /// If there is already a value for this parameter, this method will update the value,
        /// otherwise an new Parameter is created and added to the collection of parameters.
        /// </remarks>
        /// <exception cref="ArgumentNullException">parameters is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">parameterName is <c>null</c> or an empty string.</exception>
        /// <exception cref="PalInvalidResourceException"><paramref name="parameterName"/> is not a valid parameter
        /// for this activity.</exception>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters"> Collection with the parameters</param> 
        /// <param name="parameterName">Name of parameter, which is to be altered.</param>
        /// <param name="value">Value, which should be set to the  parameter.</param>
        public static void SetValue(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string parameterName, object value) {
			// Only this overload checks parameters for null; the other setters fail later with
			// NullReferenceException.
			if (parameters == null) {
				throw new ArgumentNullException("parameters");
			}

			// Validation runs before any change, so an unknown name leaves the collection
			// untouched. No type check is made: a wrong type fails later at the cast in Value or
			// in CreateParameterFromObject.
			CheckParameter(descriptionContainer, parameterName);
			SetValueInternal(descriptionContainer, parameters, parameterName, value);
		}

        /// <summary>
        /// Sets the value of an quantity parameter (of type Double) that uses an unit.
        /// </summary>
        /// <remarks>
        /// If there is already a value for this parameter, this method will update the value,
        /// otherwise an new Parameter is created and added to the collection of parameters.
        /// </remarks>
        /// <exception cref="ArgumentException">parameterName is <c>null</c> or an empty string.</exception>
        /// <exception cref="PalInvalidResourceException"><paramref name="parameterName"/> is not a valid parameter
        /// for this activity.</exception>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters"> Collection with the parameters</param> 
        /// <param name="parameterName">Name of parameter, which is to be altered.</param>
        /// <param name="value">Quantity value, which should be set to the parameter. The value is stored in its
        /// base unit.</param>
        public static void SetQuantity(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string parameterName, Units.Quantity value) {
            CheckParameter(descriptionContainer, parameterName, typeof(Units.Quantity));
            // The quantity is converted to its SI value before storing; it is never stored in the
            // unit it was given.
            SetValueInternal(descriptionContainer, parameters, parameterName, value.ValueSI);
        }

        /// <summary>
        /// Sets the value of an parameter.
        /// </summary>
        /// <remarks>
        /// If there is already a value for this parameter, this method will update the value,
        /// otherwise an new Parameter is created and added to the collection of parameters.
        /// </remarks>
        /// <exception cref="ArgumentException">parameterName is <c>null</c> or an empty string.</exception>
        /// <exception cref="PalInvalidResourceException"><paramref name="parameterName"/> is not a valid parameter
        /// for this activity.</exception>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters"> Collection with the parameters</param>
        /// <param name="parameterName">Name of parameter, which is to be altered.</param>
        /// <param name="value">Value, which should be set to the  parameter.</param>
        public static void SetValue<T>(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string parameterName, T value)
            where T : IComparable<T>, IEquatable<T> {
            // T must equal the description's value type exactly, so an int value for a double
            // parameter is rejected rather than converted.
            CheckParameter(descriptionContainer, parameterName, typeof(T));
            SetValueInternal(descriptionContainer, parameters, parameterName, value);
        }

        /// <summary>
        /// Determines whether a value has been set for the specified parameter.
        ///</summary>
        /// <exception cref="ArgumentException">parameterName is <c>null</c> or an empty string.</exception>
        /// <exception cref="PalInvalidResourceException"><paramref name="parameterName"/> is not a valid parameter
        /// for this activity.</exception>
        /// <param name="descriptionContainer"><see cref="IParameterDescriptionContainer"/> object which contains 
        /// the parameters.</param>
        /// <param name="parameters"> Collection with the parameters</param>
        /// <param name="parameterName">Name of the parameter to check.</param>
        public static bool IsSet(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string parameterName) {
            CheckParameter(descriptionContainer, parameterName);
            // True only when a value was stored explicitly; a parameter that just has a default
            // still returns false.
            return parameters.ContainsKey(parameterName);
        }
        #endregion
    }
}
