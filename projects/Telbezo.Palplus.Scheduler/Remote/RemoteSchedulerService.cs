using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.DtoImplementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice;
using NLog;
using SchedulerAccessMode = Telbezo.Palplus.SampleLibrary.SchedulerAccessMode;

namespace Telbezo.Palplus.Scheduler.Remote
{
    /// <summary>
    /// represents a remote scheduler
    /// </summary>
    /// <version>1.0.0 - initial version</version> 
    internal class RemoteSchedulerService : RemoteServiceBase, ISampleExecutionService, IService, ISampleCreationService, ISchedulerTestingService, ISchedulerAdministrationService, IDisposable
    {
        #region legacy subclasses

        internal enum LegacyResourceType
        {
            /// <summary>predefined resource type for robot</summary>
            Robot = 0,
            /// <summary>predefined resource type for incubator</summary>
            Incubator = 1,
            /// <summary>predefined resource type for glove compartment</summary>
            GC = 2,
            /// <summary>Represents a resource of unknown type.</summary>
            Unknown = 4
        }

        #endregion subclasses

        #region private and internal member

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private PalPlusSchedulerWebserviceSoapClient soapClient;
        private readonly IMachineLayerAccess machineLayerAccess;
        private readonly IMachineRemoteService palPlusRemoteService;
        private readonly IMachineControlService controlService;
        private readonly ITransportFactory transportFactory;

        private Uri connectedEndpoint;
        private long maximumScriptSize;
        private bool disposed;
        private bool connected;
        private readonly System.ServiceModel.Channels.Binding binding;

        #endregion

        #region ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="palPlusRemoteService">
        /// remote palplus service.
        /// </param>
        /// <param name="dataService">
        /// data service.
        /// </param>
        /// <param name="controlService">
        /// control service
        /// </param>
        /// <param name="executionService">
        /// script executionservice
        /// </param>
        /// <param name="statusService">
        /// status service
        /// </param>
        internal RemoteSchedulerService(
            IMachineRemoteService palPlusRemoteService,
            IMachineDataService dataService,
            IMachineControlService controlService,
            IMachineExecutionService executionService,
            IMachineStatusService statusService)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            if (controlService == null)
            {
                throw new ArgumentNullException("controlService");
            }

            if (palPlusRemoteService == null)
            {
                throw new ArgumentNullException("palPlusRemoteService");
            }

            this.transportFactory = palPlusRemoteService.TransportFactory;
            this.palPlusRemoteService = palPlusRemoteService;
            this.controlService = controlService;

            // The binding is built once and reused by every proxy this instance opens.
            this.binding = transportFactory.CreateBinding();

            // Subscribed for the lifetime of the object; disposal does not unsubscribe.
            this.palPlusRemoteService.ConnectionStateChanged += this.HandleConnectionStateChanged;

            this.machineLayerAccess = new MachineLayerAccess(dataService, executionService, statusService, null);

            // The grammar is loaded in the constructor so the script factory calls below can
            // parse.
            ScriptFactory.LoadGrammar();
        }

        #endregion ctor

        #region properties

        private PalPlusSchedulerWebserviceSoapClient ClientProxy
        {
            get
            {
                return this.soapClient;
            }

            set
            {
                this.soapClient = value;
            }
        }

