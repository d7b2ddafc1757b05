/*
 * Describes a script: display name, description, version, plain-text hash, source, parameter and
 * return-value descriptions, and job processing flags.
 */
namespace Telbezo.Palplus.SampleLibrary
{
	using System.Collections.Generic;
    using Telbezo.Palplus.SampleLibrary.Implementation;
    using Telbezo.Palplus.Base.ParameterFramework;

    public interface IScriptDefinition : IParameterDescriptionContainer
	{
		string DisplayName { get; set; }
        string Description { get; set; }
        string ScriptVersion { get; set; }
        string PlainTextHash { get; set; }
        IScriptSource ScriptSource { get; set; }
        /// <summary>
        /// Settable here, whereas IMethodDefinition and ISampleDefinition expose
        /// ParameterDescriptions as read-only.
        /// </summary>
        IEnumerable<IScriptParameterDescription> ParameterDescriptions { get; set; }
        IScriptParameterDescription ReturnValue { get; set; }
        /// <summary>
        /// JobProcessingInstruction is a flags enum, so one value can combine several instructions;
        /// test each one with HasFlag or a bitwise and.
        /// </summary>
        JobProcessingInstruction ProcessingInstruction { get; set; }
    }
}
