namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// Looks up parameters of machine objects and script parameters by name.
    /// </summary>
    public static class MachineObjectHelper
    {
        /// <summary>
        /// Returns the script parameter of the given name, or null.
        /// </summary>
        public static IScriptParameter GetParameter(string parameterName, IEnumerable<IScriptParameter> parameters)
        {
            return parameters == null ? null : parameters.FirstOrDefault(parameter => parameter != null && parameter.Name == parameterName);
        }

        /// <summary>
        /// Returns the script parameter of the given name, or null.
        /// </summary>
        public static IScriptParameter GetParameter(this IEnumerable<IScriptParameter> parameters, string parameterName)
        {
            return GetParameter(parameterName, parameters);
        }

        /// <summary>
        /// Returns the parameter of the machine object (its value or, when it has none, its default
        /// value); throws when the object's description has no parameter of that name.
        /// </summary>
        public static IParameter GetParameterAndThrowExceptionIfNotAvailable(string parameterName, IMachineObjectData machineObject)
        {
            if (machineObject == null)
            {
                throw new ArgumentNullException("machineObject");
            }

            if (!machineObject.DescriptionContainer.HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(string.Format(CultureInfo.InvariantCulture, "Machine object '{0}' has no parameter '{1}'.", machineObject.Name, parameterName));
            }

            if (machineObject.IsSet(parameterName))
            {
                return machineObject.GetParameter(parameterName);
            }

            var description = machineObject.DescriptionContainer.GetParameterDescription(parameterName);
            return description.CreateParameterFromObject(description.DefaultValue);
        }
    }
}
