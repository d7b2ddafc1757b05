/*
 * Parameter container and description container for a sample, which also lists its script
 * parameter descriptions.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System.Collections.Generic;
    using Telbezo.Palplus.SampleLibrary.Implementation;
    using Telbezo.Palplus.Base.ParameterFramework;

    public interface ISampleDefinition : IParameterDescriptionContainer, IParameterContainer
    {
        /// <summary>
        /// Get a collection of parameter definitions.
        /// </summary>
        IEnumerable<IScriptParameterDescription> ParameterDescriptions { get; }

        /// <summary>
        /// Takes one IScriptParameterDescription. IMethodDefinition declares the same member with
        /// the same parameter type, so one description object can be passed to both a method
        /// definition and a sample definition.
        /// </summary>
        void PropagateParameterDefinition(IScriptParameterDescription parameterDescription);
    }
}
