#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Parameter description container interface
    /// </summary>
    public interface IParameterDescriptionContainer
    {
        /// <summary>
        /// Name of the description container  (i.e. the name of the configclass this descriptions were generated for)
        /// </summary>
        string DescriptionName { get; }
        /// <summary>
        /// Query existence of a parameter in this description container
        /// </summary>
        bool HasParameter(string parameterName);
        /// <summary>
        /// number of defined parameters
        /// </summary>
        int ParameterCount { get; }
        /// <summary>
        /// list of parameter descriptions
        /// </summary>
        IEnumerable<IParameterDescription> ParameterDescriptions { get; }
        /// <summary>
        /// Non generic version to query the a parameter description from the container
        /// </summary>
        /// <param name="parameterName">the name of the parameter we want to get the description for</param>
        /// <returns>the parameter description</returns>
        IParameterDescription GetParameterDescription(string parameterName);
        /// <summary>
        /// Generic version to query the a parameter description from the container
        /// </summary>
        /// <param name="parameterName">the name of the parameter we want to get the description for</param>
        /// <returns>the parameter description</returns>
        IParameterDescription<T> GetParameterDescription<T>(string parameterName) where T : IComparable<T>, IEquatable<T>;
    }
}
