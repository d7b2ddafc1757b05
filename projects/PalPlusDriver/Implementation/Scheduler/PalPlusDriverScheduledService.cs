/*
 * Exposes the driver's scheduling operations. It keeps a store of named methods, each a cycle
 * script plus a parameter configuration, and queues samples built from those methods in a local
 * list. That list is turned into a job batch and handed to the job processor of the driver's
 * script API. Method XML or script text goes into the method store, then through parameter merging
 * and validation, then into sample objects made by the method's builder; they wait in the queue
 * until CreateBatch or StartCalculateSchedule takes them. The queue list is also the lock for
 * queue state, while a separate sync object serialises starting, aborting and stopping batches.
 * Most public calls map PalException, CommunicationException and TimeoutException to driver
 * errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler.Validation;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Scheduled;

using PalDataTypes = Telbezo.Palplus.Base;
using PalException = Telbezo.Palplus.Base.Exceptions.PalException;
using PalPersistance = Telbezo.Palplus.PalPlusApi.Serialization;
using PalPlusSchedulerObjects = Telbezo.Palplus.SampleLibrary;

using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler;

using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// Holds the local sample queue, this client's tracked lock type and a local copy of the
    /// scheduler configuration; methods and jobs themselves live in Driver.ScriptApi.
    /// </summary>
    internal class PalPlusDriverScheduledService
        : ServiceBase, IPalPlusSchedulerService
    {
        /// <summary>
        /// Each service argument not passed to the base constructor is rejected when null. The
        /// constructor then subscribes to the driver's connection and status events, so the
        /// batch-mode flag is reset on reconnect. Last, it registers the built-in scripts of every
        /// script extension; Dispose removes the subscriptions again.
        /// </summary>
        internal PalPlusDriverScheduledService(
              PalPlusDriver driver
            , IMachineRemoteService machineRemoteService
            , ISchedulerAdministrationService schedulerAdministrationService
            , ISampleCreationService sampleCreationService
            , ISampleExecutionService sampleExecutionService
            , ISchedulerTestingService schedulerTestingService
            , IMachineDataService machineDataService
            , IMachineControlService machineControlService
            , IMachineStatusService machineStatusService
            )
        : base(driver, machineRemoteService)
        {
            if (schedulerAdministrationService == null)
            {
                throw new ArgumentNullException("schedulerAdministrationService");
            }
            if (sampleCreationService == null)
            {
                throw new ArgumentNullException("sampleCreationService");
            }
            if (sampleExecutionService == null)
            {
                throw new ArgumentNullException("sampleExecutionService");
            }
            if (schedulerTestingService == null)
            {
                throw new ArgumentNullException("schedulerTestingService");
            }
            if (machineDataService == null)
            {
                throw new ArgumentNullException("machineDataService");
            }
            if (machineControlService == null)
            {
                throw new ArgumentNullException("machineControlService");
            }
            if (machineStatusService == null)
            {
                throw new ArgumentNullException("machineStatusService");
            }

            this.schedulerAdministrationService = schedulerAdministrationService;
            this.sampleExecutionService = sampleExecutionService;
            this.sampleCreationService = sampleCreationService;
            this.machineDataService = machineDataService;
            this.machineControlService = machineControlService;

            // The driver's event lists keep a reference to this service until Dispose unsubscribes
            // these handlers.
            driver.ConnectDriver += this.HandleConnectionChanged;
            driver.DisconnectDriver += HandleConnectionChanged;
            driver.DriverStatusChanged += Driver_DriverStatusChanged;

            // Scripts added here are flagged built-in, so later AddMethodScriptInternal calls
            // refuse to replace or shadow them.
            InitializeMethods();
        }

        /// <summary>
        /// Only the transition to Connected clears the flag; other status values leave it. After a
        /// new connection, a normal batch must therefore complete cleanly again before CreateBatch
        /// will request the optimized single-sample startup.
        /// </summary>
        private void Driver_DriverStatusChanged(object sender, DriverStatusEventArgs e)
        {
            if( e.Status == PalPlusDriverState.Connected )
            { 
                _hasNormalBatchModeBeenUsedOnced = false; 
            }
        }

        /// <summary>
        /// Any connect or disconnect clears the flag, for the same reason as the status handler.
        /// </summary>
        private void HandleConnectionChanged(object sender, DriverConnectionEventArgs e)
        {
            _hasNormalBatchModeBeenUsedOnced = false;
        }

        /// <summary>
        /// These events only forward: add and remove go straight to the JobProcessor that
        /// Driver.ScriptApi returns at that moment, so a handler can only be removed while that
        /// same processor is in place.
        /// </summary>
        public event EventHandler<JobEventArgs> JobUpdated
        {
            add { Driver.ScriptApi.JobProcessor.JobUpdated += value; }
            remove { Driver.ScriptApi.JobProcessor.JobUpdated -= value; }
        }

        public event EventHandler<JobBatchEventArgs> JobBatchStarted
        {
            add { Driver.ScriptApi.JobProcessor.JobBatchStarted += value; }
            remove { Driver.ScriptApi.JobProcessor.JobBatchStarted -= value; }
        }

        public event EventHandler<JobBatchEventArgs> JobBatchCompleted
        {
            add { Driver.ScriptApi.JobProcessor.JobBatchCompleted += value; }
            remove { Driver.ScriptApi.JobProcessor.JobBatchCompleted -= value; }
        }

        /// <summary>
        /// The public JobBatchTimingUpdated event maps onto the processor's JobBatchTimingUpdate
        /// event.
        /// </summary>
        public event EventHandler<JobBatchTimingUpdatedEventArgs> JobBatchTimingUpdated
        {
            add { Driver.ScriptApi.JobProcessor.JobBatchTimingUpdate += value; }
            remove { Driver.ScriptApi.JobProcessor.JobBatchTimingUpdate -= value; }
        }

        internal PalPlusDriver Driver
        {
            get
            {
                return base.Driver;
            }
        }
        
        /// <summary>
        /// Only the three driver event handlers are detached here; handlers that callers added
        /// through the job event forwarders stay on the job processor until the callers remove
        /// them.
        /// </summary>
        public void Dispose()
        {
            if (this.Driver != null)
            {
                this.Driver.ConnectDriver -= this.HandleConnectionChanged;
                this.Driver.DisconnectDriver -= this.HandleConnectionChanged;
                this.Driver.DriverStatusChanged -= this.Driver_DriverStatusChanged;
            }
        }

        /// <summary>
        /// For each script extension, its text resources are loaded first and then each script is
        /// added as a built-in method under the resource's name. A clash with an already built-in
        /// name makes AddMethodScriptInternal throw InvalidOperationException, which propagates out
        /// of the constructor.
        /// </summary>
        private void InitializeMethods()
        {
            foreach (IScriptExtensionProvider extension in Driver.ScriptApi.ScriptExtensions)
            {
                TextResources.Load(extension.GetResources());

                foreach (ScriptResource script in extension.GetScripts())
                {
                    AddMethodScriptInternal(script.Name, script.Script, true);
                }
            }
        }

        /// <summary>
        /// Only a collection that already has a gasChromatograph parameter is touched. That
        /// parameter gets the address of the machine object named after the current lock role name.
        /// If no such object exists it is set to null, which Level1ValidateDriverParameters then
        /// reports as an error.
        /// </summary>
        private void ApplyDriverParameters(ParameterCollection parameters)
        {
            if (parameters.HasParameter("gasChromatograph"))
            {
                IMachineObjectData machine = this.machineDataService.GetMachineObjectByName(Driver.ScriptApi.Locking.RoleName).FirstOrDefault();
                if (machine != null)
                {
                    parameters.SetValue("gasChromatograph", machine.GetReference().Address);
                }
                else
                {
                    // Casting null to Uri gives the argument a static type for SetValue.
                    parameters.SetValue("gasChromatograph", (Uri)null);
                }
            }
        }

        /// <summary>
        /// While connected, the settings are read live from the scheduler administration service;
        /// otherwise a configuration built from the local copy is returned, which holds the values
        /// last passed to SetConfiguration. PalException becomes an internal driver error;
        /// CommunicationException and TimeoutException become communication errors.
        /// </summary>
        public SchedulerConfiguration GetConfiguration()
        {
            try
            {
                // IsConnected also counts the Connecting state, so a remote read is attempted
                // during connection setup.
                if (this.IsConnected)
                {
                    return this.ReadConfiguration();
                }
                else
                {
                    return new SchedulerConfiguration(this.configuration);
                }
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Builds a new configuration from the remote settings: the four flags and BufferTime are
        /// copied as they are, and the error reaction value is cast between the two enum types.
        /// </summary>
        private SchedulerConfiguration ReadConfiguration()
        {
            ISchedulerSettings dataContractSettings = schedulerAdministrationService.ReadSchedulerSettings();

            SchedulerConfiguration configuration = new SchedulerConfiguration();
            configuration.AutomaticResetOnAbort = dataContractSettings.AutomaticResetOnAbort;
            configuration.AutomaticResetOnError = dataContractSettings.AutomaticResetOnError;
            configuration.ResetRobotWhenGoingIdle = dataContractSettings.ResetRobotWhenGoingIdle;
            configuration.DisableTerminalStopDuringRun = dataContractSettings.DisableTerminalStopDuringRun;

            configuration.BufferTime = dataContractSettings.BufferTime;
            // A failure in this conversion is only logged, so the returned configuration keeps
            // whatever ErrorReactionMode it started with rather than the read failing as a whole.
            try
            { 
                configuration.ErrorReactionMode = (ErrorReactionMode)dataContractSettings.ErrorReactionMode; 
            }
            catch(Exception ex)
            {
                logger.Error("ReadConfiguration Error:" + ex.Message);
            }
            return configuration;
        }

        /// <summary>
        /// Works as read-modify-write. The current remote settings are fetched first, so any flag
        /// left null in the given configuration keeps its remote value. BufferTime is overwritten
        /// unconditionally, and the merged settings are written under the given client id.
        /// </summary>
        private void WriteConfiguration(string cdsId, SchedulerConfiguration theConfiguration)
        {
            ISchedulerSettings dataContractSettings = schedulerAdministrationService.ReadSchedulerSettings();
            // A null read leaves nothing to merge into, so the write is refused with
            // PalOperationFailedException.
            if (dataContractSettings == null)
            {
                throw new PalOperationFailedException("Unable to read scheduler settings.");
            }
            if (theConfiguration.AutomaticResetOnAbort != null)
            {
                dataContractSettings.AutomaticResetOnAbort = theConfiguration.AutomaticResetOnAbort.Value;
            }
            if (theConfiguration.AutomaticResetOnError != null)
            {
                dataContractSettings.AutomaticResetOnError = theConfiguration.AutomaticResetOnError.Value;
            }
            if (theConfiguration.ResetRobotWhenGoingIdle != null)
            {
                dataContractSettings.ResetRobotWhenGoingIdle = theConfiguration.ResetRobotWhenGoingIdle.Value;
            }
            if (theConfiguration.DisableTerminalStopDuringRun != null)
            {
                dataContractSettings.DisableTerminalStopDuringRun = theConfiguration.DisableTerminalStopDuringRun.Value;
            }

            dataContractSettings.BufferTime = theConfiguration.BufferTime;
            try
            {
                dataContractSettings.ErrorReactionMode = (ErrorReaction)theConfiguration.ErrorReactionMode;
            }
            catch (Exception ex)
            {
                logger.Error("ReadConfiguration Error:" + ex.Message);
                RaiseInternalDriverError(ex);
            }

            // Two callers reach this: SetConfiguration, while an operation lock is held, and Lock,
            // right after an operation lock is acquired.
            schedulerAdministrationService.WriteSchedulerSettings(cdsId, dataContractSettings);
        }

        /// <summary>
        /// A null configuration is rejected. The remote write happens only when connected and the
        /// driver reports an operation lock; an access-denied reply there is logged as a lock
        /// timeout and swallowed. The local copy is updated whenever nothing above threw, so a
        /// later Operation lock pushes these values to the scheduler.
        /// </summary>
        public void SetConfiguration(SchedulerConfiguration schedulerConfiguration)
        {
            if (schedulerConfiguration == null)
            {
                throw new ArgumentNullException("schedulerConfiguration");
            }
            try
            {
                // we dont need to lock to save the config. 
                // However we test if we have an operation lock to truely protect the current configuration.

                if (this.IsConnected && this.Driver.ScriptApi.Locking.HasOperationLock)
                {
                    try
                    {
                        // The client id, as a string, is the cdsId under which the settings are
                        // written.
                        this.WriteConfiguration(this.Driver.ClientId.ToString(), schedulerConfiguration);
                    }
                    catch (PalAccessDeniedException)
                    {
                        logger.Warn("Lock seems to have timed out, unable to write settings.");
                    }
                }

                // we write also local the settings as we might fail on PalPlus pg_SchedulerSettings post 3.1+
                // this keeps all together.
                this.configuration.SetValues(schedulerConfiguration);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Merges the given values into the method's current parameters without resetting them to
        /// defaults first.
        /// </summary>
        public void SetMethodParameters(string methodName, ParameterCollection methodParameters)
        {
            SetMethodParameters(methodName, methodParameters, false);
        }

        /// <summary>
        /// Requires a connection and a method known to the method store. With
        /// resetAllParameterToItsDefaults true, the stored parameters are first replaced by the
        /// definition's default configuration before the given values are applied. With false, the
        /// given values are applied on top of the parameters already stored.
        /// </summary>
        public void SetMethodParameters(string methodName, ParameterCollection methodParameters, bool resetAllParameterToItsDefaults)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }
            if (methodParameters == null)
            {
                throw new ArgumentNullException("methodParameters");
            }

            CheckConnected();

            try
            {
                MethodStore methodStore = Driver.ScriptApi.MethodStore;
                if (!methodStore.HasCycle(methodName))
                {
                    throw new DriverException("The specified method [" + methodName + "] is not known!");
                }

                MethodConfiguration methodConfiguration = methodStore.GetMethodConfiguration(methodName);
                if (resetAllParameterToItsDefaults)
                {
                    methodConfiguration.Parameters = methodConfiguration.Definition.GetDefaultConfiguration();
                }

                methodConfiguration.UpdateParameters(methodParameters);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        

        /// <summary>
        /// Validates the stored parameters as they are by passing an empty override collection; the
        /// driver-derived gasChromatograph value is still applied before checking.
        /// </summary>
        public IEnumerable<IValidationMessage> ValidateMethod(string methodName)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }
            
            CheckConnected();

            try
            {
                return ValidateMethodInternal(methodName, new ParameterCollection());
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

		/// <summary>
		/// Like ValidateMethod, but the given values are applied over the stored parameters for
		/// this check only. The check runs on a new MethodConfiguration that carries a new
		/// parameter collection.
		/// </summary>
		public IEnumerable<IValidationMessage> ValidateMethodParameters(string methodName, ParameterCollection validationParameters)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }
            if (validationParameters == null)
            {
                throw new ArgumentNullException("validationParameters");
            }

            CheckConnected();

            if (!Driver.ScriptApi.MethodStore.HasCycle(methodName))
            {
                throw new DriverException("The specified method name is not known.");
            }

            try
            {
                return ValidateMethodInternal(methodName, validationParameters);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        private IEnumerable<IValidationMessage> ValidateMethodInternal(string methodName, ParameterCollection validationParameters)
        {
            MethodConfiguration methodConfiguration = Driver.ScriptApi.MethodStore.GetMethodConfiguration(methodName);
            return this.ValidateMethodInternal(methodConfiguration, validationParameters);
        }

        /// <summary>
        /// Order matters here. The stored parameters are copied into a new collection, the driver's
        /// gasChromatograph value is applied, and the caller's values come last, so a
        /// caller-supplied gasChromatograph wins. Level 1 checks driver resources and level 2
        /// checks parameter values; both append to one list, which comes back empty when neither
        /// finds a problem.
        /// </summary>
        private IEnumerable<IValidationMessage> ValidateMethodInternal(MethodConfiguration methodConfiguration, ParameterCollection validationParameters)
        {
            ParameterCollection parameters = new ParameterCollection(methodConfiguration.Parameters);
            this.ApplyDriverParameters(parameters);
            parameters.SetValues(validationParameters);
            MethodConfiguration testConfiguration = new MethodConfiguration(methodConfiguration);
            testConfiguration.Parameters = parameters;

            List<IValidationMessage> validationResult = new List<IValidationMessage>();

            Level1ValidateDriverParameters(validationResult, testConfiguration);
            Level2ValidateMethodParameters(validationResult, testConfiguration);

            return validationResult;
        }

        /// <summary>
        /// Applies only to methods whose definition declares a gasChromatograph parameter. One
        /// error is added when the value is missing or null, which is what ApplyDriverParameters
        /// leaves behind when no machine object matches the role name. The message carries no topic
        /// or display name.
        /// </summary>
        private void Level1ValidateDriverParameters(ICollection<IValidationMessage> validationResult, MethodConfiguration configuration)
        {
            // Validating If Depending on Role name (e.g. an V2 or a GL GC) can e.g. connect with specifig rescources
            if (configuration.Definition.GetMethodParameter("gasChromatograph") != null)
            {
                if (!configuration.Parameters.HasParameter("gasChromatograph") || (configuration.Parameters.GetValue("gasChromatograph") == null))
                {
                    validationResult.Add(new ValidationMessage(null, null,
                        string.Format("The configuration does not contain a GC object with the name '{0}'.", Driver.ScriptApi.Locking.RoleName),
                        MessageSeverity.Error));
                }
            }
        }

        /// <summary>
        /// Runs the script parameter validator at full depth over the method parameter definitions,
        /// using the machine data service, and turns each error finding into an error-severity
        /// message.
        /// </summary>
        private void Level2ValidateMethodParameters(ICollection<IValidationMessage> validationResult, MethodConfiguration configuration)
        {
            // Validating Only Parameter Values
            ScriptParameterValidator validator = new ScriptParameterValidator(configuration.Definition.MethodParameters,
                    configuration.Parameters,
                    this.machineDataService,
                    MethodValidationDepth.Full);
            // A null result, or one without errors, adds nothing.
            ValidationResult result = validator.Validate();
            if ((result != null) && (result.HasErrors))
            {
                foreach (ValidationFinding finding in result.Errors)
                {
                    MethodDefinition definition = configuration.Definition;

                    // The finding's topic is looked up first among method parameters, then among
                    // sample parameters, to get a display name; if neither defines it, the raw
                    // topic is shown instead.
                    IParameterDefinition xxx = definition.GetMethodParameter(finding.Topic);
                    xxx = (xxx == null) ? definition.GetSampleParameter(finding.Topic) : xxx;

                    validationResult.Add(new ValidationMessage(finding.Topic,
                        (xxx != null) ? xxx.DisplayName : finding.Topic,
                        finding.UnformattedMessage,
                        MessageSeverity.Error));
                }
            }
        }

        /// <summary>
        /// Asks the sample creation service to validate a built method for this client, and returns
        /// the logger's last error reason when it recorded any errors, otherwise null.
        /// </summary>
        private string Level3ParseAndValidateMethod(ICollection<IValidationMessage> validationResult, PalPlusSchedulerObjects.IMethod method)
        {
            PalPlusSchedulerObjects.ErrorLogger errorLogger;
            this.sampleCreationService.ValidateMethod(this.Driver.ClientId.ToString(), method, out errorLogger);
            return errorLogger.ErrorCount > 0 ? errorLogger.LastErrorReason : null;
        }

        /// <summary>
        /// Returns a new ParameterCollection built from the stored parameters. A null configuration
        /// from the store raises DriverException.
        /// </summary>
        public ParameterCollection GetMethodParameters(string methodName)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }
            CheckConnected();

            try
            {
                MethodConfiguration configuration = Driver.ScriptApi.MethodStore.GetMethodConfiguration(methodName);
                if (configuration == null)
                {
                    throw new DriverException("The specified method does not exist.");
                }
                return new ParameterCollection(configuration.Parameters);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Loads into the driver's current configuration service and keeps the method name found in
        /// the XML.
        /// </summary>
        public string LoadMethodOrScript(Stream xmlMethodStream)
        {
            if (xmlMethodStream == null)
            {
                throw new ArgumentNullException("xmlMethodStream");
            }

            try
            {
                IPalPlusConfigurationService targetConfiguration = this.Driver.Services.GetConfigurationService();
                return this.LoadMethodOrScriptInternal(xmlMethodStream, null, targetConfiguration);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
        }

        /// <summary>
        /// Unlike the three-argument overload, an empty name is also rejected here, with
        /// ArgumentNullException. The other overload lets null through to mean the name comes from
        /// the XML.
        /// </summary>
        public string LoadMethodOrScript(Stream xmlMethodStream, string newMethodName)
        {
            if (xmlMethodStream == null)
            {
                throw new ArgumentNullException("xmlMethodStream");
            }
            if (string.IsNullOrEmpty(newMethodName))
            {
                throw new ArgumentNullException("newMethodName");
            }

            try
            {
                IPalPlusConfigurationService targetConfiguration = this.Driver.Services.GetConfigurationService();
                return this.LoadMethodOrScriptInternal(xmlMethodStream, newMethodName, targetConfiguration);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
        }

        /// <summary>
        /// targetConfiguration may be null, in which case object references in the loaded
        /// parameters are not remapped.
        /// </summary>
        public string LoadMethodOrScript(Stream xmlMethodStream, string newMethodName, IPalPlusConfigurationService targetConfiguration)
        {
            if (xmlMethodStream == null)
            {
                throw new ArgumentNullException("xmlMethodStream");
            }

            try
            {
                return this.LoadMethodOrScriptInternal(xmlMethodStream, newMethodName, targetConfiguration);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
        }

        /// <summary>
        /// Buffers the whole input in memory, so the stream need not be seekable and can be
        /// inspected for its root element and then re-read by the chosen loader. Root PAL3Method
        /// means a saved method with script and parameter values; root Cycle means a bare script,
        /// added as a non-built-in method. Returns the method name that ends up in the store.
        /// </summary>
        internal string LoadMethodOrScriptInternal(Stream xmlStream, string newMethodName, IPalPlusConfigurationService targetConfiguration)
        {
            if (xmlStream == null)
            {
                throw new ArgumentNullException("xmlStream");
            }

            // Copies the input in 4096-byte chunks until Read returns 0.
            MemoryStream memoryStreamBuffer = new MemoryStream();
            byte[] buffer = new byte[4096];
            int read = 0;
            while ((read = xmlStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                memoryStreamBuffer.Write(buffer, 0, read);
            }
            memoryStreamBuffer.Seek(0, SeekOrigin.Begin);
            string name = null;

            // Read the root where the PAL3Method and Script serializer differ in the root element name).
            // So we read some element and check the names until we find PAL or Cycle in it.
            XmlReader xmlReader = null;
            try
            {
                xmlReader = XmlReader.Create(memoryStreamBuffer);
                // Tries at most five read positions for a start element; IsStartElement itself
                // moves past non-content nodes. If none is found, Name holds whatever node the
                // reader stopped on, which then usually matches neither case below.
                for (int index = 0; xmlReader.Read() != false && index < 5; index++)
                {
                    if (xmlReader.IsStartElement() != false) { break; }
                }
                name = xmlReader.Name;
            }
            catch (XmlException)
            {
                // we throw our standerad Exception if the XML Root Element Could not be read.
                throw new DriverException("Invalid Method or Script Xml!");
            }
            finally
            {
                // XmlReader.Create without settings leaves CloseInput false, so closing the reader
                // keeps the memory buffer open for the re-read below.
                if (xmlReader != null) 
                { 
                    xmlReader.Close(); 
                }
            }

            switch (name)
            {
                case "PAL3Method":
                    // Rewinding is needed because the root scan advanced the buffer.
                    memoryStreamBuffer.Seek(0, SeekOrigin.Begin);
                    return this.LoadMethodInternal(memoryStreamBuffer, newMethodName, targetConfiguration);
                case "Cycle":
                    memoryStreamBuffer.Seek(0, SeekOrigin.Begin);
                    // Disposing the StreamReader also disposes the memory buffer; nothing reads
                    // the buffer after this point.
                    using (StreamReader reader = new StreamReader(memoryStreamBuffer))
                    {
                        string script = reader.ReadToEnd();
                        // A null newMethodName makes AddMethodScriptInternal take the name from
                        // the script's CycleName.
                        return this.AddMethodScriptInternal(newMethodName, script, false);
                    }
                default:
                    throw new DriverException("Invalid Method or Script Xml!");
            }
        }

        /// <summary>
        /// Deserialises a MethodPersistance under the PAL3Method root and uses the given name, or
        /// else the persisted MethodName. If the script document has a Cycle element, the first one
        /// is added or replaces the stored script, unless the name belongs to a built-in method. A
        /// built-in script is kept, and only its parameters get updated. The persisted values are
        /// then converted, remapped onto the target configuration if one is given, and merged into
        /// the stored configuration.
        /// </summary>
        internal string LoadMethodInternal(Stream xmlStream, string methodName, IPalPlusConfigurationService targetConfiguration)
        {
            if (xmlStream == null)
            {
                throw new ArgumentNullException("xmlStream");
            }

            PalPlusDataContractSerializer methodSerializer = new PalPlusDataContractSerializer("PAL3Method");
            MethodPersistance methodPersistance = methodSerializer.ReadObject<MethodPersistance>(xmlStream);
            methodName = string.IsNullOrEmpty(methodName) ? methodPersistance.MethodName : methodName;

            // Get the Script Document (Cycle Element)
            string scriptXml = string.Empty;
            if (methodPersistance.ScriptDocument.Root != null)
            {
                // Matches on LocalName, so a namespace on the Cycle element does not matter.
                scriptXml = methodPersistance.ScriptDocument.Root.Descendants().Where(p => p.Name.LocalName == "Cycle").ElementAt(0).ToString();
            }

            if (!string.IsNullOrEmpty(scriptXml))
            {
                // Built-in names are skipped here on purpose, because AddMethodScriptInternal
                // throws InvalidOperationException for them.
                if (!Driver.ScriptApi.MethodStore.HasCycle(methodName))
                {
                    // does not exist So Addit
                    this.AddMethodScriptInternal(methodName, scriptXml, false);
                }
                else if (!Driver.ScriptApi.MethodStore.HasBuiltInCycle(methodName))
                {
                    // Not builtin So change it.
                    this.AddMethodScriptInternal(methodName, scriptXml, false);
                }
            }
            
            // The configuration is fetched after any script update, so the loaded values land on
            // the configuration of the current definition.
            MethodConfiguration methodConfiguration = Driver.ScriptApi.MethodStore.GetMethodConfiguration(methodName);
            ParameterCollection methodParameterCollection = ParameterCollection.FromPalPlusDictionaryValues(methodPersistance.MethodValues, false);
            
            // object were addressed which do not equal to the current active configuration, which then need to be adjusted.
            if (targetConfiguration != null)
            {
                AdjustMethodParameters(methodParameterCollection, targetConfiguration);
            }

            methodConfiguration.UpdateParameters(methodParameterCollection);
            return methodName;
        }

        /// <summary>
        /// Each parameter whose value is a Uri is first looked up by address in the target
        /// configuration. If that fails, a module of the same type with a case-insensitively equal
        /// name is used, and the parameter is rewritten to its address, or to null when none
        /// exists. Resolving Uris and non-Uri values are left alone. For example, a reference to a
        /// module 'Tray1' saved on another system is pointed at this configuration's same-typed
        /// module 'tray1'.
        /// </summary>
        private static void AdjustMethodParameters(ParameterCollection methodParameterCollection, IPalPlusConfigurationService configurationService)
        {
            // ToArray takes a snapshot of the names, so the loop does not enumerate the collection
            // while SetValue modifies it.
            foreach (string parameterName in methodParameterCollection.ParameterNames.ToArray())
            {
                Uri objectUri = methodParameterCollection.GetValue(parameterName) as Uri;
                if (objectUri != null)
                {

                    IModule module = configurationService.GetModule(objectUri);
                    if (module == null)
                    {
                        ModuleReference moduleReference = ModuleReference.FromAddress(objectUri);
                        module = configurationService.QueryModules(moduleReference.ModuleTypeName).FirstOrDefault(p => p.Name.Equals(moduleReference.Name, StringComparison.OrdinalIgnoreCase));
                        objectUri = null;
                        if (module != null)
                        {
                            objectUri = module.Address;
                        }
                        methodParameterCollection.SetValue(parameterName, objectUri);
                    }
                }
            }
        }

        /// <summary>
        /// The built-in check runs twice: once on the requested name before parsing, and again
        /// after the name may have come from the script's CycleName, so neither an explicit nor a
        /// derived name can replace a built-in method. Any parse failure is wrapped in
        /// DriverException with the original as inner exception. AddCycle is also what changes an
        /// existing non-built-in method when LoadMethodInternal reloads it.
        /// </summary>
        private string AddMethodScriptInternal(string methodName, string cycleDefinitionSource, bool builtIn)
        {
            MethodStore methodStore = Driver.ScriptApi.MethodStore;
            if (methodName != null && methodStore.HasBuiltInCycle(methodName))
            {
                throw new InvalidOperationException("Build-in methods scripts may not be modified.");
            }

            MethodDefinition methodDefinition;
            try
            {
                methodDefinition = CreateCycle(cycleDefinitionSource, builtIn);
            }
            catch (Exception ex)
            {
                throw new DriverException("Error while reading the MethodDefinition.", ex);
            }

            if (string.IsNullOrEmpty(methodName))
            {
                methodName = methodDefinition.CycleName;
            }
            if (methodStore.HasBuiltInCycle(methodName))
            {
                throw new InvalidOperationException("Build-in methods scripts may not be modified.");
            }

            methodStore.AddCycle(methodName, methodDefinition);
            return methodName;
        }

        /// <summary>
        /// Writes the method's current parameter values as PAL3Method XML, the same format
        /// LoadMethodOrScript reads back. The script document is included only when the definition
        /// has one with a root element.
        /// </summary>
        public void SaveMethod(string methodName, Stream xmlStream)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }
            if (xmlStream == null)
            {
                throw new ArgumentNullException("xmlStream");
            }

            MethodStore methodStore = Driver.ScriptApi.MethodStore;

            try
            {
                MethodConfiguration methodConfiguration = methodStore.GetMethodConfiguration(methodName);
                MethodPersistance methodPersistance = new MethodPersistance(methodName);
                methodPersistance.MethodValues = methodConfiguration.Parameters.ToPalPlusDictionaryValues();
                if (methodConfiguration.Definition.Document != null && methodConfiguration.Definition.Document.Root != null)
                {
                    methodPersistance.ScriptDocument = methodConfiguration.Definition.Document;
                }
                PalPlusDataContractSerializer methodSerializer = new PalPlusDataContractSerializer("PAL3Method");
                methodSerializer.WriteObject(xmlStream, methodPersistance);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Parses the script text into a MethodDefinition carrying the given built-in flag; both
        /// method loading and GetMethodDefinition go through here.
        /// </summary>
        private static MethodDefinition CreateCycle(string cycleDefinitionSource, bool builtIn)
        {
            return MethodDefinition.From(cycleDefinitionSource, builtIn);
        }

        /// <summary>
        /// Passes straight to the method store with no built-in check and no exception mapping, so
        /// what happens to built-in or unknown names is left to RemoveCycle.
        /// </summary>
        public void RemoveMethod(string methodName)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }

            Driver.ScriptApi.MethodStore.RemoveCycle(methodName);
        }

        public bool IsBuiltInMethod(string methodName)
        {
            return Driver.ScriptApi.MethodStore.HasBuiltInCycle(methodName);
        }

        public bool HasMethod(string methodName)
        {
            return Driver.ScriptApi.MethodStore.HasCycle(methodName);
        }

        public IEnumerable<string> GetMethodNames()
        {
            return Driver.ScriptApi.MethodStore.MethodNames;
        }

        /// <summary>
        /// An unknown name raises DriverException; a known one returns the definition held by the
        /// stored configuration.
        /// </summary>
        public Scheduled.IMethodDefinition GetMethodDefinition(string methodName)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }

            try
            {
                if (!Driver.ScriptApi.MethodStore.HasCycle(methodName))
                {
                    throw new DriverException("The specified method name is not known.");
                }
                return Driver.ScriptApi.MethodStore.GetMethodConfiguration(methodName).Definition;
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Parses the given script without storing it; methodName is only null-checked and does not
        /// affect the result. XML errors become DriverException.
        /// </summary>
        public Scheduled.IMethodDefinition GetMethodDefinition(string methodName, string script)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }
            if (script == null)
            {
                throw new ArgumentNullException("script");
            }

            try
            {
                return CreateCycle(script, false);
            }
            catch (XmlException ex)
            {
                throw new DriverException("Error while reading the CycleDefinition.", ex);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Uses the resolved sample location string as the display name, or an empty string when no
        /// location can be resolved; GetLocation may also cache the position on the collection.
        /// </summary>
        public string QueueForRun(string methodName, ParameterCollection sampleParameters)
        {
            string sampleLocation = string.Empty;
            ISamplePosition samplePositionObject = GetLocation(sampleParameters);
            if( samplePositionObject != null )
            {
                sampleLocation = samplePositionObject.Location;
            }

            return this.QueueForRun( methodName, sampleLocation, sampleParameters);
        }

        /// <summary>
        /// Reaches the tray system through the concrete configuration service type; the cast throws
        /// InvalidCastException if the driver returns another IPalPlusConfigurationService
        /// implementation.
        /// </summary>
        internal TraySystemConfiguration TrayConfiguration {
        
            get
            {
                IPalPlusConfigurationService configurationService = this.Driver.Services.GetConfigurationService();
                TraySystemConfiguration configuration = ((PalPlusConfigurationBaseService)configurationService).TrayConfiguration;
                return configuration;
            }
        }

        /// <summary>
        /// An explicit SampleLocation is preferred. Otherwise sampleRack plus sampleIndex are
        /// resolved through the tray system, and the result is stored on the collection so later
        /// calls return it directly. With neither present the result is null; for example, rack R
        /// with index 3 yields the vial position the tray system reports for R and 3.
        /// </summary>
        internal ISamplePosition GetLocation(ParameterCollection sampleParameters)
        {
            if (sampleParameters.SampleLocation != null) 
            {
                return sampleParameters.SampleLocation; 
            }

            Uri sampleRackUri = sampleParameters.GetValue<Uri>("sampleRack");
            if (sampleRackUri != null)
            {
                int sampleIndex = sampleParameters.GetValue<int>("sampleIndex");
                ISamplePosition v = TrayConfiguration.TraySystem.GetVialLocation(sampleRackUri, sampleIndex);
                sampleParameters.SampleLocation = v;
                return v;
            }
            return null;
        }

        /// <summary>
        /// Checks that the method exists and, when sampleRack is given, that rack and index resolve
        /// in the current configuration. If they do not, DriverResourceNotAvaiableException is
        /// raised. sampleParameters must not be null.
        /// </summary>
        public string QueueForRun(string methodName, string displayName, ParameterCollection sampleParameters)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentNullException("methodName");
            }

            if (!Driver.ScriptApi.MethodStore.HasCycle(methodName))
            {
                throw new DriverException("The specified method is not known.");
            }

            IPalPlusConfigurationService configService = this.Driver.Services.GetConfigurationService();
            if (sampleParameters.HasParameter("sampleRack"))
            {
                // check if sample source modules are pointing to a existing object
                // e.g. a bar code reader might have been renamed or moved.
                if (sampleParameters.GetLocation(configService) == null)
                {
                    throw new DriverResourceNotAvaiableException("The given sampleRack and Index are not kown!");
                }
            }
            
            // validate the sample parameters
            MethodConfiguration methodConfiguration = Driver.ScriptApi.MethodStore.GetMethodConfiguration(methodName);

            return this.QueueForRunInternal(methodConfiguration, displayName, sampleParameters);
        }

        /// <summary>
        /// The location is resolved first, then a new ParameterCollection is built from the job
        /// parameters. A dirty method configuration gets its parameters pushed into the builder's
        /// method definition before the sample is built. Under the queue lock, the sample is
        /// created and appended with its location, and its generated id is returned.
        /// </summary>
        private string QueueForRunInternal(MethodConfiguration methodConfiguration, string displayName, ParameterCollection jobParameters)
        {
            try
            {
                ISamplePosition location = GetLocation(jobParameters);

                MethodDefinition definition = methodConfiguration.Definition;
                ParameterCollection sampleParameters = new ParameterCollection(jobParameters);
                
                if (methodConfiguration.IsDirty)
                {
                    this.CreateMethodInternal(methodConfiguration);
                }

                lock (queuedSamples)
                {
                    // The flag sticks: one overlappable sample marks the whole queue until
                    // CreateBatchInternal, ClearQueue, StopRun or a clearing
                    // StartCalculateSchedule resets it.
                    if (definition.Metadata.GetValue<bool>("Overlappable"))
                    {
                        _queueNeedsOverlapping = true;
                    }

                    ISample sample = this.CreateSampleInternal(methodConfiguration, displayName, sampleParameters);
                    queuedSamples.Add( new SampleEntry(sample , location));
                    return sample.SampleId;
                }
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// With the optimized option, the queue must hold exactly one sample. The optimization is
        /// only requested once a normal batch has completed cleanly since the last connection;
        /// before that, a normal batch is created instead. In every case, the queue is emptied into
        /// the new batch.
        /// </summary>
        public IJobInfoBatch CreateBatch(bool useOptimizedStartupForSingleSampleBatch = false)
        {
            // ReSharper disable once RedundantAssignment
            JobBatch batch = null;
            if (useOptimizedStartupForSingleSampleBatch)
            {
                lock (queuedSamples)
                {
                    if (queuedSamples.Count != 1)
                    {
                        throw new DriverOperationFailedException("The Queue must contain exactly one Job/Sample!");
                    }
                }

                batch = CreateBatchInternal(_hasNormalBatchModeBeenUsedOnced);
            }
            else
            {
                batch = CreateBatchInternal(false);
            }
            return batch;
        }

        public string StartBatch(IJobInfoBatch batch)
        {
            if (batch == null)
            {
                throw new ArgumentNullException("batch");
            }

            // Only JobBatch instances, as created by this driver, are accepted; any other
            // IJobInfoBatch is rejected as invalid.
            JobBatch theBatch = batch as JobBatch;
            if(theBatch == null)
            {
                throw new ArgumentException("Invalid Batch");
            }

            StartBatchInternal(theBatch);

            return theBatch.BatchId;
        }

        /// <summary>
        /// Starts the run as a single or multiple job/sample run depending to the queued samples.
        /// </summary>
        /// <param name="useOptimizedStartupForSingleSampleBatch">if set to <c>true</c> a single locally queued sample will be optimizied in order the last or first steps will directly get executed.</param>
        /// <param name="calledBeforeStartedInitializeBatchEventHandlers"></param>
        /// <returns></returns>
        public IJobInfoBatch StartRun(bool useOptimizedStartupForSingleSampleBatch = false, Action<IJobInfoBatch> calledBeforeStartedInitializeBatchEventHandlers = null)
        {
            IJobInfoBatch batch = this.CreateBatch(useOptimizedStartupForSingleSampleBatch);

            // The callback runs between creating and starting the batch, so handlers can be
            // attached before the batch starts.
            if (calledBeforeStartedInitializeBatchEventHandlers != null)
            {
                calledBeforeStartedInitializeBatchEventHandlers(batch);
            }

            this.StartBatch(batch);
            return batch;
        }

        [Obsolete("Use StartRun instead.")]
        public IJobInfoBatch StartRunAsBatch(bool useOptimizedStartupForSingleSampleBatch = false)
        {
            return this.StartRun(useOptimizedStartupForSingleSampleBatch);
        }

        /// <summary>
        /// Needs a connection and an operation lock that the driver confirms is still held. Under
        /// the batch sync lock, no batch may start while the job processor has samples running, and
        /// a batch whose SequenceId is above zero is refused as already started. Until the flag is
        /// set, each started batch gets a completion handler that sets it once the batch completes
        /// unaborted, with no skipped sample and every job Done.
        /// </summary>
        private void StartBatchInternal(JobBatch batch)
        {
            this.CheckConnected();
            this.CheckOperationAccess(true);

            try
            {
                try
                {
                    lock (_batchProcessingSync)
                    {
                        // We only allow one batch (scheduler supports multiple) to be started at a time
                        // until this is changed we have to add properly set the created batches on first use
                        JobProcessor jobProcessor = Driver.ScriptApi.JobProcessor;
                        if (jobProcessor.HasSamplesRunning)
                        {
                            // this implementation suppors just one job at a time.
                            throw new DriverOperationFailedException("There is already a Batch started! Wait, Abort or Stop the Job before starting a new single Run.");
                        }

                        if (batch.SequenceId > 0)
                        {
                            throw new DriverOperationFailedException("The batch [" + batch.BatchId + "] has already been started!");
                        }

                        jobProcessor.RunBatch(batch);
                        if (!_hasNormalBatchModeBeenUsedOnced)
                        {
                            batch.BatchCompleted += delegate(object sender, JobBatchEventArgs args)
                            {
                                if (args.Batch.HasCompleted 
                                    && (args.Batch.IsAborted == false) 
                                    && (args.Batch.HasSkippedSample == false)
                                    )
                                {
                                    // big check that really all jobs in the batch are done
                                    if ( args.Batch.Jobs.All(j => j.JobState == PalPlusSampleState.Done) )
                                    {
                                        logger.Info("Normal Batch Mode has been succesfully used once. Optimized Single Execute is now possible.");
                                        _hasNormalBatchModeBeenUsedOnced = true;
                                    }
                                }

                            };
                        }
                    }
                }
                catch (PalAccessDeniedException)
                {
                    throw new DriverException("The OperationLock is no longer valid.");
                }
            }
            catch (PalException ex)
            {
                throw new DriverException("Error while running sample(s).", ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Serialises batch start, abort and stop so only one of them works on the job processor at
        /// a time.
        /// </summary>
        private readonly object _batchProcessingSync = new object();
        /// <summary>
        /// Set by the completion handler in StartBatchInternal and cleared on connection changes;
        /// CreateBatch requests the optimized single-sample batch only when it is true.
        /// </summary>
        private bool _hasNormalBatchModeBeenUsedOnced = false;
        /// <summary>
        /// Set when a queued sample's method is Overlappable; copied into the next batch and reset
        /// whenever the queue is cleared.
        /// </summary>
        private bool _queueNeedsOverlapping = false;

        /// <summary>
        /// Under the queue lock, a batch is created from the job processor, gets the overlap flag
        /// and receives every queued sample with its id and location, in queue order. The finally
        /// block clears the queue and the flag even if creating or filling the batch throws, so
        /// those samples leave the queue either way.
        /// </summary>
        private JobBatch CreateBatchInternal(bool singleSample)
        {
            lock (queuedSamples)
            {
                try
                {
                    JobBatch batch = Driver.ScriptApi.JobProcessor.CreateBatch(singleSample);
                    batch.QueueNeedsOverlapping = _queueNeedsOverlapping;
                    foreach (SampleEntry aEntry in queuedSamples)
                    {
                        ISample sample = aEntry.Sample;
                        string sampleId = sample.SampleId;
                        batch.AddSample(sampleId, sample, aEntry.Location);
                    }

                    return batch;
                }
                finally
                {
                    this.queuedSamples.Clear();
                    _queueNeedsOverlapping = false;
                }
            }
        }

        /// <summary>
        /// Asks the job processor to calculate a schedule for the queued samples without creating a
        /// batch. With clearLocallyQueuedSamples true, the queue and overlap flag are reset
        /// afterwards; otherwise the samples stay queued for a later batch.
        /// </summary>
        public void StartCalculateSchedule(bool clearLocallyQueuedSamples)
        {
            this.CheckConnected();

            try
            {
                lock(queuedSamples)
                {
                    Driver.ScriptApi.JobProcessor.StartCalculateSchedule(queuedSamples.Select(s=>s.Sample));
                    if(clearLocallyQueuedSamples)
                    {
                        this.queuedSamples.Clear();
                        _queueNeedsOverlapping = false;
                    }
                }
            }
            catch (PalAccessDeniedException)
            {
                throw new DriverException("The OperationLock is no longer valid.");
            }
            catch (PalException ex)
            {
                throw new DriverException("Error while running sample(s).", ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Calculates the schedule for the jobs of an existing JobBatch. Each job is cast to
        /// JobInfo to reach its underlying job object, so every job in the batch must be a JobInfo.
        /// </summary>
        public void StartCalculateSchedule(IJobInfoBatch batch)
        {
            this.CheckConnected();

            if (batch == null)
            {
                throw new ArgumentNullException("batch");
            }

            if(!(batch is JobBatch))
            {
                throw new ArgumentException("Invalid Batch");
            }

            try
            {
                lock (queuedSamples)
                { 
                    Driver.ScriptApi.JobProcessor.StartCalculateSchedule(batch.Jobs.Select(j=>((JobInfo)j).JobObject));
                }
            }
            catch (PalAccessDeniedException)
            {
                throw new DriverException("The OperationLock is no longer valid.");
            }
            catch (PalException ex)
            {
                throw new DriverException("Error while running sample(s).", ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Pairs a built sample with the position resolved when it was queued, so the batch later
        /// receives that same location.
        /// </summary>
        internal struct SampleEntry
        {
            internal ISample Sample;
            internal ISamplePosition Location;
            internal SampleEntry(ISample sample, ISamplePosition location)
            {
                this.Sample = sample;
                this.Location = location;
            }
        }

        /// <summary>
        /// Read under the queue lock, so the count matches the queue between concurrent enqueues
        /// and batch creation.
        /// </summary>
        public int CountQueue
        {
            get
            {
                lock (queuedSamples)
                {
                    return queuedSamples.Count;
                }
            }
        }

        public void ClearQueue()
        {
            lock (queuedSamples)
            {
                this.queuedSamples.Clear();
                _queueNeedsOverlapping = false;
            }
        }
        
        public void AbortRun()
        {
            AbortRun(false);
        }

        /// <summary>
        /// Aborts all jobs under the batch sync lock; when asked, it then empties the local queue
        /// through ClearQueue, which takes the queue lock while the sync lock is held. StopRun
        /// takes the two locks in the same order.
        /// </summary>
        public void AbortRun(bool clearLocallyQueuedForRunSamples)
        {
            this.CheckConnected();

            // as we only support on single Job/Batch at once > lock all statements.
            try
            {
                lock (_batchProcessingSync)
                { 
                    // Search for the Job and bring it into Abort State
                    Driver.ScriptApi.JobProcessor.AbortAll();
                    if (clearLocallyQueuedForRunSamples)
                    {
                        this.ClearQueue();
                    }
                }
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
        }

        public void StopRun()
        {
            StopRun(false);
        }

        /// <summary>
        /// Stops all jobs under the batch sync lock and, when asked, clears the queue and overlap
        /// flag under the queue lock, in the same lock order as AbortRun.
        /// </summary>
        public void StopRun(bool clearLocallyQueuedForRunSamples)
        {
            this.CheckConnected();

            // as we only support on single Job/Batch at once > lock all statements.
            try
            {
                lock (_batchProcessingSync)
                {
                    Driver.ScriptApi.JobProcessor.StopAll();
                    if (clearLocallyQueuedForRunSamples)
                    {
                        lock (queuedSamples)
                        {
                            this.queuedSamples.Clear();
                            _queueNeedsOverlapping = false;
                        }
                    }
                }
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
        }

        /// <summary>
        /// Pushes the method parameters, after ToScriptParameters has converted object references,
        /// into the builder's method definition; Quantity values go through SetQuantity and all
        /// others through SetValue. If the definition has a gasChromatograph parameter, it is then
        /// overwritten with the reference of the machine object named after the lock role name.
        /// When no such object exists, the converted value stays.
        /// </summary>
        private void CreateMethodInternal(MethodConfiguration methodConfiguration)
        {
            PalPlusSchedulerObjects.IMethodDefinition methodDefinition = methodConfiguration.Builder.MethodDefinition;

            foreach (KeyValuePair<string, object> pair in this.ToScriptParameters(methodConfiguration.Definition.MethodParameters, methodConfiguration.Parameters))
            {
                if (pair.Value is Quantity)
                {
                    methodDefinition.SetQuantity(pair.Key, (Quantity)pair.Value);
                }
                else
                {
                    methodDefinition.SetValue(pair.Key, pair.Value);
                }
            }

            if (methodConfiguration.Builder.MethodDefinition.HasParameter("gasChromatograph"))
            {
                IMachineObjectData machine = this.machineDataService.GetMachineObjectByName(Driver.ScriptApi.Locking.RoleName).FirstOrDefault();
                if (machine != null)
                {
                    methodDefinition.SetValue("gasChromatograph", machine.GetReference());
                }
            }
        }

        /// <summary>
        /// Converts collection values to the form the scheduler objects take, one defined parameter
        /// at a time. A Module, Guid or Uri value becomes a MachineObjectReference built from an
        /// address; other non-null values pass through. A null value is kept only for IModule-typed
        /// definitions, and parameters missing from the collection are left out. A definition name
        /// that appears twice makes Dictionary.Add throw.
        /// </summary>
        private IEnumerable<KeyValuePair<string, object>> ToScriptParameters(IEnumerable<IParameterDefinition> parameterDefinitions, ParameterCollection parameters)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            foreach (IParameterDefinition definition in parameterDefinitions)
            {
                string name = definition.Name;
                if (parameters.HasParameter(name))
                {
                    object value = parameters.GetPalPlusValueObjectInternal(name);
                    if (value != null)
                    {
                        if (value is Guid || value is Module || value is Uri)
                        {
                            Uri objectUri;
                            if (value is Module)
                            {
                                objectUri = ((Module)value).Address;
                            }
                            else if (value is Guid)
                            {
                                // A Guid is the id of a machine object; the robot gives its address.
                                objectUri = this.machineDataService.GetMachineObject((Guid)value, ParameterFragment.None).GetReference().Address;
                            }
                            else 
                            { 
                                objectUri = (Uri)value; 
                            }
                            result.Add(name, PalDataTypes.MachineObjectReference.FromAddress(objectUri));
                        }
                        else
                        {
                            result.Add(name, value);
                        }
                    }
                    else if (definition.ValueType == typeof(IModule))
                    {
                        result.Add(name, null);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Generates a unique id and fills the builder's sample definition from the sample
        /// parameters, converted the same way as method parameters. The builder then creates the
        /// sample from that id and the display name.
        /// </summary>
        private ISample CreateSampleInternal(MethodConfiguration methodConfiguration, string displayName, ParameterCollection sampleParameterValues)
        {
            string sampleId = this.GenerateSampleId();
            ISampleDefinition sampleDefinition = methodConfiguration.Builder.SampleDefinition;

            foreach (KeyValuePair<string, object> pair in this.ToScriptParameters(methodConfiguration.Definition.SampleParameters, sampleParameterValues))
            {
                if (pair.Value is Quantity)
                {
                    sampleDefinition.SetQuantity(pair.Key, (Quantity)pair.Value);
                }
                else
                {
                    sampleDefinition.SetValue(pair.Key, pair.Value);
                }
            }

            return methodConfiguration.Builder.Create(sampleId, displayName);
        }

        /// <summary>
        /// An id is the lock role name, an underscore and the counter padded to at least five
        /// digits. The counter is incremented atomically and moved on while the job processor
        /// already has a sample with that id. For example, role GC1 with the counter at 41 gives
        /// GC1_00042, a counter of 123456 gives GC1_123456, and a null role name gives _00042.
        /// </summary>
        private string GenerateSampleId()
        {
            string sampleId;
            string roleName = this.Driver.ScriptApi.Locking.RoleName ?? string.Empty;
            do
            {
                int sampleCounter = Interlocked.Increment(ref this.sampleCounter);
                sampleId = string.Format("{0}_{1:00000}", roleName, sampleCounter);
            } while (this.Driver.ScriptApi.JobProcessor.HasSample(sampleId));

            return sampleId;
        }

        /// <summary>
        /// Passes through to the job processor after a connection check, with the usual error
        /// mapping.
        /// </summary>
        public BatchTimingStatus GetJobBatchTimingStatus()
        {
            CheckConnected();

            try
            {
                return Driver.ScriptApi.JobProcessor.GetJobSequenceTimingStatus();
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Rejects a null id, checks the connection and passes the lookup to the job processor with
        /// the usual error mapping.
        /// </summary>
        public IJobInfo GetJobInfo(string jobId)
        {
            if (jobId == null)
            {
                throw new ArgumentNullException("jobId");
            }
            
            CheckConnected();

            try
            {
                return Driver.ScriptApi.JobProcessor.GetJobInfo(jobId);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Requesting a different type while one is held returns false without contacting the
        /// driver; otherwise AcquireLock is called, and clientLock changes only if it succeeds. On
        /// the change into an Operation lock, the local configuration is written to the scheduler.
        /// The result is whether any lock is held afterwards, so re-requesting a type already held
        /// returns true even when AcquireLock fails.
        /// </summary>
        public bool Lock(PalPlusLockType lockType)
        {
            CheckConnected();

            try
            {
                PalPlusLockType oldClientLock = clientLock;
                if (clientLock != PalPlusLockType.None && clientLock != lockType)
                {
                    // a different lock is allready acquired
                    return false;
                }
                if (Driver.ScriptApi.Locking.AcquireLock(lockType))
                {
                    clientLock = lockType;
                }

                if (clientLock == PalPlusLockType.Operation && oldClientLock != PalPlusLockType.Operation)
                {
                    // Written only on the change into Operation, so values set through
                    // SetConfiguration while unlocked reach the scheduler as soon as an operation
                    // lock is obtained.
                    this.WriteConfiguration(this.Driver.ClientId.ToString(), this.configuration);
                }

                return clientLock != PalPlusLockType.None;
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Returns true at once when nothing is held. Otherwise the tracked lock type is released,
        /// and it is cleared only when the release succeeds, so after a failed release this client
        /// still counts as locked.
        /// </summary>
        public bool Unlock()
        {
            CheckConnected();

            if (clientLock == PalPlusLockType.None)
            {
                return true;
            }

            try
            {
                if (Driver.ScriptApi.Locking.ReleaseLock(clientLock))
                {
                    clientLock = PalPlusLockType.None;
                    return true;
                }
                return false;
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Asks the driver's locking API whether the given type could be acquired; clientLock is
        /// not changed.
        /// </summary>
        public bool CanLock(PalPlusLockType lockType)
        {
            CheckConnected();

            try
            {
                return Driver.ScriptApi.Locking.CanLock(lockType);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
        }

        /// <summary>
        /// Reflects only the lock this client tracks, not locks held by other clients.
        /// </summary>
        public bool IsLocked
        {
            get { return this.clientLock != PalPlusLockType.None; }
        }

        /// <summary>
        /// Before setting the signal, its Source is read to check that it is a software input
        /// event; a missing or different source throws ArgumentException. A PalException during
        /// that lookup is only logged at debug level, and the signal is still set. A null
        /// inputSignal throws ArgumentException rather than ArgumentNullException.
        /// </summary>
        public void SetSignal(Modules.InputSignal inputSignal, bool state)
        {
            if (inputSignal == null)
            {
                throw new ArgumentException("inputSignal");
            }

            CheckConnected();

            PalDataTypes.MachineObjectReference signal = PalDataTypes.MachineObjectReference.FromAddress(inputSignal.Address);
            try
            {
                PalDataTypes.MachineObjectReference source = machineDataService.GetMachineObject(signal, ParameterFragment.BaseInformation).GetValue<PalDataTypes.MachineObjectReference>("Source");
                if (source == null || source.DescriptionName != Modules.SoftwareInputEvent.TypeName)
                {
                    throw new ArgumentException("Signal must be an SoftwareInputSignal");
                }
            }
            catch (PalException ex)
            {
                logger.Debug("Error while determine Source of input signal. Exception: {0}", ex.Message);
            }

            machineDataService.SetSignal(signal, state);
        }

        public void WaitForSignal(Modules.InputSignal signal)
        {
            // Timeout.Infinite is -1, so this passes a TimeSpan of minus one millisecond, the
            // usual value for waiting without limit.
            this.WaitForSignalInternal(signal, TimeSpan.FromMilliseconds(Timeout.Infinite));
        }

        public void WaitForSignal(Modules.InputSignal signal, TimeSpan timeout)
        {
            this.WaitForSignalInternal(signal, timeout);
        }

        public void WaitForSignal(Modules.OutputSignal signal)
        {
            this.WaitForSignalInternal(signal, TimeSpan.FromMilliseconds(Timeout.Infinite));
        }

        public void WaitForSignal(Modules.OutputSignal signal, TimeSpan timeout)
        {
            this.WaitForSignalInternal(signal, timeout);
        }

        /// <summary>
        /// Only references whose module type name is the output or input signal type are accepted;
        /// the wait goes to the driver's signal processor with the address turned into a
        /// MachineObjectReference.
        /// </summary>
        private void WaitForSignalInternal(IModuleReference signal, TimeSpan timeout)
        {
            if (signal == null)
            {
                throw new ArgumentNullException("signal");
            }

            CheckConnected();

            if (!(Modules.OutputSignal.TypeName.Equals(signal.ModuleTypeName)
                || Modules.InputSignal.TypeName.Equals(signal.ModuleTypeName)))
            {
                throw new ArgumentException("The signal must be either an Output or Input Signal");
            }

            PalDataTypes.MachineObjectReference signalAddress = PalDataTypes.MachineObjectReference.FromAddress(signal.Address);

            Driver.SignalProcessor.WaitForSignal(signalAddress, timeout);
        }

        /// <summary>
        /// Requires the locally tracked lock to be Operation; the driver is not asked again. Shared
        /// mode allows two connected clients and Exclusive mode one, through the locking API's
        /// limit. Any other mode returns false without a call.
        /// </summary>
        public bool SetAccessMode(PalPlusAccessMode accessMode)
        {
            if (clientLock != PalPlusLockType.Operation)
            {
                throw new DriverAccessDeniedException("An Operation Lock must be acquired before setting access mode.");
            }

            try
            {
                if (accessMode == PalPlusAccessMode.Shared)
                {
                    // a connection is an connection no matter if its from Smart Viewer and/or IDSC.
                    return Driver.ScriptApi.Locking.LimitNumberOfAllowedCds(2);
                }
                else if (accessMode == PalPlusAccessMode.Exclusive)
                {
                    return Driver.ScriptApi.Locking.LimitNumberOfAllowedCds(1);
                }
                else
                {
                    return false;
                }
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Counting Connecting as connected lets GetConfiguration read, and SetConfiguration write,
        /// remotely while the connection is still being set up.
        /// </summary>
        public bool IsConnected
        {
            get { return this.Driver.ConnectionState == ConnectionState.Connecting || this.Driver.ConnectionState == ConnectionState.Connected; }
        }

        /// <summary>
        /// Throws unless the tracked lock is Operation; with validateLocks true, the driver's
        /// AssureLock must also confirm the lock is still held, which catches a lock that timed out
        /// on the driver side.
        /// </summary>
        protected internal void CheckOperationAccess(bool validateLocks)
        {
            if (clientLock != PalPlusLockType.Operation)
            {
                throw new DriverAccessDeniedException("An Operation Lock is required for this operation.");
            }
            else if (validateLocks && !Driver.ScriptApi.Locking.AssureLock(PalPlusLockType.Operation))
            {
                throw new DriverAccessDeniedException("The Operation Lock has timed out and is no longer available.");
            }
        }

        /// <summary>
        /// Returns the system information of the configuration service obtained through the
        /// driver's service locator.
        /// </summary>
        public ISystemInformation GetSystemInformation()
        {
            IPalPlusConfigurationService configurationService = this.Driver.ServiceLocator.GetConfigurationService();
            return configurationService.SystemInformation;
        }

        private readonly ISchedulerAdministrationService schedulerAdministrationService;
        private readonly ISampleExecutionService sampleExecutionService;
        private readonly ISampleCreationService sampleCreationService;
        private readonly IMachineDataService machineDataService;
        private readonly IMachineControlService machineControlService;

        /// <summary>
        /// Samples waiting for the next batch, in queue order; the list is also the lock object
        /// guarding itself and _queueNeedsOverlapping.
        /// </summary>
        private readonly List<SampleEntry> queuedSamples = new List<SampleEntry>();
        /// <summary>
        /// Local scheduler configuration: returned by GetConfiguration while disconnected and
        /// written to the scheduler whenever an operation lock is taken.
        /// </summary>
        private readonly SchedulerConfiguration configuration = new SchedulerConfiguration();
        /// <summary>
        /// Counter behind generated sample ids, changed only through Interlocked.Increment in
        /// GenerateSampleId.
        /// </summary>
        private int sampleCounter = 0;
        
        /// <summary>
        /// This client's lock as last set by Lock and Unlock; the connection event handlers do not
        /// clear it.
        /// </summary>
        private PalPlusLockType clientLock = PalPlusLockType.None;

        private static readonly Logger logger = LogManager.GetLogger(typeof(PalPlusDriverScheduledService).FullName);
    }
}
