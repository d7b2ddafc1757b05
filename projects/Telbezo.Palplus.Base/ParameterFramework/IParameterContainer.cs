#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Parameter container (Set of non-generic typed parameters)
    /// </summary>
    public interface IParameterContainer
    {
        /// <summary>
        /// Name of the container
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Description of the container
        /// </summary>
        IParameterDescriptionContainer DescriptionContainer { get; }
        /// <summary>
        /// Parameters of the container
        /// </summary>
        IEnumerable<IParameter> Parameters { get; }
        /// <summary>
        /// Get a specific parameter from the container
        /// </summary>
        /// <param name="parameterName">parameter name to look for</param>
        /// <returns>typed value of that parameter</returns>
        IParameter GetParameter(string parameterName);
        /// <summary>
        /// set a specified parameter (by name) to the given parameter
        /// </summary>
        /// <param name="parameter">the parameter to set (needs to be generically typed correctly)</param>
        void SetParameter(IParameter parameter);
        /// <summary>
        /// Get the parameter if available
        /// </summary>
        /// <param name="parameterName">the parameter name</param>
        /// <returns>the parameter if found, null on error or if the parameter value is not assigned</returns>
        Parameter<T> GetParameter<T>(string parameterName) where T : IComparable<T>, IEquatable<T>;
        /// <summary>
        /// Try to get the value of a paramter (fails if parameter type does not match or if the parameter name is undefined)
        /// </summary>
        /// <returns>
        /// true if successful 
        /// </returns>
        bool TryGetValue<T>(string parameterName, out T value) where T : IComparable<T>, IEquatable<T>;
        /// <summary>
        /// Get a single parameter value 
        /// </summary>
        /// <typeparam name="T">Needs to .NET base value type (this is checked by compiler)</typeparam>
        /// <param name="parameterName">Parameter name to look for</param>
        /// <returns>the value of the specific parameter (success if not null)</returns>
        T GetValue<T>(string parameterName) where T : IComparable<T>, IEquatable<T>;
        /// <summary>
        /// Get a single parameter value
        /// </summary>
        /// <param name="parameterName">Parameter name to look for</param>
        /// <returns>the value of the specific parameter (success if not null)</returns>
        object GetValue(string parameterName);
        /// <summary>
        /// Get a physical valued quantity. If the parameter is of of any other type (e.g. an enumeration) this throws an exeption.
        /// </summary>
        /// <param name="parameterName">Name of the quantity</param>
        /// <returns>quantity value</returns>
        Quantity GetQuantity(string parameterName);
        /// <summary>
        /// Tries to get the quantity and return it in the out value. this fails on wrong parameterName or if the value is not of type Quantity.
        /// </summary>
        /// <param name="parameterName">quantity name</param>
        /// <param name="quantity">out value</param>
        bool TryGetQuantity(string parameterName, out Quantity quantity);
        /// <summary>
        /// Set a parameter value 
        /// </summary>
        void SetValue(string parameterName, object value);
        /// <summary>
        /// Set a parameter quantity
        /// </summary>
        void SetQuantity(string parameterName, Quantity value);

        /// <summary>
        /// Set a parameter value 
        /// </summary>
        void SetValue<T>(string parameterName, T value) where T : IComparable<T>, IEquatable<T>;
    }
}
