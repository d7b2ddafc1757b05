using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Utility methods for class for <see cref="IParameterDescription"/> containers. 
    /// Intended to be used by IParameterDescriptionContainer implementations. If you implement IDictionary&lt;TKey,TValue&gt;,
    /// you can easily implement IParameterDescriptionContainer by calling these methods.
    /// </summary>
    public static class ParameterDescriptionContainerUtility<TParameterDescription> where TParameterDescription : IParameterDescription {
        /// <summary>
        /// Checks whether the collection has the specified parameter.
        /// </summary>
        /// <param name="collection">Collection to check.</param>
        /// <param name="name">Name of the parameter to search for.</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> Is <c>null</c> or empty.</exception>
        public static bool HasParameter(IDictionary<string,TParameterDescription> collection,string name) {
            if(string.IsNullOrEmpty(name)) {
                // An empty name is also reported as ArgumentNullException, unlike the
                // ArgumentException thrown by CheckParameter.
                throw new ArgumentNullException("name");
            }
            return collection.ContainsKey(name);
        }

        /// <summary>
        /// Returns the number of parameter descriptions in the collection.
        /// </summary>
        /// <param name="collection">Collection to query.</param>
        public static int GetParameterCount(IDictionary<string,TParameterDescription> collection) {
            return collection.Count;
        }

        /// <summary>
        /// Gets a specific parameter description.
        /// </summary>
        /// <param name="parameterDescriptions">Collection to get the parameter description from.</param>
        /// <param name="parameterName">Name of the parameter to get.</param>
        /// <exception cref="ArgumentException"><paramref name="parameterName"/> Is <c>null</c> or empty.</exception>
        /// <exception cref="PalResourceNotAvailableException"><paramref name="parameterName"/> Was not found.</exception>
        /// <exception cref="PalInvalidResourceException">The parameter is not of type <typeparamref name="T"/>.</exception>
        public static IParameterDescription<T> GetParameterDescription<T>(IDictionary<string, TParameterDescription> parameterDescriptions,string parameterName) 
            where T : IComparable<T>, IEquatable<T> {
            CheckParameter(parameterDescriptions,parameterName,typeof(T));
            // CheckParameter has already matched ValueType to T; the as cast gives null only for a
            // description whose ValueType agrees but which does not implement
            // IParameterDescription of T.
            return parameterDescriptions[parameterName] as IParameterDescription<T>;
        }
        
        /// <summary>
        /// Gets a specific parameter description.
        /// </summary>
        /// <param name="parameterDescriptions">Collection to get the parameter description from.</param>
        /// <param name="parameterName">Name of the parameter to get.</param>
        /// <exception cref="ArgumentException"><paramref name="parameterName"/> Is <c>null</c> or empty.</exception>
        /// <exception cref="PalResourceNotAvailableException"><paramref name="parameterName"/> Was not found.</exception>
        public static TParameterDescription GetParameterDescription(IDictionary<string, TParameterDescription> parameterDescriptions,string parameterName) {
            CheckParameter(parameterDescriptions,parameterName);
            // Existence is checked first, so the indexer cannot throw KeyNotFoundException here.
            return parameterDescriptions[parameterName];
        }
        
        /// <summary>
        /// Checks that the specified parameter exists in the collection.
        /// </summary>
        /// <param name="parameterDescriptions">Collection to check.</param>
        /// <param name="parameterName">Name of the parameter to check.</param>
        /// <exception cref="ArgumentException"><paramref name="parameterName"/> Is <c>null</c> or empty.</exception>
        /// <exception cref="PalResourceNotAvailableException"><paramref name="parameterName"/> Was not found.</exception>
        private static void CheckParameter(IDictionary<string,TParameterDescription> parameterDescriptions,string parameterName) {
            // Checked here so that an empty name raises ArgumentException before HasParameter
            // would raise ArgumentNullException.
            if(string.IsNullOrEmpty(parameterName)) {
                throw new ArgumentException("Invalid parameter name specified.");
            }
            if(!HasParameter(parameterDescriptions,parameterName)) {
                throw new PalResourceNotAvailableException(parameterName);
            }
        }
        
        /// <summary>
        /// Checks that the specified parameter exists in the collection and has the expected type.
        /// </summary>
        /// <param name="parameterDescriptions">Collection to check.</param>
        /// <param name="parameterName">Name of the parameter to check.</param>
        /// <param name="type">Expected type of the parameter.</param>
        /// <exception cref="ArgumentException"><paramref name="parameterName"/> Is <c>null</c> or empty.</exception>
        /// <exception cref="PalResourceNotAvailableException"><paramref name="parameterName"/> Was not found.</exception>
        /// <exception cref="PalInvalidResourceException">The parameter is not of the expected type.</exception>
        private static void CheckParameter(IDictionary<string, TParameterDescription> parameterDescriptions, string parameterName, Type type) {
            if(string.IsNullOrEmpty(parameterName)) {
                throw new ArgumentException("Invalid parameter name specified.");
            }
            if(!HasParameter(parameterDescriptions,parameterName)) {
                throw new PalResourceNotAvailableException(parameterName);
            }
            Type descriptionType=GetParameterDescription(parameterDescriptions,parameterName).ValueType;
            // Exact type equality: a derived or convertible type is still rejected.
            if(descriptionType!=type) { 
                throw new PalInvalidResourceException(string.Format("Parameter {0} is not of the specified type {1}, but {2}",parameterName,type,descriptionType));
            }
		}
    }
}
