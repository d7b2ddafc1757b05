using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Objects.Definitions
{
    /// <summary>
    /// A capability definition whose parameters may be inherited from other capabilities.
    /// </summary>
    public interface IDriverCapabilityDefinition : IParameterDefinitionContainer
    {
        IEnumerable<IParameterDefinition> GetNoneInheritedParameters();
        bool IsInheritedParameter(string parameterName);
        bool InheritsFrom(string capabilityName);
        /// <summary>
        /// Implements is separate from InheritsFrom, so a capability can implement another without
        /// inheriting from it.
        /// </summary>
        bool Implements(string capabilityName);
    }
}
