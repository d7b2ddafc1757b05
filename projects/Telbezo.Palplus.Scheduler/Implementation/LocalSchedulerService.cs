/*
 * Exposes the robot's scheduler (sample creation, validation, execution, testing and
 * administration) through the service interfaces by forwarding almost every call to one
 * SchedulerController. Each controller event is re-raised with this service as the sender. Before
 * validation, a script's context is filled with the client id, the controller, fresh scheduler
 * settings, machine access and overlapping resources. Every execution request passes through
 * CheckSamples, then AcceptSamples, then Submit with an ExecutionMode. Overloads without a client
 * id use the controller's LocalClientId. Timing data and CDS-ready state go to separate singletons
 * rather than to the controller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.DtoImplementation;
using Telbezo.Palplus.SampleLibrary.Resources;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Execution;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// The scheduler services on the robot itself (over the <see cref="SchedulerController"/>); the overloads
    /// without a client id act for the robot's own client.
    /// </summary>
    internal sealed class LocalSchedulerService : ISampleExecutionService, ISampleCreationService, ISchedulerTestingService, ISchedulerAdministrationService, IService
    {
        /// <summary>
        /// Set once in the constructor and checked for null there, so every member can call it
        /// without a guard.
        /// </summary>
        private readonly SchedulerController controller;

        public LocalSchedulerService(SchedulerController controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            this.controller = controller;
            // Each lambda reads the event field when the controller fires, so handlers added after
            // construction are still reached. Because of these subscriptions, the controller keeps
            // a reference to this service for as long as the controller lives.
            controller.SampleStateChanged += (sender, e) => Raise(SampleStateChanged, e);
            controller.ScheduleUpdated += (sender, e) => Raise(ScheduleUpdated, e);
            controller.ScheduleExecutionEvent += (sender, e) => Raise(ScheduleExecutionEvent, e);
            controller.SequenceStarted += (sender, e) => Raise(SequenceStarted, e);
            controller.SequenceFinished += (sender, e) => Raise(SequenceFinished, e);
            controller.SequenceAborted += (sender, e) => Raise(SequenceAborted, e);
            controller.StoppedAtNextActivity += (sender, e) => Raise(StoppedAtNextActivity, e);
        }

        #region events

        public event EventHandler<SampleStateChangedEventArgs> SampleStateChanged;

        public event EventHandler SequenceAborted;

        public event EventHandler<SequenceEventArgs> SequenceStarted;

        public event EventHandler<SequenceEventArgs> SequenceFinished;

        public event EventHandler ScheduleUpdated;

        public event EventHandler<ScheduleEventArgs> ScheduleExecutionEvent;

        public event EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity;

        /// <summary>
        /// The handler is passed in as a parameter, so the null check and the call use the same
        /// delegate snapshot even if a subscriber detaches in between.
        /// </summary>
        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Needed for the events typed as plain EventHandler, SequenceAborted and ScheduleUpdated,
        /// which the generic overload cannot accept.
        /// </summary>
        private void Raise(EventHandler handler, EventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        /// <summary>
        /// The client id that every parameterless overload passes on to its client-id overload.
        /// </summary>
        public string ClientId
        {
            get { return controller.LocalClientId; }
        }

        #region ISampleCreationService

        /// <summary>
        /// The creation methods only build objects through ScriptFactory or the builder. No context
        /// is injected here; the Validate methods do that later.
        /// </summary>
        public IProcedure CreateProcedure(string procedureEntryPoint, string procedureScript)
        {
            return ScriptFactory.CreateProcedureFromScript(procedureEntryPoint, procedureScript);
        }

        public IProcedure CreateProcedureFromSubprocedures(string enclosingProcedureName, IEnumerable<IParameterDescription> enclosingProcedureParameters,
            IEnumerable<IDictionary<string, object>> subProceduresParameterValues, IEnumerable<ScriptReturnValueType> returnValueTypes, IEnumerable<IProcedure> subProcedures)
        {
            return ScriptFactory.CreateProcedureFromSubprocedures(enclosingProcedureName, enclosingProcedureParameters, subProceduresParameterValues, returnValueTypes, subProcedures);
        }

        public IMethod CreateMethod(string methodEntryPoint, string methodScript)
        {
            return ScriptFactory.CreateMethodFromScript(methodEntryPoint, methodScript);
        }

        public IMethod CreateMethod(string methodEntryPoint, IEnumerable<IParameterDescription> sampleListParameters, IDictionary<string, object> methodParameterValues,
            ScriptReturnValueType returnValueType, IProcedure procedure)
        {
            return ScriptFactory.CreateMethodFromProcedure(methodEntryPoint, sampleListParameters, methodParameterValues, returnValueType, procedure);
        }

        /// <summary>
        /// jobBuilder is not null-checked, so a null builder fails with a NullReferenceException.
        /// </summary>
        public ISample CreateSample(IJobBuilder jobBuilder, string jobId, string displayName)
        {
            return jobBuilder.Create(jobId, displayName);
        }

        public ISample CreateSample(string sampleId, SampleDescription sampleDescription)
        {
            // The sample's display name is taken from the description's ScriptDefinition, not
            // supplied by the caller.
            return sampleDescription.Create(sampleId, sampleDescription.ScriptDefinition.DisplayName);
        }

        /// <summary>
        /// The context must be filled before Parse runs, because parsing and validation both read
        /// the client id, the settings and the machine access from it. errorLogger is assigned
        /// before the first return, so a caller can read the messages even when parsing fails.
        /// </summary>
        public bool ValidateSample(string clientId, ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            if (sampleToValidate == null)
            {
                throw new ArgumentNullException("sampleToValidate");
            }

            var context = sampleToValidate.Context;
            context.ClientId = clientId;
            context.SchedulerController = controller;
            // Settings are read again from the SettingsProvider on every validation, so a settings
            // change takes effect on the next call without caching.
            context.SchedulerSettings = controller.SettingsProvider.ReadSettings();
            errorLogger = context.ErrorLogger;
            InjectMachineAccess(context);
            // Cast is lazy, so the targets are only converted when the script enumerates them. A
            // target that does not implement IOverlappingResource throws InvalidCastException at
            // that point, not here.
            context.Environment.AvailableOverlappingResources = controller.ResourceAccess.GetOverlappingTargets().Cast<IOverlappingResource>();

            // Parsing happens at most once per script. If parsing fails, the method returns false
            // and Validate never runs.
            if (!sampleToValidate.Script.IsParsed && !sampleToValidate.Script.Parse(context))
            {
                return false;
            }

            return sampleToValidate.Script.Validate(context);
        }

        public bool ValidateSample(ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            return ValidateSample(ClientId, sampleToValidate, out errorLogger);
        }

        /// <summary>
        /// Unlike ValidateSample, this sets neither the client id nor the settings, and it does not
        /// parse. Only machine access is injected before Validate, and the logger comes from the
        /// context's Environment.
        /// </summary>
        public bool ValidateMethod(string clientId, IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            if (methodToValidate == null)
            {
                throw new ArgumentNullException("methodToValidate");
            }

            errorLogger = methodToValidate.Context.Environment.ErrorLogger;
            InjectMachineAccess(methodToValidate.Context);
            return methodToValidate.Script.Validate(methodToValidate.Context);
        }

        public bool ValidateMethod(IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            return ValidateMethod(ClientId, methodToValidate, out errorLogger);
        }

        public bool ValidateProcedure(string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            if (procedureToValidate == null)
            {
                throw new ArgumentNullException("procedureToValidate");
            }

            errorLogger = procedureToValidate.Context.Environment.ErrorLogger;
            InjectMachineAccess(procedureToValidate.Context);
            return procedureToValidate.Script.Validate(procedureToValidate.Context);
        }

        public bool ValidateProcedure(IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            return ValidateProcedure(ClientId, procedureToValidate, out errorLogger);
        }

        /// <summary>
        /// Both the context and its Environment receive the same machine access, so code that reads
        /// either one sees the same object.
        /// </summary>
        private void InjectMachineAccess(IContext context)
        {
            context.MachineLayerAccess = controller.MachineAccess;
            context.Environment.MachineAccess = controller.MachineAccess;
        }

        public List<IParameterDescription> GetProcedureParameterDescriptions(IProcedure procedure)
        {
            return procedure.Context.Environment.ModuleEntryProcedure;
        }

        [Obsolete]
        public SampleExecutionInformation CurrentlyRunningSample(string clientId)
        {
            return controller.CurrentlyRunningSample(clientId);
        }

        /// <summary>
        /// When executeStepwise is true, execution is advanced with StepToNextActivity or released
        /// with DisableStepwiseExecution. Both forward directly to the controller.
        /// </summary>
        public void ExecuteSampleForTesting(string clientId, ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            if (sample == null)
            {
                throw new ArgumentNullException("sample");
            }

            controller.ExecuteForTesting(clientId, sample, executeStepwise, suppressAnyCleanupAndReset);
        }

        public void ExecuteSampleForTesting(ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            ExecuteSampleForTesting(ClientId, sample, executeStepwise, suppressAnyCleanupAndReset);
        }

        public void StepToNextActivity()
        {
            controller.StepToNextActivity();
        }

        public void DisableStepwiseExecution()
        {
            controller.DisableStepwiseExecution();
        }

        #endregion

        #region ISampleExecutionService

        /// <summary>
        /// Samples are accepted before submission, as in ExecuteSampleBatch. There is no empty-list
        /// shortcut here, so an empty sequence still reaches the controller in CalculateSchedule
        /// mode.
        /// </summary>
        public void CalculateSchedule(string clientId, IEnumerable<ISample> samples)
        {
            var list = CheckSamples(samples);
            controller.AcceptSamples(clientId, list, false);
            controller.Submit(clientId, list, ExecutionMode.CalculateSchedule);
        }

        public void DeleteSchedule()
        {
            controller.DeleteSchedule();
        }

        /// <summary>
        /// A null id list together with includeResources set to true asks the controller for the
        /// whole schedule.
        /// </summary>
        public ITimingInformation ReadEntireSchedule()
        {
            return controller.ReadSchedule(null, true);
        }

        public ITimingInformation ReadSchedule(IList<string> sampleIds, bool includeResources)
        {
            return controller.ReadSchedule(sampleIds, includeResources);
        }

        public SampleExecutionStatus GetSampleExecutionStatus()
        {
            return GetSampleExecutionStatus(ClientId);
        }

        public SampleExecutionStatus GetSampleExecutionStatus(string clientId)
        {
            return controller.GetExecutionStatus(clientId);
        }

        public SequenceStatus GetSequenceStatus()
        {
            return GetSequenceStatus(ClientId);
        }

        public SequenceStatus GetSequenceStatus(string clientId)
        {
            return controller.GetSequenceStatus(clientId);
        }

        /// <summary>
        /// Wraps the single sample in a one-element array and always chooses the non-scheduled
        /// path. A null sample is rejected by CheckSamples with an ArgumentException.
        /// </summary>
        public void ExecuteSample(string clientId, ISample sample)
        {
            ExecuteSamples(clientId, new[] { sample }, false);
        }

        /// <summary>
        /// The batch count from ExecuteSampleBatch is discarded. Despite the different parameter
        /// name, the flag is passed straight through as executeWithSchedule.
        /// </summary>
        public void ExecuteSamples(string clientId, IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            ExecuteSampleBatch(clientId, samples, useOverlappableScheduler);
        }

        public void ExecuteSamples(IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            ExecuteSamples(ClientId, samples, useOverlappableScheduler);
        }

        /// <summary>
        /// Returns whatever Submit returns. An empty batch returns 0 without calling the
        /// controller. Example: two samples with executeWithSchedule true lead to
        /// AcceptSamples(clientId, list, false) and then Submit(clientId, list,
        /// ExecutionMode.Scheduled).
        /// </summary>
        public uint ExecuteSampleBatch(string clientId, IEnumerable<ISample> samples, bool executeWithSchedule)
        {
            var list = CheckSamples(samples);
            if (list.Count == 0)
            {
                return 0;
            }

            controller.AcceptSamples(clientId, list, false);
            return controller.Submit(clientId, list, executeWithSchedule ? ExecutionMode.Scheduled : ExecutionMode.NonScheduled);
        }

        /// <summary>
        /// The sequence is enumerated once by ToList, so a lazy or one-shot source yields the same
        /// list for both AcceptSamples and Submit. A null sequence throws ArgumentNullException,
        /// and a null element throws ArgumentException.
        /// </summary>
        private static List<ISample> CheckSamples(IEnumerable<ISample> samples)
        {
            if (samples == null)
            {
                throw new ArgumentNullException("samples");
            }

            var list = samples.ToList();
            if (list.Any(sample => sample == null))
            {
                throw new ArgumentException("A sample is null.", "samples");
            }

            return list;
        }

        public bool CanExecuteSample(string clientId)
        {
            return controller.CanExecuteSample(clientId);
        }

        public bool CanExecuteSample()
        {
            return CanExecuteSample(ClientId);
        }

        /// <summary>
        /// The log bytes are parsed as XML with XmlResolver set to null, so no external DTDs or
        /// entities are fetched. The DTO must be fully read before the using block disposes the
        /// stream.
        /// </summary>
        public IExecutionLogData GetExecutionLogAsDto(string clientId, string sampleId)
        {
            using (var stream = GetExecutionLog(clientId, sampleId))
            {
                var reader = new XmlTextReader(stream) { XmlResolver = null };
                return ExecutionLogData.ReadFromXmlDocument(reader);
            }
        }

        public IExecutionLogData GetExecutionLogAsDto(string sampleId)
        {
            return GetExecutionLogAsDto(ClientId, sampleId);
        }

        /// <summary>
        /// The returned MemoryStream wraps the controller's byte array, and disposing it is the
        /// caller's job.
        /// </summary>
        public Stream GetExecutionLog(string clientId, string sampleId)
        {
            return new MemoryStream(controller.GetExecutionLog(clientId, sampleId));
        }

        public void StopMySamples(string clientId)
        {
            controller.StopByClientId(clientId);
        }

        public void StopMySamples()
        {
            StopMySamples(ClientId);
        }

        public void AbortMySamples(string clientId)
        {
            controller.AbortByClientId(clientId);
        }

        public void AbortMySamples()
        {
            AbortMySamples(ClientId);
        }

        /// <summary>
        /// Looks up the role of this service's own client, not of a passed client id. If that role
        /// equals roleName, nothing is aborted. If no role is assigned, any roleName is aborted.
        /// </summary>
        public void AbortTheirSamples(string roleName)
        {
            string ownRole;
            if (controller.LockManager.TryGetAssignedRole(ClientId, out ownRole) && ownRole == roleName)
            {
                // The own role is never aborted this way.
                return;
            }

            controller.AbortByRolename(roleName);
        }

        public void AbortAllSamples()
        {
            controller.AbortAll();
        }

        /// <summary>
        /// CDS-ready state is kept in the CdsReadyController singleton, so it is shared across all
        /// service instances and is independent of the controller.
        /// </summary>
        public bool IsCdsReady(string clientId)
        {
            return CdsReadyController.Instance().IsCdsReady(clientId);
        }

        public void SetCdsReady(string clientId, bool state)
        {
            CdsReadyController.Instance().SetCdsReady(clientId, state);
        }

        #endregion

        #region ISchedulerTestingService

        /// <summary>
        /// These two forward directly to the controller to switch its executor off and on.
        /// </summary>
        public void DisableExecutor()
        {
            controller.DisableExecutor();
        }

        public void EnableExecutor()
        {
            controller.EnableExecutor();
        }

        /// <summary>
        /// A null client id makes the controller count queued samples of all clients. The
        /// parameterless overload counts only the local client's samples.
        /// </summary>
        public int GetTotalNumberOfQueuedSamples()
        {
            return controller.GetNumberOfQueuedSamples(null);
        }

        public int GetNumberOfQueuedSamples(string clientId)
        {
            return controller.GetNumberOfQueuedSamples(clientId);
        }

        public int GetNumberOfQueuedSamples()
        {
            return GetNumberOfQueuedSamples(ClientId);
        }

        public int GetTotalNumberOfRunningSamples()
        {
            return controller.GetTotalNumberOfRunningSamples();
        }

        /// <summary>
        /// Returns null when the store holds nothing for this name and hash pair. Otherwise the
        /// stored entity is converted into a DTO.
        /// </summary>
        public ISampleTimingInformation ReadTimingInformationData(string methodName, string methodHash)
        {
            var timingInformation = TimingInformationStore.Instance.ReadTimingInformation(methodName, methodHash);
            return timingInformation == null ? null : TimingInformationFactory.CreateDtoFromEntity(timingInformation, methodName, 0);
        }

        /// <summary>
        /// The DTO is converted to an entity before storing, under the same name and hash key that
        /// reading and deleting use.
        /// </summary>
        public void WriteTimingInformationData(string methodName, string methodHash, ISampleTimingInformation sampleTimingInformationData)
        {
            TimingInformationStore.Instance.WriteTimingInformation(methodName, methodHash, TimingInformationFactory.CreateEntityFromDto(sampleTimingInformationData));
        }

        public void DeleteTimingInformationData(string methodName, string methodHash)
        {
            TimingInformationStore.Instance.DeleteTimingInformation(methodName, methodHash);
        }

        public void DeleteAllTimingInformationData()
        {
            TimingInformationStore.Instance.DeleteAllTimingInformation();
        }

        /// <summary>
        /// The count comes from the same TimingInformationStore singleton the read, write and
        /// delete methods use.
        /// </summary>
        public int GetNumberOfStoredTimingInfos()
        {
            return TimingInformationStore.Instance.StoredTimingInformationCount;
        }

        #endregion

        #region ISchedulerAdministrationService

        /// <summary>
        /// Reading and writing settings go through controller.Configuration. The write returns the
        /// settings object that Configuration gives back.
        /// </summary>
        public ISchedulerSettings ReadSchedulerSettings()
        {
            return controller.Configuration.ReadSchedulerSettings();
        }

        public ISchedulerSettings WriteSchedulerSettings(string clientId, ISchedulerSettings newSettings)
        {
            return controller.Configuration.WriteSchedulerSettings(clientId, newSettings);
        }

        public ISchedulerSettings WriteSchedulerSettings(ISchedulerSettings newSettings)
        {
            return WriteSchedulerSettings(ClientId, newSettings);
        }

        public string GetSystemConfigurationInformation()
        {
            return controller.Configuration.GetSystemInformation();
        }

        /// <summary>
        /// Access mode is set per calling client but read without a client id, so GetAccessMode
        /// returns a single mode.
        /// </summary>
        public void SetAccessMode(string clientId, SchedulerAccessMode newMode)
        {
            controller.Configuration.SetAccessMode(clientId, newMode);
        }

        public void SetAccessMode(SchedulerAccessMode newMode)
        {
            SetAccessMode(ClientId, newMode);
        }

        public SchedulerAccessMode GetAccessMode()
        {
            return controller.Configuration.GetAccessMode();
        }

        /// <summary>
        /// Locking uses the same LockManager whose role lookup AbortTheirSamples relies on. The
        /// result of CanLock and Lock is whatever LockManager returns.
        /// </summary>
        public bool CanLock(string clientId)
        {
            return controller.LockManager.CanLock(clientId);
        }

        public bool CanLock()
        {
            return CanLock(ClientId);
        }

        public bool Lock(string clientId, string cdsDescription)
        {
            return controller.LockManager.Lock(clientId, cdsDescription);
        }

        public bool Lock(string cdsDescription)
        {
            return Lock(ClientId, cdsDescription);
        }

        public void Unlock(string clientId)
        {
            controller.LockManager.Unlock(clientId);
        }

        public void Unlock()
        {
            Unlock(ClientId);
        }

        /// <summary>
        /// Lists the connected CDS as reported by the LockManager.
        /// </summary>
        public IEnumerable<string> GetConnectedCds()
        {
            return controller.LockManager.GetConnectedCds();
        }

        #endregion
    }
}
