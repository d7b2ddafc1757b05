using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Instance wrapper with the rules of <see cref="ParameterDescriptionContainerUtility{TParameterDescription}"/>
    /// for containers that keep their parameter descriptions in a list: the list passed in is used
    /// (not copied). Descriptions are found by their name.
    /// </summary>
    public class ParameterDescriptionContainerHelper
    {
        private readonly IList<IParameterDescription> parameterDescriptions;

        public ParameterDescriptionContainerHelper(IList<IParameterDescription> parameterDescriptions)
        {
            if (parameterDescriptions == null)
            {
                throw new ArgumentNullException("parameterDescriptions");
            }
            this.parameterDescriptions = parameterDescriptions;
        }

        public int ParameterCount
        {
            get { return parameterDescriptions.Count; }
        }

        /// <summary>
        /// The descriptions; setting replaces the whole content of the list.
        /// </summary>
        public IEnumerable<IParameterDescription> ParameterDescriptions
        {
            get { return parameterDescriptions; }
            set
            {
                var newDescriptions = value == null ? new List<IParameterDescription>() : value.ToList();
                parameterDescriptions.Clear();
                foreach (var description in newDescriptions)
                {
                    parameterDescriptions.Add(description);
                }
            }
        }

        public bool HasParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException("parameterName");
            }
            return Find(parameterName) != null;
        }

        public IParameterDescription GetParameterDescription(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }
            var description = Find(parameterName);
            if (description == null)
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
            return description;
        }

        /// <summary>
        /// Returns the description whose value type is exactly the given type.
        /// </summary>
        public IParameterDescription GetParameterDescription(string parameterName, Type type)
        {
            var description = GetParameterDescription(parameterName);
            if (description.ValueType != type)
            {
                throw new PalInvalidResourceException(string.Format("Parameter {0} is not of the specified type {1}, but {2}", parameterName, type, description.ValueType));
            }
            return description;
        }

        private IParameterDescription Find(string parameterName)
        {
            return parameterDescriptions.FirstOrDefault(description => description != null && description.Name == parameterName);
        }
    }
}
