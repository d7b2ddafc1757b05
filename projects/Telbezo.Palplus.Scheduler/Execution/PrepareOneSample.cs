/*
 * Pipeline stage that readies a sample for execution and turns its script source into the runnable
 * script stored in PlainTextScript. DoProcess first fills the sample context with the controller,
 * the machine layer access, an in-memory execution logger and a new visitor environment. It then
 * dispatches on the source type. An encrypted source is decrypted through the machine layer only
 * when it has no decrypted text yet, and the result is cached. Both source types end in the same
 * generator, which merges method and sample list parameters and converts their values. A
 * PalException during generation refuses the sample and returns false, stopping the pipeline.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Resources;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Telbezo.Palplus.Scheduler.Execution 
{
    internal class PrepareOneSample : SampleProcessor
    {
        private readonly string clientId;

        private readonly ISchedulerController schedulerController;
        private readonly IMachineLayerAccess machineLayerAccess;
        private readonly ISchedulerSettings schedulerSettings;
        private readonly SchedulerConfiguration schedulerConfiguration;
        private readonly ISignalEventPublisher signalEventPublisher;

        private readonly IEnumerable<IOverlappingResource> availableOverlappingResources;

        public PrepareOneSample(string clientId, ISchedulerController schedulerController, IMachineLayerAccess machineLayerAccess, SchedulerConfiguration schedulerConfiguration, ISchedulerSettings schedulerSettings, ISignalEventPublisher signalEventPublisher)
        {
            this.clientId = clientId;
            this.schedulerController = schedulerController;
            this.machineLayerAccess = machineLayerAccess;
            this.schedulerSettings = schedulerSettings;
            this.schedulerConfiguration = schedulerConfiguration;
            this.signalEventPublisher = signalEventPublisher;
            // Cast is deferred, so an element that is not an IOverlappingResource fails only when
            // the sequence is enumerated. The sequence is shared by the environments of all
            // samples this instance prepares.
            availableOverlappingResources = schedulerController.ResourceAccess.GetOverlappingTargets().Cast<IOverlappingResource>();
        }

        /// <summary>
        /// ProcessSample calls this only after CanProcess succeeds. The exceptions thrown here
        /// leave the pipeline instead of refusing the sample.
        /// </summary>
        protected override void CheckPreconditions(ISample sample)
        {
            if (sample.Script == null)
            {
                throw new InvalidOperationException("Sample.Script not set.");
            }
            // Check script properties
            if (string.IsNullOrEmpty(sample.Script.MethodName) || string.IsNullOrEmpty(sample.Script.MethodHash))
            {
                throw new PalSchedulerException("Sample.Script MethodName/MethodHash not set.");
            }
        }

        protected override bool DoProcess(ISample sample)
        {
            // Init context
            bool enableDebug = !(sample.Script.Source is EncryptedScriptSource) && schedulerSettings.EnableDebugInExecutionLog;
            // The context is filled before the environment is built, because the environment reads
            // the execution logger and the error reaction strategy from it. Debug entries stay out
            // of the execution log for encrypted scripts, whatever the setting.
            sample.Context.SchedulerController = schedulerController;
            sample.Context.MachineLayerAccess = machineLayerAccess;
            sample.Context.ExecutionLogger = new SampleExecutionMemoryLogger(500, clientId, sample.SampleId, sample.Script.MethodName, schedulerConfiguration.ExecutionLogStorageDirectory, schedulerConfiguration.ExecutionLogStoreCount, schedulerConfiguration.ExecutionLogExceptionDetails, enableDebug);
            sample.Context.Environment = new VisitorEnvironment(sample.Context.ErrorLogger)
            {
                SampleId = sample.SampleId, 
                ClientId = sample.Context.ClientId, 
                ScriptParameters = sample.Script.SampleListParameters,
                ExecutionLogger = sample.Context.ExecutionLogger, 
                ErrorReactionStrategy = sample.Context.GetErrorReactionStrategy(),
                AvailableOverlappingResources = availableOverlappingResources,
                ClientDataSystem = schedulerController.ResourceAccess.GetDataSystem(sample.Context.ClientId),
                MachineAccess = machineLayerAccess,
                ActivityScheduler = new ActivityScheduler(machineLayerAccess, signalEventPublisher)
            };

            // Retrieve sample script from source
            try
            {
                string generatedScript = string.Empty;
                // A null source throws PalInvalidOperationException, which the catch below handles
                // only if that type is a PalException.
                if (sample.Script.Source is PlainTextScriptSource)
                {
                    generatedScript = GenerateScript(sample.Script.Source as PlainTextScriptSource, sample);
                }
                else if (sample.Script.Source is EncryptedScriptSource)
                {
                    generatedScript = GenerateScript(sample.Script.Source as EncryptedScriptSource, sample);
                }
                else if (sample.Script.Source == null) { throw new PalInvalidOperationException("script source may not be null."); }
                ((SampleScript)sample.Script).PlainTextScript = generatedScript;
                return true;
            }

            catch (PalException ex)
            {
                // The failure is logged and added to the sample's error logger, and the sample is
                // refused. Returning false makes ProcessSample stop without calling later
                // processors.
                logger.ErrorException(string.Format("Could not generate script of Sample.{0}: {1}", sample.SampleId, ex.Message), ex);
                sample.Context.ErrorLogger.AddErrorFromException(ex, "resolving sample-script");
                sample.Refuse(string.Format("Could not generate script of Sample.{0}: {1}", sample.SampleId, ex.Message));
                return false;
            }
        }



        protected string GenerateScript(PlainTextScriptSource scriptSource, ISample sample)
        {
            return GenerateScript(scriptSource.Data, sample);
        }



        /// <summary>
        /// Decryption runs only while DecryptedData is empty, so a source that is prepared again
        /// reuses the earlier result.
        /// </summary>
        protected string GenerateScript(EncryptedScriptSource scriptSource, ISample sample)
        {
            try 
	        {	  
                // Decrypt script if required
                if (string.IsNullOrEmpty(scriptSource.DecryptedData))
                {
                    // Use machine layer to decrypt script
					byte[] scriptDataBytes = machineLayerAccess.DecryptData(scriptSource.Data);
					// The decrypted bytes are read as UTF-8 text.
					scriptSource.DecryptedData = UTF8Encoding.UTF8.GetString(scriptDataBytes, 0, scriptDataBytes.Length);
                    // Store decrypted script in cache
					sample.Context.ScriptCache.AddOrUpdate(sample.Script.MethodHash, scriptSource.DecryptedData);
                }
            }
            catch (Exception ex)
            {
                // Any failure while decrypting, decoding or caching becomes
                // PalOperationFailedException, with the cause kept as the inner exception.
                throw new PalOperationFailedException("Failed to decrypt script.", ex);
            }

            // From here, everything is the same for both encrypted and unencrypted script sources
            return GenerateScript(scriptSource.DecryptedData, sample);
        }



        private string GenerateScript(string sourceCode, ISample sample)
        {
            // A null or empty source, whether plain or decrypted, is rejected before any parameter
            // work.
            if (string.IsNullOrEmpty(sourceCode))
            {
                throw new PalSchedulerException(string.Format("Cannot process sample '{0}' with empty script.", sample.SampleId));
            }

            // Collect method and sample parameters
            // Conversion: MOR -> MachineObjectPath
            var parameterValuesMap = new Dictionary<string, object>();
            // Dictionary.Add throws ArgumentException if two method parameters share a name.
            foreach (var param in sample.Script.MethodParameters)
            {
                string name = param.Name;
                object value = GetParameterValue(param);
                parameterValuesMap.Add(name, value);
            }
            // Sample list parameters override method parameters of the same name. For example,
            // method Volume=5 and sample list Volume=10 yield Volume=10.
            foreach (var param in sample.Script.SampleListParameters)
            {
                string name = param.Name;
                object value = GetParameterValue(param);
                if (parameterValuesMap.ContainsKey(name))
                {
                    parameterValuesMap[name] = value;
                }
                else
                {
                    parameterValuesMap.Add(name, value);
                }
            }

            // Generate fully prepared sample script
            return ScriptFactory.GenerateRunnableScript(sample.SampleId, sourceCode,
                sample.Script.Source.EntryPoint, parameterValuesMap, sample.Script.ReturnValueType);
        }



        private object GetParameterValue(IScriptParameter parameter)
        {
            var value = parameter.Value;

            // A unit-bearing value is unboxed to double, so any other boxed type such as int
            // throws InvalidCastException.
            if (parameter.HasUnit)
            {
                value = new Quantity((double) parameter.Value, parameter.Unit);
            }
            else if (parameter.Value is MachineObjectReference)
            {
                var mor = value as MachineObjectReference;
                try
                {
                    IEnumerable<string> pathElements = machineLayerAccess.GetMachineObjectPath(mor);

                    // The description is looked up by the reference's DescriptionName, and only
                    // its ITool capability matters here.
                    var isTool = machineLayerAccess.GetMachineObjectDescription(mor.DescriptionName).HasCapability("ITool");
                    if (isTool)
                    {
                        // A tool is addressed by the last path element alone. For example, the
                        // path A, B, C becomes C.
                        pathElements = new List<string>() { pathElements.Last() };
                    }

                    value = MachineObjectPath.FromPath(pathElements);
                }
                catch (PalException ex)
                {
                    // A machine layer failure becomes a scheduler exception whose message names
                    // the parameter and the referenced object.
                    throw new PalSchedulerException(string.Format(CultureInfo.InvariantCulture, "Invalid script parameter '{0}={1}': {2}", parameter.Name, mor.ObjectName, ex.Message));
                }
            }
            return value;
        }


    }
}
