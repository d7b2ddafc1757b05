/*
 * Assembles a sample from three definition pieces that the builder creates for itself: script,
 * method and sample definitions. Create collects parameter values from the method and sample
 * definitions and hashes the method values together with the script source. It passes these, the
 * script's return type and its wait flags to a new Sample. From loads a script definition document
 * through ScriptDefinitionImporter and rejects documents whose job builder is not a SampleBuilder.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    /// <summary>
    ///     Implementation of <see cref="ISampleBuilder" />.
    /// </summary>
    public class SampleBuilder : ISampleBuilder
    {
        public SampleBuilder()
        {
            // Each piece receives this builder. The setters allow replacing the pieces, but Create
            // casts the method and sample definitions to ParameterBase, so a replacement that
            // doesn't derive from it makes Create throw InvalidCastException.
            this.ScriptDefinition = new ScriptDefinition(this);
            this.MethodDefinition = new MethodDefinition(this);
            this.SampleDefinition = new SampleDefinition(this);
        }

        #region ISampleBuilder Members

        /// <summary>
        ///     Imports a script definition document into a sample builder.
        /// </summary>
        public static ScriptDefinitionImportResult From(string definitionDocument, bool includeResources)
        {
            var result = ScriptDefinitionImporter.Load(definitionDocument, includeResources);
            // The check comes after loading, so a document for another builder type is fully
            // imported before the exception is thrown.
            if (result.JobBuilder as SampleBuilder == null)
            {
                throw new PalInvalidOperationException("Cannot create a SampleBuilder for the specified script definition document.");
            }
            
            return result;
        }

        public IScriptDefinition ScriptDefinition { get; set; }

        public IMethodDefinition MethodDefinition { get; set; }

        public ISampleDefinition SampleDefinition { get; set; }

        public ISample Create(string sampleId, string displayName)
        {
            if (sampleId == null)
            {
                throw new ArgumentNullException("sampleId");
            }

            // Builds a name-to-value map. Parameters with a unit store their quantity and others
            // their value, with a null value replaced by MachineObjectPath.None; a repeated
            // parameter name makes Dictionary.Add throw.
            Func<ParameterBase, IDictionary<string, object>> getValues = container =>
                {
                    var result = new Dictionary<string, object>();
                    foreach (IScriptParameterDescription description in container.ParameterDescriptions)
                    {
                        string name = description.Name;
                        if (description.HasUnit)
                        {
                            result.Add(name, container.GetQuantity(name));
                        }
                        else
                        {
                            result.Add(name, container.GetValue(name) ?? MachineObjectPath.None);
                        }
                    }

                    return result;
                };

            IDictionary<string, object> methodParameters = getValues((ParameterBase)this.MethodDefinition);
            IDictionary<string, object> sampleParameters = getValues((ParameterBase)this.SampleDefinition);

            // Only method parameters and the script source feed the hash, so two samples that
            // differ only in sample parameters get the same hash.
            string scriptHash = ScriptFactory.GenerateScriptHash(methodParameters, this.ScriptDefinition.ScriptSource.GetHashableData());

            // A null ReturnValue maps to ScriptReturnValueType.None. Each wait flag is true when
            // its bit is set in ProcessingInstruction; for example, an instruction with only
            // HasToWaitForCdsBeforeStart gives false, then true.
            return new Sample(
                sampleId,
                displayName,
                this.ScriptDefinition.ScriptSource,
                this.MethodDefinition.MethodName,
                scriptHash,
                ParameterConverters.ConvertToScriptParameters(methodParameters),
                ParameterConverters.ConvertToScriptParameters(sampleParameters),
                (this.ScriptDefinition.ReturnValue == null) ? ScriptReturnValueType.None : ScriptReturnValueType.Create(this.ScriptDefinition.ReturnValue.BaseType),
                ((this.ScriptDefinition.ProcessingInstruction & JobProcessingInstruction.HasToWaitForChromatographBeforeStart) ==
                            JobProcessingInstruction.HasToWaitForChromatographBeforeStart),
                ((this.ScriptDefinition.ProcessingInstruction & JobProcessingInstruction.HasToWaitForCdsBeforeStart) ==
                            JobProcessingInstruction.HasToWaitForCdsBeforeStart));
        }

        #endregion
    }
}
