/*
 * Keeps a name-keyed set of parameter descriptions that derived classes fill through the protected
 * add, remove and clear methods. Name matching is case-insensitive throughout. Public lookups
 * first run CheckParameter, which throws ArgumentException for a null or empty name and
 * PalResourceNotAvailableException for an unknown name. The generic lookup also requires the
 * stored ValueType to equal T exactly.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Base
{
    public abstract class ParameterDescriptionContainerBase : IParameterDescriptionContainer
    {
        /// <summary>
        /// OrdinalIgnoreCase makes "Speed" and "SPEED" the same parameter.
        /// </summary>
        private readonly Dictionary<string, IParameterDescription> parameterDescriptions =
            new Dictionary<string, IParameterDescription>(StringComparer.OrdinalIgnoreCase);

        public abstract string DescriptionName { get; }

        protected void ClearParameterDescriptions()
        {
            parameterDescriptions.Clear();
        }

        protected void AddParameterDescription(IParameterDescription parameterDescription)
        {
            // Null is ignored, and the first description added under a name wins. Later duplicates
            // are silently skipped.
            if (parameterDescription != null && !parameterDescriptions.ContainsKey(parameterDescription.Name))
            {
                parameterDescriptions.Add(parameterDescription.Name, parameterDescription);
            }
        }

        protected void RemoteParameterDescription(IParameterDescription parameterDescription)
        {
            if (parameterDescription != null)
            {
                // Removal is by name, so any stored description with a case-insensitively equal
                // name is removed, not necessarily this instance.
                parameterDescriptions.Remove(parameterDescription.Name);
            }
        }

        public IEnumerable<IParameterDescription> ParameterDescriptions
        {
            get
            {
                // Returns the dictionary's live value collection, so later adds or removes show
                // through it.
                return parameterDescriptions.Values;
            }
        }

        public int ParameterCount
        {
            get
            {
                return parameterDescriptions.Count;
            }
        }

        public bool HasParameter(string parameterName)
        {
            // A null name makes the dictionary lookup throw ArgumentNullException.
            return parameterDescriptions.ContainsKey(parameterName);
        }

        public IParameterDescription GetParameterDescription(string parameterName)
        {
            CheckParameter(parameterName);
            return parameterDescriptions[parameterName];
        }

        public IParameterDescription<T> GetParameterDescription<T>(string parameterName)
            where T : IComparable<T>, IEquatable<T>
        {
            // A matching ValueType does not guarantee the stored object implements the generic
            // interface. If it does not, the cast yields null.
            CheckParameter(parameterName, typeof(T));

            return parameterDescriptions[parameterName] as IParameterDescription<T>;
        }

        protected void CheckParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
                throw new ArgumentException("Invalid parameter name specified.");
            if (!HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
        }

        protected void CheckParameter(string parameterName, Type type)
        {
            if (string.IsNullOrEmpty(parameterName))
                throw new ArgumentException(string.Format("Invalid parameter name {0} specified.", parameterName));
            if (!HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
            // The name has already been validated above, so this inner lookup only fetches the
            // description for the type comparison.
            var parameterType = GetParameterDescription(parameterName).ValueType;
            // This is an exact type comparison, so a subtype or an implemented interface of the
            // stored type is rejected.
            if (parameterType != type)
            {
                throw new PalInvalidResourceException(
                    string.Format("Parameter {0} is not of the specified type {1}, but {2}",
                    parameterName, type, parameterType));
            }
        }
    }
}
