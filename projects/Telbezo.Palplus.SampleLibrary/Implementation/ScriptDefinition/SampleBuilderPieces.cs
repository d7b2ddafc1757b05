/*
 * Holds the three definition objects a SampleBuilder creates. The script definition carries
 * descriptive data, source, return value and processing flags. The method and sample definitions
 * collect parameter descriptions. Each is constructed with the owning builder and supplies its own
 * DefinitionName to its base class.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    /// <summary>
    ///     Implementation of <see cref="IScriptDefinition" />.
    /// </summary>
    internal class ScriptDefinition : DefinitionBase, IScriptDefinition
    {
        internal ScriptDefinition(ISampleBuilder builder)
            : base(builder)
        {
        }

        #region IScriptDefinition Members

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string ScriptVersion { get; set; }

        public string PlainTextHash { get; set; }

        public IScriptSource ScriptSource { get; set; }

        public IScriptParameterDescription ReturnValue { get; set; }

        public JobProcessingInstruction ProcessingInstruction { get; set; }

        #endregion

        protected override string DefinitionName
        {
            // Follows DisplayName, so it is null until a display name is set.
            get { return this.DisplayName; }
        }
    }

    /// <summary>
    ///     Implementation of <see cref="IMethodDefinition" />.
    /// </summary>
    internal class MethodDefinition : ParameterBase, IMethodDefinition
    {
        internal MethodDefinition(ISampleBuilder builder)
            : base(builder)
        {
        }

        #region IMethodDefinition Members

        public string MethodName { get; set; }
        #endregion

        protected override string DefinitionName
        {
            // Returns MethodName as set, which is null until assigned.
            get { return this.MethodName; }
        }

        public void PropagateParameterDefinition(IScriptParameterDescription parameterDescription)
        {
            // A null description is silently ignored rather than passed to
            // AddParameterDescription.
            if (parameterDescription != null)
            {
                this.AddParameterDescription(parameterDescription);
            }
        }
    }

    /// <summary>
    ///     Implementation of <see cref="ISampleDefinition" />.
    /// </summary>
    internal class SampleDefinition : ParameterBase, ISampleDefinition
    {
        internal SampleDefinition(ISampleBuilder builder)
            : base(builder)
        {
        }

        protected override string DefinitionName
        {
            // Sample definitions have no name of their own, so a fixed label is used.
            get { return "Sample"; }
        }

        public void PropagateParameterDefinition(IScriptParameterDescription parameterDescription)
        {
            // Same null filtering as in MethodDefinition.
            if (parameterDescription != null)
            {
                this.AddParameterDescription(parameterDescription);
            }
        }
    }
}
