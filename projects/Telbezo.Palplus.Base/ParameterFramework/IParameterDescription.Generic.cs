#pragma warning disable 1591

using System;
using System.Linq;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Typed description interface
    /// </summary>
    public interface IParameterDescription<T> : IParameterDescription where T : IComparable<T>, IEquatable<T>
    {
        /// <summary>
        /// Minimum value
        /// </summary>
        new T MinValue { get; }

    /// <summary>
    /// Maximum value
    /// </summary>
        new T MaxValue { get; }

        /// <summary>
        /// Default value
        /// </summary>
        new T DefaultValue { get; }


        /// <summary>
        /// generates a Parameter value from this description
        /// </summary>
        /// <param name="value">new value</param>
        /// <returns>a new parameter</returns>
        Parameter<T> CreateParameter(T value);
        
        /// <summary>
        /// generates a Parameter with quantity (if appropriate for the type T)
        /// </summary>
        /// <param name="value">new quantity value</param>
        /// <returns>a new parameter</returns>
        Parameter<double> CreateParameterFromQuantity(Quantity value);

        /// <summary>
        /// Units increment
        /// </summary>
        new T IncrementValue { get; }

        /// <summary>
        /// Enumeration values of this parameter (if parameter is of an enum type)
        /// </summary>
        new Enumeration<T> EnumValues { get; }
        /// <summary>
        /// Check if the parameter value is valid for this parameter
        /// </summary>
        /// <param name="value">concrete value of the parameter type</param>
        void CheckValue(T value);
    }
}
