namespace Telbezo.Palplus.Scheduler.Execution
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.SampleLibrary.Implementation;

    /// <summary>
    /// SampleProcessor for resolving a samples script
    /// </summary>
    internal class ResolveSampleScript : SampleProcessor
    {
        private readonly IMachineLayerAccess machineAccess;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResolveSampleScript"/> class.
        /// </summary>
        /// <param name="machineLayerAccess">The machine layer access.</param>
        public ResolveSampleScript(IMachineLayerAccess machineLayerAccess) 
        {
            if (machineLayerAccess == null)
            {
                throw new ArgumentNullException("machineLayerAccess");
            }

            this.machineAccess = machineLayerAccess;
        }

        /// <summary>
        /// Processes the specified sample.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <returns>
        /// true, if processing was successful, otherwise false
        /// </returns>
        protected override bool DoProcess(ISample sample)
        {
            // first access the cache for this script.
            if (sample.Context.ScriptCache.Get(sample.Script.MethodHash, out CachedScript cacheEntry))
            {
                ((SampleScript)sample.Script).Source = cacheEntry.ScriptSource;
            }

            // Check if we have to read a temp file.
            string cachedFileScript = string.Empty;
            // A temp file source is loaded before dispatch on source type, so its data is present
            // when the script is generated.
            if (((IPalScript)sample.Script).Source is TempFileScriptSource fileScriptSource)
            {
                string tempFilePath = fileScriptSource.FilePath.LocalPath;
                fileScriptSource.ReadTempFile(tempFilePath);
            }

            try
            {
                if (((IPalScript)sample.Script).Source is PlainTextScriptSource)
                {
                    cachedFileScript = this.GenerateScript(((IPalScript)sample.Script).Source as PlainTextScriptSource, sample);
                }
                else if (((IPalScript)sample.Script).Source is EncryptedScriptSource)
                {
                    cachedFileScript = this.GenerateScript(((IPalScript)sample.Script).Source as EncryptedScriptSource, sample);
                }
                else if (((IPalScript)sample.Script).Source is null)
                {
                    // A source of any other non-null type falls through without generating,
                    // leaving the plain text empty and failing later at the parse precondition.
                    throw new PalInvalidOperationException("script source may not be null.");
                }

                // The resolved source is cached under the method hash so later samples of the same
                // method reuse it, including decrypted data.
                sample.Context.ScriptCache.AddOrUpdate(sample.Script.MethodHash, ((IPalScript)sample.Script).Source);
                ((IPalScript)sample.Script).PlainTextScript = cachedFileScript;
                return true;
            }
            catch (PalException ex)
            {
                // Only PalException is turned into a refusal; the decrypt path wraps any failure
                // as PalOperationFailedException so it lands here too.
                logger.ErrorException(string.Format("Could not generate script of Sample.{0}: {1}", sample.SampleId, ex.Message), ex);
                sample.Context.ErrorLogger.AddErrorFromException(ex, "resolving sample-script");
                sample.Refuse(string.Format("Could not generate script of Sample.{0}: {1}", sample.SampleId, ex.Message));

                return false;
            }
        }

        /// <summary>
        /// Prepares a script by replacing the parameter values.
        /// </summary>
        /// <remarks>
        /// This method inserts a minimal main-method like:
        /// <code>
        /// void main()
        /// {
        ///   runScript(void);
        /// }
        /// </code>
        /// <code>sourceCode</code> will be copied to the resulting string.
        /// </remarks>
        /// <param name="sourceCode">The method source</param>
        /// <param name="sample">sample object containing method specific data</param>
        /// <returns>
        /// Ready to run script (e.g. for PAL-Interpreter).
        /// </returns>
        private string GenerateScript(string sourceCode, ISample sample)
        {
            // An empty method body is rejected before any parameter work.
            if (string.IsNullOrEmpty(sourceCode))
            {
                throw new PalSchedulerException(string.Format("Cannot process sample '{0}' with empty script.", sample.SampleId));
            }

            IDictionary<string, object> parameters = new Dictionary<string, object>();

            // Method parameters come first; Add throws on a duplicate name within this list.
            foreach (var param in sample.Script.MethodParameters)
            {
                var name = param.Name;
                object value = this.GetParameterValue(param, sample);
                parameters.Add(name, value);
            }

            // add sample list parameters to the parameters after the method parameters
            foreach (var param in sample.Script.SampleListParameters)
            {
                var name = param.Name;
                object value = this.GetParameterValue(param, sample);
                // Sample list parameters override method parameters of the same name, e.g. a
                // method default volume 5 replaced by a list value 10.
                if (parameters.ContainsKey(name))
                {
                    parameters[name] = value;
                }
                else
                {
                    parameters.Add(name, value);
                }
            }

            return ScriptFactory.GenerateRunnableScript(
                sample.SampleId, 
                sourceCode,
                ((IPalScript)sample.Script).Source.EntryPoint,
                parameters,
                ((IPalScript)sample.Script).ReturnValueType);
        }

        /// <summary>
        /// Method to generate script from plain text.
        /// </summary>
        /// <param name="scriptSource">The plain text script.</param>
        /// <param name="sample">The sample.</param>
        /// <returns>returns the generated script.</returns>
        protected string GenerateScript(PlainTextScriptSource scriptSource, ISample sample)
        {
            return this.GenerateScript(scriptSource.Data, sample);
        }

        /// <summary>
        /// Method to generate script from an encrypted text.
        /// </summary>
        /// <param name="scriptSource">The encrypted script data.</param>
        /// <param name="sample">The sample.</param>
        /// <returns>returns the generated script.</returns>
        protected string GenerateScript(EncryptedScriptSource scriptSource, ISample sample)
        {
            // decrypt the file script
            // decrypt .palx file if not chached.
            try
            {
                // Decryption runs only once per source object; a cached source keeps its decrypted
                // text and skips the machine call.
                if (string.IsNullOrEmpty(scriptSource.DecryptedData))
                {
                    var decryptedData = this.machineAccess.DecryptData(scriptSource.Data);
                    // The decrypted bytes are read as UTF-8 text.
                    scriptSource.DecryptedData = Encoding.UTF8.GetString(decryptedData, 0, decryptedData.Length);
                    sample.Context.ScriptCache.AddOrUpdate(sample.Script.MethodHash, scriptSource.DecryptedData);
                }
            }
            catch (Exception ex)
            {
                throw new PalOperationFailedException("Failed to decrypt script.", ex);
            }

            return this.GenerateScript(scriptSource.DecryptedData, sample);
        }

        private object GetParameterValue(IScriptParameter parameter, ISample sample)
        {
            var value = parameter.Value;

            if (parameter.HasUnit)
            {
                // A parameter with a unit is wrapped as a Quantity, so its value must be a boxed
                // double or the cast throws.
                value = new Quantity((double)parameter.Value, parameter.Unit);
            }
            else if (parameter.Value is MachineObjectReference)
            {
                var mobRef = value as MachineObjectReference;

                try
                {
                    // Machine object references are passed to the script as a path, not as the
                    // reference object.
                    var pathList = this.machineAccess.GetMachineObjectPath(mobRef);

                    var mobDesc = this.machineAccess.GetMachineObjectDescription(mobRef.DescriptionName);
                    if (mobDesc.HasCapability("ITool"))
                    {
                        // for tools only use the last element in the path-list (no wells, etc.)
                        pathList = new List<string> { pathList.Last() };
                    }

                    // For tools the path is cut to its last element, e.g. a path of three elements
                    // becomes a single-element path.
                    value = MachineObjectPath.FromPath(pathList);
                }
                catch (PalException ex)
                {
                    // Lookup failures become a scheduler exception naming the parameter and
                    // object, which the caller turns into a refusal.
                    throw new PalSchedulerException(string.Format(CultureInfo.InvariantCulture, "Invalid script parameter '{0}={1}': {2}", parameter.Name, mobRef.ObjectName, ex.Message));
                }
            }

            return value;
        }
    }
}
