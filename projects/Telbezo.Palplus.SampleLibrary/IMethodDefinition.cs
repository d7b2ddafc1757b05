namespace Telbezo.Palplus.SampleLibrary
{
    using System.Collections.Generic;
    using Telbezo.Palplus.SampleLibrary.Implementation;
    using Telbezo.Palplus.Base.ParameterFramework;

    /// <summary>
    /// A method definition carries parameter values and parameter descriptions together with the
    /// name of the method it defines.
    /// </summary>
    public interface IMethodDefinition : IParameterContainer, IParameterDescriptionContainer
    {
        /// <summary>
        /// The name of the method that is defined by this sample/method-definition.
        /// </summary>
        string MethodName { get; set; }

        /// <summary>
        /// Get a collection of parameter definitions.
        /// </summary>
        IEnumerable<IScriptParameterDescription> ParameterDescriptions { get; }

        /// <summary>
        /// Passes a parameter description on to this definition's parameters.
        /// </summary>
        void PropagateParameterDefinition(IScriptParameterDescription parameterDescription);
    }
}