        private void HandleConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            // Only a transition from Disconnected to Connected reconnects the scheduler; other
            // transitions into Connected leave the proxy as it is.
            if (e.State == ConnectionState.Connected && e.PreviousState == ConnectionState.Disconnected)
            {
                // The scheduler proxy follows the host and port of the machine service, with its
                // own service path.
                this.ConnectSchedulerService(palPlusRemoteService.ConnectedEndpoint);
            }
            else if (e.State == ConnectionState.Disconnected)
            {
                // mark as disconnected when palplusservice is disconnected
                connected = false;
            }
        }

        /// <summary>
        /// indicates if the machine service is connected.
        /// </summary>
        public override bool IsConnected
        {
            // Scheduler can't be used if no remote virtual machine is connected
            get { return palPlusRemoteService.IsConnected && connected; }
        }

        private void ConnectSchedulerService(Uri endPoint)
        {
            // Re-entry while already connected does nothing, which keeps the event consumers from
            // being registered twice on one connection.
            if (!IsConnected)
            {
                var schedulerEndpoint = palPlusRemoteService.TransportFactory.GetEndpointUri(endPoint.Host, endPoint.Port, "PalPlusSchedulerWebservice");

                this.OpenProxy(schedulerEndpoint);

                // The size limit is read once per connection and used by every batch check; before
                // the first connect it stays 0, so any non-empty script would be rejected.
                this.maximumScriptSize = Call(() => this.ClientProxy.GetMaximumScriptSize());

                this.palPlusRemoteService.RegisterEventConsumer("StoppedAtNextActivity", this.ConsumeStoppedAtNextActivityEvent);
                this.palPlusRemoteService.RegisterEventConsumer("SampleStateChanged", this.ConsumeSampleStateChangedEvent);
                this.palPlusRemoteService.RegisterEventConsumer("ScheduleUpdated", this.ConsumeScheduleUpdatedEvent);
                this.palPlusRemoteService.RegisterEventConsumer("ScheduleExecutionEvent", this.ConsumeScheduleExecutionEvent);
                this.palPlusRemoteService.RegisterEventConsumer("SequenceAborted", this.ConsumeSequenceAbortedEvent);
                this.palPlusRemoteService.RegisterEventConsumer("SequenceStarted", this.ConsumeSequenceStartedEvent);
                this.palPlusRemoteService.RegisterEventConsumer("SequenceFinished", this.ConsumeSequenceFinishedEvent);
                // Set last, so IsConnected stays false if opening the proxy, reading the limit or
                // any registration throws.
                connected = true;
            }
        }

        /// <summary>
        /// gets the connected endpoint.
        /// </summary>
        public override Uri ConnectedEndpoint
        {
            get { return this.connectedEndpoint; }
        }

        #endregion properties

        #region methods

        #region transport

        /// <summary>
        /// Opens a specific port.
        /// </summary>
        /// <param name="endpoint">port to connect to</param>
        protected internal override void OpenProxy(Uri endpoint)
        {
            // The previous proxy is replaced without being closed here.
            this.ClientProxy = new PalPlusSchedulerWebserviceSoapClient(this.binding, new EndpointAddress(endpoint));
            this.connectedEndpoint = endpoint;
        }

        /// <summary>
        /// Closes the current port.
        /// </summary>
        protected internal override void CloseProxy()
        {
            // Taken into a local so the null check and Close act on the same instance.
            var soapProxy = this.ClientProxy;
            try
            {
                if (soapProxy != null)
                {
                    // Close on an aborted or faulted channel throws; those two cases are swallowed
                    // so disposal can go on, while other exceptions still propagate.
                    soapProxy.Close();
                }
            }
            catch (CommunicationObjectAbortedException)
            {
                // do nothing
            }
            catch (CommunicationObjectFaultedException)
            {
                // do nothing
            }
        }

        #endregion transport

        #region events

        ///<summary>
        /// Event that is raised if the state of a sample has changed.
        /// There may be overhead or timing problems if this event handler delegate takes too much time.
        /// There's no guarantee that the state change events will raised in the right order.
        ///</summary>
        public event EventHandler<SampleStateChangedEventArgs> SampleStateChanged;

        /// <summary>
        /// Event that is raised if the current sequence of a cds has stopped due to an error or a stop command
        /// </summary>
        public event EventHandler SequenceAborted;

        /// <summary>
        /// Event that is raised if the sequence of a cds has started execution
        /// </summary>
        public event EventHandler<SequenceEventArgs> SequenceStarted;

        /// <summary>
        /// Event that is raised if the sequence of a cds has finished without error
        /// </summary>
        public event EventHandler<SequenceEventArgs> SequenceFinished;

        /// <summary>Event that is raised when a method has reached its next execution step. Does only occur in teach mode.</summary>
        public event EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity;

        ///<summary>
        /// Event that is raised if the schedule of the scheduler of this remote object has changed.
        ///</summary>
        public event EventHandler ScheduleUpdated;

        /// <summary>Informs if the scheduler is done scheduling, starting or has finished, aborted or cancelled a sequene</summary>
        public event EventHandler<ScheduleEventArgs> ScheduleExecutionEvent;

        #endregion events

        #region ISchedulerService

        /// <summary>
        ///  Gets a collection of cds strings identifying cds currently connected to PalPlus
        ///  A Cds string has the form @"[hostname]:[port name]" and could be used as cds id
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public IEnumerable<string> GetConnectedCds()
        {
            CheckConnected();
            return Call(() => ClientProxy.GetConnectedCds());
        }

        /// <summary>
        /// Gets the client id of this client
        /// </summary>
        public string ClientId
        {
            get { return controlService.ClientId.ToString(); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Lock(string cdsDescription)
        {
            CheckConnected();
            // The lock is taken for this process's client id, so locks are per client, not per
            // caller.
            var pc = GetClientId();
            return Call(() => ClientProxy.Lock(pc.ToString(), cdsDescription));
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Lock(string clientId, string cdsDescription)
        {
            // The caller's id must equal this client's id; the remote call always uses the stored
            // id.
            CheckClientIdAndThrowExceptionOtherwise(clientId);

            // Nested synchronized calls on the same instance re-enter the monitor the thread
            // already holds, so they do not deadlock.
            return Call(() => Lock(cdsDescription));
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Unlock()
        {
            CheckConnected();
            var pc = GetClientId();
            Call(() => ClientProxy.Unlock(pc.ToString()));
        }

        private Guid GetClientId()
        {
            return controlService.ClientId;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Unlock(string clientId)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);

            // Ends in the parameterless overload, which checks the connection and unlocks the
            // stored client id.
            Call(Unlock);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool CanLock()
        {
            CheckConnected();
            var pc = GetClientId();
            return Call(() => ClientProxy.CanLock(pc.ToString()));
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool CanLock(string clientId)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);
            return Call(() => CanLock());
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public ISchedulerSettings WriteSchedulerSettings(ISchedulerSettings newSettings)
        {
            CheckConnected();
            var pc = GetClientId();

            // The two Specified flags are set so the optional fields are always serialized, even
            // when they are false.
            var newSettingsType = new SchedulerSettingsType
            {
                bufferTime = newSettings.BufferTime,
                accessMode = newSettings.AccessMode.ToString(),
                resetRobotWhenGoingIdle = newSettings.ResetRobotWhenGoingIdle,
                automaticResetOnAbort = newSettings.AutomaticResetOnAbort,
                automaticResetOnError = newSettings.AutomaticResetOnError,
                errorReactionMode = newSettings.ErrorReactionMode.ToString(),
                scriptSyntaxVersion = newSettings.ScriptSyntaxVersion,
                maximumScriptSize = newSettings.MaximumScriptSize,
                enableDebugInExecutionLog = newSettings.EnableDebugInExecutionLog,
                enableDebugInExecutionLogSpecified = true,
                disableTerminalStopDuringRun = newSettings.DisableTerminalStopDuringRun,
                disableTerminalStopDuringRunSpecified = true,
            };

            // The answer holds the settings the server accepted, which may differ from those sent.
            return new SchedulerSettingsData(
                Call(() => ClientProxy.WriteSchedulerSettings(pc.ToString(), newSettingsType)));
        }

        /// <summary>
        /// Gets the system configuration serialized into string. 
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public string GetSystemConfigurationInformation()
        {
            CheckConnected();
            return Call(() => ClientProxy.GetSystemConfigurationInformation());
        }

        /// <summary>
        /// Sets the Access mode of the scheduler
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetAccessMode(string clientId, SchedulerAccessMode newMode)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);
            Call(() => SetAccessMode(newMode));
        }

        /// <summary>
        /// Sets the Access mode of the scheduler
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetAccessMode(SchedulerAccessMode newMode)
        {
            CheckConnected();
            var pc = GetClientId();

            // Any mode other than Exclusive is sent as Shared.
            var webserviceMode = newMode == SchedulerAccessMode.Exclusive
                ? PalPlusSchedulerWebservice.SchedulerAccessMode.Exclusive
                : PalPlusSchedulerWebservice.SchedulerAccessMode.Shared;

            Call(() => ClientProxy.SetAccessMode(pc.ToString(), webserviceMode));
        }

        /// <summary>
        /// Gets the AccessMode of the connected scheduling server.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public SchedulerAccessMode GetAccessMode()
        {
            CheckConnected();
            var webserviceMode = Call(() => ClientProxy.GetAccessMode());
            // Likewise, anything not Exclusive from the server reads as Shared.
            return webserviceMode == PalPlusSchedulerWebservice.SchedulerAccessMode.Exclusive
                ? SchedulerAccessMode.Exclusive
                : SchedulerAccessMode.Shared;
        }

        #endregion ISchedulerService

        #region ISampleCreationService

        /// <summary>
        /// Creates a sample from the job object
        /// </summary>
        /// <param name="builder">job builder</param>
        /// <param name="jobId">The sample ID.</param>
        /// <param name="displayName">The name to use in user interfaces to indicate the sample</param>
        /// <returns>the sample</returns>
        public ISample CreateSample(IJobBuilder builder, string jobId, string displayName)
        {
            return builder.Create(jobId, displayName);
        }

        /// <summary>
        /// Creates a sample out of the sampleDescription
        /// </summary>
        /// <param name="sampleId">Id of the key sample.</param>
        /// <param name="sampleDescription">description of the sample</param>
        /// <returns>sample for the sample description</returns>
        public ISample CreateSample(string sampleId, SampleDescription sampleDescription)
        {
            return sampleDescription.Create(sampleId, sampleDescription.ScriptDefinition.DisplayName);
        }

        /// <summary>
        ///  Creates a method from a script of code by parsing it and returning an IMethod object if parsing was successful, 
        ///  or throwing an Exception if parsing was not successful.
        /// </summary>
        /// <param name="methodEntryPoint">name of entry point method</param>
        /// <param name="methodScript">script text</param>
        /// <returns>the method</returns>
        public IMethod CreateMethod(string methodEntryPoint, string methodScript)
        {
            return ScriptFactory.CreateMethodFromScript(methodEntryPoint, methodScript);
        }

        /// <summary>
        /// Returns an IMethod object for a procedure.
        /// </summary>
        /// <param name="methodEntryPoint">name of entry point method</param>
        /// <param name="sampleListParameters">
        /// Information about the method's parameters in the same order as their declaration
        /// in the script.
        /// </param>
        /// <param name="methodParameterValues">
        /// A dictionary which maps the names of the method's parameters to the values
        /// assigned to them when the sample is executed.
        /// </param>
        /// <param name="returnValueType">
        /// Default = ScriptReturnValueType.NoValue; Scriptreturnvalues not supported
        ///  This method's return value Type
        /// </param>
        /// <param name="procedure">
        /// An IProcedure object that represents the procedure without procedure header.
        /// </param>
        /// <returns>the method</returns>
        public IMethod CreateMethod(
            string methodEntryPoint,
            IEnumerable<IParameterDescription> sampleListParameters,
            IDictionary<string, object> methodParameterValues,
            ScriptReturnValueType returnValueType,
            IProcedure procedure)
        {
            return ScriptFactory.CreateMethodFromProcedure(
                methodEntryPoint,
                sampleListParameters,
                methodParameterValues,
                returnValueType,
                procedure);
        }

        /// <summary>
        /// Creates a procedure from a script of code by parsing it and returning an IMethod object if parsing was successful, 
        /// or throwing an Exception if parsing was not successful.
        /// </summary>
        /// <param name="procedureEntryPoint">name of procedure</param>
        /// <param name="procedureScript">script text</param>
        /// <returns>the procedure</returns>
        public IProcedure CreateProcedure(string procedureEntryPoint, string procedureScript)
        {
            return ScriptFactory.CreateProcedureFromScript(procedureEntryPoint, procedureScript);
        }

        /// <summary>
        /// Returns an IProcedure object. This object can be used as an input parameter for the CreateMethod() operation, so that a method
        /// can be created out of the procedures. 
        /// </summary>
        /// <param name="enclosingProcedureName">
        /// The name of the procedure that will actually be used as the method's entry point
        /// when the method gets executed.
        /// </param>
        /// <param name="enclosingProcedureParameters">
        /// The parameters of the entry point procedure.
        /// </param>
        /// <param name="subProceduresParameterValues">
        /// An enumeration of dictionaries each of which contains the parameter values to use
        /// with one sub-procedure. The order of these dictionaries has to be the same as
        /// the order of the sub-procedures in <paramref name="subProcedures"/>.
        /// </param>
        /// <param name="returnValueTypes">
        /// Default = ScriptReturnValueType.NoValue; Scriptreturnvalues not supported
        ///  This method's return value Type
        /// </param>
        /// <param name="subProcedures">
        /// An enumeration of IProcedure objects. The order of procedures in this
        /// enumeration will be maintained throughout the creation of the returned IProcedure.
        /// </param>
        /// <returns>the procedure</returns>
        public IProcedure CreateProcedureFromSubprocedures(
            string enclosingProcedureName,
            IEnumerable<IParameterDescription> enclosingProcedureParameters,
            IEnumerable<IDictionary<string, object>> subProceduresParameterValues,
            IEnumerable<ScriptReturnValueType> returnValueTypes,
            IEnumerable<IProcedure> subProcedures)
        {
            return ScriptFactory.CreateProcedureFromSubprocedures(
                enclosingProcedureName,
                enclosingProcedureParameters,
                subProceduresParameterValues,
                returnValueTypes,
                subProcedures);
        }

        /// <summary>
        /// Validates a sample.
        /// </summary>
        /// <param name="clientId">clientId</param>
        /// <param name="sampleToValidate">sample to validate</param>
        /// <param name="errorLogger">errorlogger</param>
        /// <returns>true, if sample is valid</returns>
        /// <exception cref="InvalidSampleException">parameter <paramref name="sampleToValidate"/> is not valid.</exception>
        public bool ValidateSample(string clientId, ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            // This overload always throws; remote validation uses the one without a client id.
            throw new InvalidOperationException("Use overload without Client ID for remote execution");
        }

        /// <summary>
        /// Validates the sample.
        /// </summary>
        /// <param name="sampleToValidate">the sample to validate.</param>
        /// <param name="errorLogger">errors returned</param>
        /// <returns>true if successfull</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool ValidateSample(ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            // validation is: setting context parameters, validate
            sampleToValidate.Context.ClientId = GetClientId().ToString();
            // The logger is taken from the sample context before validation, so it fills as
            // Validate runs.
            errorLogger = sampleToValidate.Context.ErrorLogger;

            // inject remote access 
            sampleToValidate.Context.MachineLayerAccess = this.machineLayerAccess;
            // Both the context and its environment get the remote access before Validate, so
            // checks against the machine go through this client.
            sampleToValidate.Context.Environment.MachineAccess = this.machineLayerAccess;

            return sampleToValidate.Script.Validate(sampleToValidate.Context);
        }

        /// <summary>
        /// Validates a method.
        /// </summary>
        /// <param name="clientId">clientId</param>
        /// <param name="methodToValidate">method to validate</param>
        /// <param name="errorLogger">errorlogger</param>
        /// <returns>true, if method is valid</returns>
        /// <exception cref="InvalidSampleException">parameter <paramref name="methodToValidate"/> is not valid.</exception>
        public bool ValidateMethod(string clientId, IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);
            return this.ValidateMethod(methodToValidate, out errorLogger);
        }

        /// <summary>
        /// Validates a method.
        /// </summary>
        /// <param name="methodToValidate">the method to validate.</param>
        /// <param name="errorLogger">errors returned</param>
        /// <returns>true if successfull</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool ValidateMethod(IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            // validation is: setting context parameters, validate
            methodToValidate.Script.Validate(methodToValidate.Context);
            // Here the logger comes from the environment, not the context as for samples, and the
            // method is validated once before the remote access is injected and again after it, so
            // the result returned is from the second run.
            errorLogger = methodToValidate.Context.Environment.ErrorLogger;

            // inject remote access 
            methodToValidate.Context.MachineLayerAccess = this.machineLayerAccess;
            methodToValidate.Context.Environment.MachineAccess = this.machineLayerAccess;

            return methodToValidate.Script.Validate(methodToValidate.Context);
        }

        /// <summary>
        /// Validates a procedure.
        /// </summary>
        /// <param name="clientId">clientId</param>
        /// <param name="procedureToValidate">procedure to validate</param>
        /// <param name="errorLogger">errorlogger</param>
        /// <returns>true, if procedure is valid</returns>
        /// <exception cref="InvalidSampleException">parameter <paramref name="procedureToValidate"/> is not valid.</exception>
        public bool ValidateProcedure(string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);
            return this.ValidateProcedure(procedureToValidate, out errorLogger);
        }

        /// <summary>
        /// Validates a procedure.
        /// </summary>
        /// <param name="procedureToValidate">the procedure to validate.</param>
        /// <param name="errorLogger">errors returned</param>
        /// <returns>true if successfull</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool ValidateProcedure(IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            // validation is: setting context parameters, validate
            errorLogger = procedureToValidate.Context.Environment.ErrorLogger;

            // inject remote access 
            procedureToValidate.Context.MachineLayerAccess = this.machineLayerAccess;
            procedureToValidate.Context.Environment.MachineAccess = this.machineLayerAccess;

            return procedureToValidate.Script.Validate(procedureToValidate.Context);
        }

        /// <summary>
        /// Gets a list of procedure parameter descriptions from a procedure
        /// </summary>
        /// <param name="procedure">The sample.</param>
        /// <returns>The list of procedure parameter descriptions.</returns>
        public List<IParameterDescription> GetProcedureParameterDescriptions(IProcedure procedure)
        {
            return procedure.Context.Environment.ModuleEntryProcedure;
        }

        /// <summary>
        /// Gets the state if sample can be executed
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <returns>state</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool CanExecuteSample(string clientId)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);

            return CanExecuteSample();
        }

        /// <summary>
        /// Gets the state if samples with the command execution can be used.
        /// </summary>
        /// <returns>can execute sample.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool CanExecuteSample()
        {
            // Asks the server only; unlike most calls there is no local connection check first.
            var pc = GetClientId();
            return Call(() => ClientProxy.CanExecuteSample(pc.ToString()));
        }

        /// <summary>
        ///  Executes the given sample.
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <param name="sample">The sample.</param>
        public void ExecuteSample(string clientId, ISample sample)
        {
            if (sample == null)
            {
                throw new ArgumentNullException("sample");
            }

            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }

            // Same rule as CheckClientIdAndThrowExceptionOtherwise: a null or empty id throws
            // ArgumentNullException, a different id throws PalOperationFailedException.
            if (clientId != GetClientId().ToString())
            {
                throw new PalOperationFailedException("Passed clientId != stored clientId");
            }

            // The connection is checked only after the arguments, so argument errors come first.
            CheckConnected();

            // A single sample goes through neither the size check nor the script cache.
            var sampleScriptData = XmlObjectFactory.CreateScript(sample);

            Call(() => ClientProxy.ExecuteSample(controlService.ClientId.ToString(), sampleScriptData));
        }

        /// <summary>
        /// Executes the samples.
        /// </summary>
        /// <param name="clientId">
        /// client id
        /// </param>
        /// <param name="samples">
        /// the samples to schedule.
        /// </param>
        /// <param name="useOverlappableScheduler">
        /// Whether the samples may overlap with other CDSs' samples and might cause a resource conflict
        /// during the samples' execution.
        /// </param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ExecuteSamples(string clientId, IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);

            ExecuteSamples(samples, useOverlappableScheduler);
        }

        private void CheckClientIdAndThrowExceptionOtherwise(string clientId)
        {
            // Every overload that takes a client id goes through here; it must match the id of the
            // control service exactly as a string.
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }

            if (clientId != GetClientId().ToString())
            {
                throw new PalOperationFailedException("Passed clientId != stored clientId");
            }
        }

        /// <summary>
        /// Executes the samples.
        /// </summary>
        /// <param name="samples">
        /// the samples to schedule.
        /// </param>
        /// <param name="useOverlappableScheduler">
        /// Whether to use Overlappable samplescheduler
        /// </param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ExecuteSamples(IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            if (samples == null)
            {
                throw new ArgumentNullException("samples");
            }

            var pc = GetClientId();
            this.ExecuteSamplesInternal(pc.ToString(), samples, useOverlappableScheduler);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public uint ExecuteSampleBatch(string clientId, IEnumerable<ISample> samples, bool executeWithSchedule)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);

            // The id is passed as the cds id; it equals the stored client id after the check
            // above.
            return this.ExecuteSampleBatchInternal(clientId, samples, executeWithSchedule);
        }

        private bool IsNextPacketScriptSizeOk(ISample sample, long currentPacketScriptSize, out long nextPacketScriptSize)
        {
            // The size is the length of the hashable source data in the units it returns; the
            // messages call them kLines after dividing by 1000.
            var scriptSize = sample.Script.Source.GetHashableData().Length;

            // A single script larger than the whole limit throws here, before the running total is
            // touched; the kLines figure is the length divided by 1000 with integer truncation, so
            // 1999 reports as 1.
            if (scriptSize > this.maximumScriptSize)
            {
                throw new PalOperationFailedException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Size of Sample {0} ({1} kLines) size exceeds scheduler's script size limit of {2} kLines",
                        sample.SampleId,
                        sample.Script.Source.GetHashableData().Length / 1000,
                        this.maximumScriptSize / 1000));
            }

            // The running total is written to the out parameter even when the check fails, so the
            // caller's error message can report the size that overflowed.
            nextPacketScriptSize = currentPacketScriptSize + scriptSize;
            // The packet must stay strictly below the limit: with a limit of 100000 and 60000
            // already queued, a 40000 sample gives exactly 100000 and is rejected, while 39999
            // passes.
            return nextPacketScriptSize < this.maximumScriptSize;
        }

        // Check each pal script if it is too large to be send in one packet
        private void CheckSampleBatchSizeAndThrow(IEnumerable<ISample> samples)
        {
            // A fresh cache per batch, so IsCached only reflects duplicates inside this one call,
            // never across calls.
            var cache = new MethodCache();
            long newScriptSize = 0;

            foreach (var sample in samples)
            {
                // The out value feeds the next iteration, so the total accumulates over every
                // sample in order; the first sample that pushes it to or past the limit stops the
                // loop, and samples after it are not checked or cached.
                if (!this.IsNextPacketScriptSizeOk(sample, newScriptSize, out newScriptSize))
                {
                    // The reported count is the whole collection plus one, not the number of
                    // samples summed so far.
                    throw new PalOperationFailedException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Size of {0} Samples ({1} kLines) size exceeds scheduler's script size limit of {2} kLines",
                            samples.Count() + 1,
                            newScriptSize / 1000,
                            this.maximumScriptSize / 1000));
                }

                // Cache marking happens only after the size check passes, so a sample already seen
                // with the same method hash is flagged IsCached and only the first occurrence
                // counts as uncached.
                this.CheckScriptCache(sample, cache);
            }
        }

        private void ExecuteSamplesInternal(string cdsId, IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            CheckConnected();

            // Materialised once so the size check and the send both see the same samples, even if
            // the caller's sequence would yield different items on a second pass.
            var samplesForExecution = samples.ToList();

            this.CheckSampleBatchSizeAndThrow(samplesForExecution);

            this.SendSamplesToRobot(cdsId, samplesForExecution, useOverlappableScheduler);
        }

        private uint ExecuteSampleBatchInternal(string cdsId, IEnumerable<ISample> samples, bool executeWithSchedule)
        {
            CheckConnected();

            var samplesForExecution = samples.ToList();

            this.CheckSampleBatchSizeAndThrow(samplesForExecution);

            return this.SendSampleBatchToRobot(cdsId, samplesForExecution, executeWithSchedule);
        }

        private void CheckScriptCache(ISample sample, MethodCache cache)
        {
            // A repeated method hash marks the sample as cached and does not add it again, so only
            // the first sample with a given hash keeps IsCached false.
            if (cache.Contains(sample.Script.MethodHash))
            {
                sample.IsCached = true;
            }
            else
            {
                // Only cache Encrypted and PlainText script sources
                sample.IsCached = false;
                // Sources of any other type are marked uncached but never added, so later samples
                // with the same hash also stay uncached.
                if (sample.Script.Source is PlainTextScriptSource)
                {
                    cache.Add(
                        sample.Script.MethodHash,
                        ((PlainTextScriptSource)sample.Script.Source).Data);
                }
                else if (sample.Script.Source is EncryptedScriptSource)
                {
                    cache.Add(
                        sample.Script.MethodHash,
                        ((EncryptedScriptSource)sample.Script.Source).Data);
                }
            }
        }

        /// <summary>
        /// Executes the sample for testing.
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <param name="sample">the sample to execute.</param>
        /// <param name="executeStepwise">if this is true the sample is being executed stepwise.</param>
        /// <param name="suppressAnyCleanupAndReset">turns of any combi specific cleanup/reset action.</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ExecuteSampleForTesting(string clientId, ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);
            ExecuteSampleForTesting(sample, executeStepwise, suppressAnyCleanupAndReset);
        }

        /// <summary>
        /// Executes the sample for testing.
        /// </summary>
        /// <param name="sample">The sample to execute.</param>
        /// <param name="executeStepwise">if this is true the sample is being executed stepwise.</param>
        /// <param name="suppressAnyCleanupAndReset">turns of any combi specific cleanup/reset action.</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ExecuteSampleForTesting(ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            if (sample == null)
            {
                throw new ArgumentNullException("sample");
            }

            CheckConnected();
            var pc = GetClientId();
            // Testing sends one sample and bypasses the size and cache checks.
            var scriptType = XmlObjectFactory.CreateScript(sample);

            Call(() => ClientProxy.ExecuteSamplesForTesting(pc.ToString(), scriptType, executeStepwise, suppressAnyCleanupAndReset));
        }

        private void SendSamplesToRobot(string cdsId, ICollection<ISample> samplesForExecution, bool useOverlappableScheduler)
        {
            CheckConnected();

            // An empty batch makes no remote call at all.
            if (samplesForExecution.Count == 0)
            {
                return;
            }
            
            var scriptEntries = XmlObjectFactory.CreateScriptArray(samplesForExecution);

            Call(() => ClientProxy.ExecuteSamples(cdsId, scriptEntries, useOverlappableScheduler));

            // The list passed in is emptied after a successful send; if the call throws, the
            // samples stay in the list.
            samplesForExecution.Clear();
        }

        private uint SendSampleBatchToRobot(string cdsId, ICollection<ISample> samples, bool executeWithSchedule)
        {
            CheckConnected();

            // An empty batch returns 0 without contacting the service.
            if (samples.Count == 0)
            {
                return 0;
            }

            var scriptEntries = XmlObjectFactory.CreateScriptArray(samples);            

            var clientId = Call(() => ClientProxy.ExecuteSampleBatch(cdsId, scriptEntries, executeWithSchedule));

            // Emptied only after the remote call returns; the returned value comes from the
            // service, not from the sample count.
            samples.Clear();

            return clientId;
        }

        /// <summary>
        /// Returns the execution log as a DTO object.
        /// <see cref="IExecutionLogData"/>
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <param name="sampleId">The sample id.</param>
        /// <returns>the execution log</returns> 
        [MethodImpl(MethodImplOptions.Synchronized)]
        public IExecutionLogData GetExecutionLogAsDto(string clientId, string sampleId)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);
            return this.GetExecutionLogAsDto(sampleId);
        }

        /// <summary>
        /// Returns the execution log as a DTO object.
        /// <see cref="IExecutionLogData"/>
        /// </summary>
        /// <param name="sampleId">The sample id.</param>
        /// <returns>the execution log</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public IExecutionLogData GetExecutionLogAsDto(string sampleId)
        {
            if (string.IsNullOrEmpty(sampleId))
            {
                throw new ArgumentException("is null or empty", "sampleId");
            }

            CheckConnected();
            
            var pc = GetClientId();

            // Disposing the stream also ends the read, so the log is parsed fully inside the using
            // block.
            using (var stream = this.GetExecutionLog(pc.ToString(), sampleId))
            {
                var xml = new XmlTextReader(stream);
                // Clearing the resolver stops external entities and DTDs in the log from being
                // fetched.
                xml.XmlResolver = null;
                return ExecutionLogData.ReadFromXmlDocument(xml);
            }
        }

        /// <summary>
        /// Returns a stream containing the execution log.
        /// <see cref="IExecutionLogData"/>
        /// </summary>
        /// <param name="cdsId">id of the cds connection to get the execution log from</param>
        /// <param name="sampleId">The sample id.</param>
        /// <returns>A stream containing the execution log.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Stream GetExecutionLog(string cdsId, string sampleId)
        {
            // The whole log arrives as one byte array and is wrapped, so it sits fully in memory.
            return new MemoryStream(Call(() => ClientProxy.GetExecutionLog(cdsId, sampleId)));
        }

        /// <summary>
        /// Stops the execution of all samples of this scheduler excluding the current running sample.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void StopMySamples(string clientId)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);

            StopMySamples();
        }

        /// <summary>
        /// Stops the execution of all samples of this scheduler excluding the current running sample.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void StopMySamples()
        {
            CheckConnected();
            var pc = GetClientId();
            Call(() => ClientProxy.StopMySamples(pc.ToString()));
        }

        /// <summary>
        /// Abort the execution of all the samples of this scheduler including the current running sample.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AbortMySamples(string clientId)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);

            this.AbortMySamples();
        }

        /// <summary>
        /// Abort the execution of all the samples of this scheduler including the current running sample.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AbortMySamples()
        {
            CheckConnected();
            var pc = GetClientId();

            Call(() => ClientProxy.AbortMySamples(pc.ToString()));
        }

        /// <summary>
        /// Abort the execution of all the samples other than mine.
        /// Provide a role name to abort samples of scheduler with that name.
        /// The own role name will always be ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AbortTheirSamples(string roleName)
        {
            CheckConnected();
            // The role name is passed unchecked.
            Call(() => ClientProxy.AbortTheirSamples(roleName));
        }

        /// <summary>
        /// Abort the execution of all the samples.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AbortAllSamples()
        {
            CheckConnected();
            Call(() => ClientProxy.AbortAllSamples());
        }

        /// <summary>
        /// Gets the Cds is ready state
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <returns>true when cds is ready</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool IsCdsReady(string clientId)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);

            return this.IsCdsReady();
        }

        /// <summary>
        /// Gets the Cds is ready state
        /// </summary>
        /// <returns>true when cds is ready</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool IsCdsReady()
        {
            CheckConnected();
            var pc = GetClientId();
            return Call(() => ClientProxy.IsCdsReady(pc.ToString()));
        }

        /// <summary>
        /// Sets the Cds is ready state
        /// </summary>
        /// <param name="clientId">client id</param>
        /// /// <param name="state">ready state</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetCdsReady(string clientId, bool state)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);

            this.SetCdsReady(state);
        }

        /// <summary>
        /// Sets the Cds is ready state
        /// </summary>
        /// /// <param name="state">ready state</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetCdsReady(bool state)
        {
            CheckConnected();
            var pc = GetClientId();
            Call(() => ClientProxy.SetCdsReady(pc.ToString(), state));
        }

        /// <summary>
        /// Disables the stepwise execution mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void DisableStepwiseExecution()
        {
            CheckConnected();
            Call(() => ClientProxy.DisableStepwiseExecution());
        }

        /// <summary>
        /// Steps the execution to next activity. Is only valid in teach mode.
        /// Activities that take an update rate to execute, will only be stepped by the client 
        /// which started the sample, all other clients will wait for predicate until this.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void StepToNextActivity()
        {
            CheckConnected();
            Call(() => ClientProxy.StepToNextActivity());
        }

        /// <summary>
        /// Deletes the current schedule.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void DeleteSchedule()
        {
            CheckConnected();
            Call(() => ClientProxy.DeleteSchedule());
        }

        /// <summary>
        /// Calculates the schedule for given list of samples
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <param name="samples">samples</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void CalculateSchedule(string clientId, IEnumerable<ISample> samples)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);

            this.CalculateSchedule(samples);
        }

        /// <summary>
        /// Calculate schedule for given samples
        /// </summary>
        /// <param name="samples">samples</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void CalculateSchedule(IEnumerable<ISample> samples)
        {
            CheckConnected();
            var pc = GetClientId();

            // Generate Cache Information
            IList<ISample> samplesForCalculation = new List<ISample>();
            var cache = new MethodCache();
            foreach (var sample in samples)
            {
                // Only cache flags are set here; no size check runs before the schedule is
                // calculated.
                CheckScriptCache(sample, cache);
                samplesForCalculation.Add(sample);
            }

            // Send samples in batch to scheduler
            var scripts = XmlObjectFactory.CreateScriptArray(samplesForCalculation);

            Call(() => ClientProxy.CalculateSchedule(pc.ToString(), scripts));
        }

        /// <summary>
        /// Reads the schedule.
        /// </summary>
        /// <param name="sampleIds">An optional list of sampleIds to read. If null or empty, the all samples will be read.</param>
        /// <param name="includeResources">true if the resources should be included otherwise false.</param>
        /// <returns>The complete timing information object.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ITimingInformation ReadSchedule(IList <string> sampleIds, bool includeResources)
        {
            CheckConnected();

            // A null id list is passed through as null; the summary says null or empty means every
            // sample.
            var arrayOfIds = sampleIds == null ? null : sampleIds.ToArray();

            var timingInfo = Call(() => ClientProxy.ReadSchedule(arrayOfIds, includeResources));

            // Any missing level of the answer yields null rather than an empty schedule, so
            // callers must check for null.
            if (timingInfo == null)
            {
                return null;
            }

            if (timingInfo.SampleTimings == null)
            {
                return null;
            }

            if (timingInfo.SampleTimings.SampleTimingInformation == null)
            {
                return null;
            }

            var resources = new List<IResourceDescription>();
            if (timingInfo.AllocatedResources != null)
            {
                // Map legacy type into new enum
                var resourceTypeEnum = IsLegacyRobot
                    ? typeof(LegacyResourceType)
                    : typeof(ResourceType);

                foreach (var resource in timingInfo.AllocatedResources)
                {
                    resources.Add(
                        new DtoImplementation.ResourceDescription(
                            resource.id,
                            (ResourceType)Enum.Parse(resourceTypeEnum, resource.type),
                            resource.positionCount));
                }
            }

            var sampleTimings = new List<ISampleTimingInformation>();
            var actionBlockTimings = new List<IActionBlockTimingInformation>();
            if (timingInfo.SampleTimings != null)
            {
                // Map legacy type into new enum
                var resourceTypeEnum = IsLegacyRobot
                    ? typeof(LegacyResourceType)
                    : typeof(ResourceType);

                // ActionBlocks is iterated without a null check, unlike the sample timings.
                foreach (var ab in timingInfo.SampleTimings.ActionBlocks)
                {
                    actionBlockTimings.Add(
                        new ActionBlockTimingInformation(
                            ab.id,
                            (ActionBlockType)Enum.Parse(typeof(ActionBlockType), ab.type),
                            (ResourceType)Enum.Parse(resourceTypeEnum, ab.assignedResourceType),
                            ab.assignedResourceName,
                            ab.assignedResourceIndex,
                            ab.startTime,
                            ab.duration,
                            (ActionBlockState)ab.state));
                }

                if (timingInfo.SampleTimings.SampleTimingInformation != null)
                {
                    foreach (var sampleTiming in timingInfo.SampleTimings.SampleTimingInformation)
                    {
                        var actionBlockReferences = new List<IActionBlockTimingInformation>();
                        foreach (var actionblockRef in sampleTiming.ActionBlockRefs)
                        {
                            // References are resolved by id against the blocks read above; a
                            // reference with no matching block is dropped without error.
                            var abRef = actionBlockTimings.Find(x => x.Id == actionblockRef.referenceId);
                            if (abRef != null)
                            {
                                actionBlockReferences.Add(
                                    new ActionBlockTimingInformationReference(
                                        actionblockRef.id,
                                        abRef));
                            }
                        }

                        sampleTimings.Add(
                            new SampleTimingInformation(
                                sampleTiming.sampleId,
                                sampleTiming.startTime,
                                actionBlockReferences));
                    }
                }
            }

            return new TimingInformation(resources, sampleTimings, actionBlockTimings);
        }

        /// <summary>
        /// Reads out the whole schedule.
        /// </summary>
        /// <returns>The complete timing information object.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ITimingInformation ReadEntireSchedule()
        {
            // Unlike ReadSchedule, no connection check is made before the call.
            var timingInfo = Call(() => ClientProxy.ReadEntireSchedule());

            if (timingInfo == null)
            {
                return null;
            }

            if (timingInfo.SampleTimings == null)
            {
                return null;
            }

            if (timingInfo.SampleTimings.SampleTimingInformation == null)
            {
                return null;
            }

            var resources = new List<IResourceDescription>();
            if (timingInfo.AllocatedResources != null)
            {
                // Map legacy type into new enum
                var resourceTypeEnum = IsLegacyRobot
                    ? typeof(LegacyResourceType)
                    : typeof(ResourceType);

                foreach (var resource in timingInfo.AllocatedResources)
                {
                    resources.Add(
                        new DtoImplementation.ResourceDescription(
                            resource.id,
                        (ResourceType)Enum.Parse(resourceTypeEnum, resource.type),
                            resource.positionCount));
                }
            }

            var sampleTimings = new List<ISampleTimingInformation>();
            var actionBlockTimings = new List<IActionBlockTimingInformation>();
            if (timingInfo.SampleTimings != null)
            {
                // Map legacy type into new enum
                var resourceTypeEnum = IsLegacyRobot
                    ? typeof(LegacyResourceType)
                    : typeof(ResourceType);

                foreach (var ab in timingInfo.SampleTimings.ActionBlocks)
                {
                    actionBlockTimings.Add(
                        new ActionBlockTimingInformation(
                            ab.id,
                            (ActionBlockType)Enum.Parse(typeof(ActionBlockType), ab.type),
                            (ResourceType)Enum.Parse(resourceTypeEnum, ab.assignedResourceType),
                            ab.assignedResourceName,
                            ab.assignedResourceIndex,
                            ab.startTime,
                            ab.duration,
                            (ActionBlockState)ab.state));
                }

                if (timingInfo.SampleTimings.SampleTimingInformation != null)
                {
                    foreach (var sampleTiming in timingInfo.SampleTimings.SampleTimingInformation)
                    {
                        var actionBlockReferences = new List<IActionBlockTimingInformation>();
                        foreach (var actionblockRef in sampleTiming.ActionBlockRefs)
                        {
                            var abRef = actionBlockTimings.Find(x => x.Id == actionblockRef.referenceId);
                            if (abRef != null)
                            {
                                actionBlockReferences.Add(
                                    new ActionBlockTimingInformationReference(
                                        actionblockRef.id,
                                        abRef));
                            }
                        }

                        sampleTimings.Add(
                            new SampleTimingInformation(
                                sampleTiming.sampleId,
                                sampleTiming.startTime,
                                actionBlockReferences));
                    }
                }
            }

            return new TimingInformation(resources, sampleTimings, actionBlockTimings);
        }

        /// <summary>
        /// Retrieves the execution status for the SchedulingManager.
        /// The status includes all internal SampleStates, as well as additional information about
        /// the overall execution state.
        /// </summary>
        /// <returns>
        /// 	<see cref="SampleExecutionStatus"/>
        /// </returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public SampleExecutionStatus GetSampleExecutionStatus()
        {
            // Passes null as the client id; the service decides what that means.
            return this.GetSampleExecutionStatus(null);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public SampleExecutionStatus GetSampleExecutionStatus(string clientId)
        {
            // No connection check is made here either; a null id asks the service for the status
            // without client filtering, if it supports that.
            var response = Call(() => ClientProxy.GetSampleExecutionStatus(clientId));
            
            if (response == null)
            {
                return null;
            }

            var samples = new SampleExecutionStatus
            {
                IsRunning = response.isRunning,
                ExecutionStartTime = response.executionStartTime,
            };

            var resultJitterActionBlocks = new List<int>();
            if (response.JitteringActionBlocks != null)
            {
                // A missing list becomes an empty one, so callers always get a non-null
                // collection.
                resultJitterActionBlocks.AddRange(response.JitteringActionBlocks);
            }

            samples.JitteringActionBlocks = resultJitterActionBlocks;

            var states = new List<SampleStateInfo>();
            if (response.SampleStates != null)
            {
                foreach (var state in response.SampleStates)
                {
                    var stateInfo = new SampleStateInfo
                    {
                        ClientId = state.clientId,
                        SampleId = state.sampleId,
                        State = (SampleState)Enum.Parse(typeof(SampleState), state.state)
                    };

                    states.Add(stateInfo);
                }
            }

            samples.SampleStates = states;

            return samples;
        }

        /// <summary>
        /// Retrieves the sequence status for the SchedulingManager.
        /// The status includes all internal SampleStates, as well as additional information about
        /// the overall execution state.
        /// </summary>
        /// <returns>
        /// 	<see cref="SequenceStatus"/>
        /// </returns>
        public SequenceStatus GetSequenceStatus()
        {
            // An empty client id is sent to the service, while the other overload takes the id as
            // given.
            return this.GetSequenceStatus(String.Empty);
        }

        public SequenceStatus GetSequenceStatus(string clientId)
        {
            var response = Call(() => ClientProxy.GetSequenceStatus(clientId));

            if (response == null)
            {
                return null;
            }

            // Current and next sample stay null when the service reports none.
            var result = new SequenceStatus
            {
                StartTime = response.startTime,
                EndTime = response.endTime,
                CurrentSample = response.CurrentSample == null ? null : new SampleStateInfo
                    {
                        ClientId = response.CurrentSample.clientId,
                        SampleId = response.CurrentSample.sampleId,
                        State = (SampleState)Enum.Parse(typeof(SampleState), response.CurrentSample.state),
                        StartTime = response.CurrentSample.startTime,
                        EndTime = response.CurrentSample.endTime
                    },
                NextSample = response.NextSample == null ? null : new SampleStateInfo
                    {
                        ClientId = response.NextSample.clientId,
                        SampleId = response.NextSample.sampleId,
                        State = (SampleState)Enum.Parse(typeof(SampleState), response.NextSample.state),
                        StartTime = response.NextSample.startTime,
                        EndTime = response.NextSample.endTime
                    }
            };

            return result;
        }

        /// <summary>
        /// Disables the scheduler producer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void DisableExecutor()
        {
            CheckConnected();
            Call(() => this.ClientProxy.DisableExecutor());
        }

        /// <summary>
        /// Enables the scheduler producer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void EnableExecutor()
        {
            CheckConnected();
            Call(() => this.ClientProxy.EnableExecutor());
        }

        /// <summary>
        /// Returns the total number of queued, not yet executed samples.
        /// </summary>
        /// <returns>total number of queued samples</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int GetTotalNumberOfQueuedSamples()
        {
            CheckConnected();
            return Call(() => this.ClientProxy.GetTotalNumberOfQueuedSamples());
        }

        /// <summary>
        /// Returns the number of queued, not yet executed samples.
        /// </summary>
        /// <returns>number of queued samples</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int GetNumberOfQueuedSamples(string clientId)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);

            return this.GetNumberOfQueuedSamples();
        }

        /// <summary>
        /// Returns the number of queued, not yet executed samples.
        /// </summary>
        /// <returns>number of queued samples</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int GetNumberOfQueuedSamples()
        {
            CheckConnected();
            var pc = GetClientId();
            return Call(() => this.ClientProxy.GetNumberOfQueuedSamples(pc.ToString()));
        }

        /// <summary>
        /// Returns the total number of running samples.
        /// </summary>
        /// <returns>total number of running samples</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int GetTotalNumberOfRunningSamples()
        {
            CheckConnected();
            return Call(() => this.ClientProxy.GetTotalNumberOfRunningSamples());
        }
     
        /// <summary>
        /// Reads the timing information data for a method specified by name and hash.
        /// </summary>
        /// <param name="methodName">The method name.</param>
        /// <param name="methodHash">The method hash value.</param>
        /// <returns>The ISampleTimingInformation object.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ISampleTimingInformation ReadTimingInformationData(string methodName, string methodHash)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }

            if (methodHash == null)
            {
                throw new ArgumentNullException("methodHash");
            }

            CheckConnected();
            var result = Call(() => this.ClientProxy.ReadTimingInformationData(methodName, methodHash));

            var actionBlocks = new List<IActionBlockTimingInformation>();
            string sampleId = string.Empty;
            int startTime = 0;
            // Without a result or action blocks this returns an empty timing with an empty sample
            // id and start time 0, never null.
            if (result != null && result.ActionBlocks != null)
            {    
                // Map legacy type into new enum
                var resourceTypeEnum = IsLegacyRobot
                    ? typeof(LegacyResourceType)
                    : typeof(ResourceType);

                foreach (var ab in result.ActionBlocks)
                {
                    actionBlocks.Add(
                        new ActionBlockTimingInformation(
                            ab.id,
                            (ActionBlockType)Enum.Parse(typeof(ActionBlockType), ab.type),
                            (ResourceType)Enum.Parse(resourceTypeEnum, ab.assignedResourceType),
                            ab.assignedResourceName,
                            ab.assignedResourceIndex,
                            ab.startTime,
                            ab.duration,
                            (ActionBlockState)ab.state));
                }

                sampleId = result.sampleId;
                startTime = result.startTime;
            }

            return new SampleTimingInformation(sampleId, startTime, actionBlocks);
        }
  
        /// <summary>
        /// Writes the timing information data for a method.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodHash">The method hash value.</param>
        /// <param name="sampleTimingInformationData">The ISampleTimingInformationData object to write.</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void WriteTimingInformationData(string methodName, string methodHash, ISampleTimingInformation sampleTimingInformationData)
        {
            CheckConnected();

            var timingDataType = new MethodTimingInformationDataType
                                     {
                                         sampleId =
                                             sampleTimingInformationData.SampleId,
                                         startTime =
                                             sampleTimingInformationData.
                                             StartTime
                                     };

            // The array is sized by counting the blocks, then filled while enumerating them again,
            // so both passes must yield the same number of items.
            timingDataType.ActionBlocks =
                new ActionBlockTimingInformationDataType[
                    sampleTimingInformationData.ActionBlocks.Count()];

            // The resource type is written by the name ReadTimingInformationData parses it with.
            var resourceTypeEnum = IsLegacyRobot
                ? typeof(LegacyResourceType)
                : typeof(ResourceType);

            var index = 0;
            foreach (var abs in sampleTimingInformationData.ActionBlocks)
            {
                timingDataType.ActionBlocks[index] =
                    new ActionBlockTimingInformationDataType
                        {
                            assignedResourceType = Enum.GetName(resourceTypeEnum, (int)abs.AssignedResourceType),
                            assignedResourceName = abs.AssignedResourceId,
                            assignedResourceIndex = abs.AssignedResourceIndex,
                            duration = abs.Duration,
                            id = abs.Id,
                            startTime = abs.StartTime,
                            state = (int)abs.State,
                            type =
                                abs.Type.ToString()
                        };
                index++;
            }

            Call(() => this.ClientProxy.WriteTimingInformationData(methodName, methodHash, timingDataType));
        }

        /// <summary>
        /// Deletes the timing information data for the method specified by name and hash.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodHash">The method hash value.</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void DeleteTimingInformationData(string methodName, string methodHash)
        {
            CheckConnected();
            Call(() => this.ClientProxy.DeleteTimingInformationData(methodName, methodHash));
        }

        /// <summary>
        /// Deletes all timing information data for all methods
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void DeleteAllTimingInformationData()
        {
            CheckConnected();
            Call(() => this.ClientProxy.DeleteAllTimingInformationData());
        }

        /// <summary>
        /// Gets the number of stored timing infos
        /// </summary>
        /// <returns>number of stored timing infos</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int GetNumberOfStoredTimingInfos()
        {
            CheckConnected();
            return Call(() => this.ClientProxy.GetNumberOfStoredTimingInfos());
        }

        /// <summary>
        /// returns a CurrentlyRunningSampleInformation for the cds specified with the given clientId.
        /// The previous logInfo will be concatenated with the current session logInfo and returned.
        /// On consecutive call the logInfo will start where before the previous logInfo end, until the sample is over,
        /// When the sample is over empty loginfo will be returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public SampleExecutionInformation CurrentlyRunningSample(string clientId)
        {
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentException("is null or empty", "clientId");
            }

            CheckConnected();
            SampleExecutionInformation r;
            try
            {
                // Any communication failure is reported as an oversized log delta, since the call
                // itself carries no size limit check.
                var rType = Call(() => ClientProxy.CurrentlyRunningSample(clientId));
                // A null answer from the service would fail here with a null reference, not with
                // the message below.
                r = new SampleExecutionInformation(rType.clientId, rType.sampleId, rType.Value);
            }
            catch (CommunicationException ex)
            {
                // if loginfo is too large, transferring it fails, so tell the client to be more granular with loginfo requests
                throw new PalOperationFailedException("Delta loginfo is too large. Call this operation again to get a smaller delta loginfo", ex);
            }

            return r;
        }

        /// <summary>
        /// Reads the scheduler settings.
        /// </summary>
        /// <returns>
        /// The scheduler settings.
        /// </returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ISchedulerSettings ReadSchedulerSettings()
        {
            CheckConnected();

            return new SchedulerSettingsData(Call(() => this.ClientProxy.ReadSchedulerSettings()));
        }

        /// <summary>
        /// Writes the scheduler settings.
        /// </summary>
        /// <param name="clientId">
        /// client id</param>
        /// <param name="newSettings">The new scheduler settings.</param>
        /// <returns>
        /// The fixed scheduler settings which might differ from the new settings.
        /// </returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ISchedulerSettings WriteSchedulerSettings(string clientId, ISchedulerSettings newSettings)
        {
            CheckClientIdAndThrowExceptionOtherwise(clientId);
            return this.WriteSchedulerSettings(newSettings);
        }

        public void Dispose()
        {
            // Disposal closes the proxy once; the disposed flag makes repeated calls do nothing.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Only on explicit disposal; the finalizer path leaves the managed proxy
                    // alone.
                    CloseProxy();
                }

                disposed = true;
            }
        }

        #endregion ISampleExecutionService

        #region consumer delegates

        private void ConsumeStoppedAtNextActivityEvent(object message, object args)
        {
            var r = args as StoppedAtNextActivityEventArgsType;
            // Stop events with no next activity are dropped without raising the event.
            if (r == null || r.NextActivity == null)
            {
                return;
            }

            var activityData =
                DataObjectFactory.CreateActivity(
                    machineLayerAccess.GetActivityDescription(r.NextActivity.activityName),
                    r.NextActivity);

            // The bounds are used without a null check, unlike NextActivity.
            ISourceBounds syntaxBounds = new SourceBoundsData(
                r.NextActivityBounds.startLine,
                r.NextActivityBounds.startColumn,
                r.NextActivityBounds.endLine,
                r.NextActivityBounds.endColumn);

            StoppedAtNextActivityEventArgs events = new StoppedAtNextActivityEventArgs(r.clientId, r.sampleId, activityData, syntaxBounds);
            OnStoppedAtNextActivity(events);
        }

        private void OnStoppedAtNextActivity(StoppedAtNextActivityEventArgs args)
        {
            if (StoppedAtNextActivity != null)
            {
                StoppedAtNextActivity(this, args);
            }
        }

        private void ConsumeSampleStateChangedEvent(object message, object args)
        {
            var r = args as SampleStateChangedEventArgsType;
            if (r != null)
            {
                SampleState newState;
                if (Enum.IsDefined(typeof(SampleState), r.newState))
                {
                    newState = (SampleState)Enum.Parse(typeof(SampleState), r.newState);
                }
                else
                {
                    // A state name the client enum does not define is reported as Executing, so an
                    // unknown state from a newer server never throws here; Enum.IsDefined with a
                    // string is case-sensitive, so a name differing only in case also falls back
                    // to Executing.
                    newState = SampleState.Executing;
                }

                var eventArgs = new SampleStateChangedEventArgs(r.clientId, r.sampleId, newState, r.invalidReason, r.timestamp);
                this.OnSampleStateChanged(eventArgs);
            }
            else
            {
                // Wrong payload types are logged, not raised, so subscribers never see a malformed
                // state change.
                logger.Error("ConsumeSampleStateChangedEvent Invalid Message Type: message={0} args={1}",
                    TypeHelper.DescribeObject(message), TypeHelper.DescribeObject(args));
            }
        }

        private void OnSampleStateChanged(SampleStateChangedEventArgs args)
        {
            if (SampleStateChanged != null)
            {
                SampleStateChanged(this, args);
            }
        }

        private void ConsumeScheduleUpdatedEvent(object message, object args)
        {
            if (this.ScheduleUpdated != null)
            {
                // A payload that is not EventArgs reaches subscribers as null.
                this.ScheduleUpdated(this, args as EventArgs);
            }
        }

        private void ConsumeSequenceAbortedEvent(object message, object args)
        {
            this.NotifySequenceAborted();
        }

        private void ConsumeSequenceStartedEvent(object message, object args)
        {
            var eventArgsType = args as SequenceEventArgsType;
            // Payloads of another type are dropped without logging, unlike state changes.
            if (eventArgsType != null)
            {
                var eventArgs = new SequenceEventArgs(eventArgsType.sequenceId);
                this.NotifySequenceStarted(eventArgs);
            }
        }

        private void ConsumeSequenceFinishedEvent(object message, object args)
        {
            var eventArgsType = args as SequenceEventArgsType;
            if (eventArgsType != null)
            {
                var eventArgs = new SequenceEventArgs(eventArgsType.sequenceId);
                this.NotifySequenceFinished(eventArgs);
            }
        }

        private void NotifySequenceAborted()
        {
            if (this.SequenceAborted != null)
            {
                this.SequenceAborted(this, EventArgs.Empty);
            }
        }

        private void NotifySequenceStarted(SequenceEventArgs args)
        {
            if (this.SequenceStarted != null)
            {
                this.SequenceStarted(this, args);
            }
        }

        private void NotifySequenceFinished(SequenceEventArgs args)
        {
            if (this.SequenceFinished != null)
            {
                this.SequenceFinished(this, args);
            }
        }

        private void ConsumeScheduleExecutionEvent(object message, object args)
        {
            var r = args as ScheduleEventArgsType;
            if (r == null)
            {
                return;
            }

            if (ScheduleExecutionEvent != null)
            {
                // Parsed only when someone subscribes; an unknown event type then throws inside
                // the event consumer.
                var eventType = (ScheduleRuntimeEvent)Enum.Parse(typeof(ScheduleRuntimeEvent), r.eventType);
                this.ScheduleExecutionEvent(this, new ScheduleEventArgs(eventType, r.actionblockId, r.timestamp));
            }
        }

        #region auxiliary

        /// <summary>
        /// Legacy means either protocol feature is missing; both must be available for the current
        /// resource enum.
        /// </summary>
        private bool IsLegacyRobot
        {
            get
            {
                var protocolFeatures = palPlusRemoteService.Features;
                // Read from the machine service on every call, so it follows that service's
                // current feature set.
                return !protocolFeatures.IsAvalable(
                       ProtocolFeatures.ColumnResourceName)
                       || !protocolFeatures.IsAvalable(
                       ProtocolFeatures.SchedulerArbiter);
            }
        }

        #endregion auxiliary
        #endregion consumer delegates
        #endregion methods
    }
}
