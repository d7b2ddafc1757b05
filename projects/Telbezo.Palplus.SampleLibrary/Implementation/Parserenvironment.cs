namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    #region usings

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using AbstractSyntaxTree;

    using Base;
    using Base.Exceptions;
    using Base.ParameterFramework;
    using Base.Units;

    using ContextAnalysis;

    using PalPlusApi;

    using SampleLibrary;

    using TimingInformation;

    #endregion

    /// <summary>
    ///   Implementation of the ParserEnvironment
    /// </summary>
    public class ParserEnvironment : IParameterContainer, IParameterDescriptionContainer, IDisposable
    {
        /// <summary>
        ///   The procedure list for the brimerel scripts.
        /// </summary>
        internal List<ProcedureDeclaration> BrimerelProcedureList;

        /// <summary>The status service.</summary>
        private readonly IMachineStatusService statusService;

        /// <summary>The variable description.</summary>
        private readonly List<IParameterDescription> variableDescriptions = new List<IParameterDescription>();

        /// <summary>The variables.</summary>
        private readonly List<IParameter> variables = new List<IParameter>();

        /// <summary>The wait confirmation.</summary>
        private readonly AutoResetEvent waitActivityConfirmation = new AutoResetEvent(false);

        /// <summary>The current error logger</summary>
        private ErrorLogger errorLogger;

        /// <summary>The parameter container helper.</summary>
        private readonly ParameterContainerHelper parameterContainerHelper;

        /// <summary>The parameter description container helper.</summary>
        private readonly ParameterDescriptionContainerHelper parameterDescriptionContainerHelper;
        
        /// <summary>
        /// Invoked by WaitActivityConfirmation just before it blocks, so a debugger front end can
        /// show the step it is pausing on. It stays null until EnableStepwiseExecutionMode is
        /// called, and DisableStepwiseExecution leaves it set.
        /// </summary>
        private OnWaitForActivityConfirmation waitForActivityConfirmationCallback;

        /// <summary>The data service.</summary>
        private IMachineDataService dataService;

        /// <summary>The reference script.</summary>
        private IValidatable referenceScript;

        /// <summary>The status messenger.</summary>
        private StatusMessenger statusMessenger;

        /// <summary>
        /// Set once by Dispose(bool) so a second Dispose call returns at once; no other member
        /// checks it.
        /// </summary>
        private bool disposed;
        
        /// <summary>
        ///   Initializes a new instance of the <see cref="ParserEnvironment" /> class.
        ///   ParserEnvironment Constructor.
        /// </summary>
        /// <param name="referenceScript">The reference Script.</param>
        /// <param name="errorLogger">The logging Instance.</param>
        /// <param name="machineObjectDataCache"> The machine object data cache. </param>
        /// <param name="machineStatusService"> The machine status service. </param>
        /// <param name="machineDataService"> The machine data service. </param>
        /// <exception cref="System.ArgumentNullException">If reference script is null.</exception>
        public ParserEnvironment(IValidatable referenceScript, ErrorLogger errorLogger, MachineObjectDataCache machineObjectDataCache, IMachineStatusService machineStatusService, IMachineDataService machineDataService)
        {
            // Only the reference script is checked. The logger, cache and services may be null
            // here, and the members that use them (StatusMessenger, GetCachedMachineObjectData)
            // fail later rather than here.
            if (referenceScript == null)
            {
                throw new ArgumentNullException("referenceScript");
            }

            this.referenceScript = referenceScript;
            this.errorLogger = errorLogger;
            // The cache is kept by reference, not copied, so any other ParserEnvironment given the
            // same cache sees the entries this one adds.
            MachineObjectCache = machineObjectDataCache;
            statusService = machineStatusService;
            dataService = machineDataService;
            Job = new Job();
            // The helpers wrap the same list instances that Reset and Dispose clear. Those lists
            // are never replaced, so clearing them empties what the helpers see as well.
            this.parameterContainerHelper = new ParameterContainerHelper(variables, this);
            this.parameterDescriptionContainerHelper = new ParameterDescriptionContainerHelper(variableDescriptions);
            ModuleEntryProcedure = new List<IParameterDescription>();
            IdentificationTable = new IdentificationTable();
            // Both flags are false at start; a new environment runs without pausing and without an
            // abort request.
            RequestAbort = false;
            StepwiseExecution = false;
        }

        /// <summary>
        /// Set from outside only; nothing shown reads it.
        /// </summary>
        public string AssignedRoleName { get; set; }

        /// <summary>
        ///   Gets or sets the callback for finished action blocks.
        /// </summary>
        public AsyncCallback OnActionBlockFinishedCallback { get; set; }

        /// <summary>
        /// Gets the status messenger.
        /// </summary>
        public StatusMessenger StatusMessenger
        {
            // Created lazily on first read and reused afterwards. A null status service is passed
            // through as is, and there is no locking, so two threads reading at the same time can
            // each create one.
            get
            {
                if (this.statusMessenger == null)
                {
                    this.statusMessenger = new StatusMessenger(statusService);
                }

                return this.statusMessenger;
            }
        }

        public PalException OccurredException { get; set; }
        
        public string AssignedDisplayName
        {
            get
            {
                // Non-sample scripts have no display name, so this returns an empty string rather
                // than null.
                if (referenceScript is ISample)
                {
                    return ((ISample)referenceScript).DisplayName;
                }

                return string.Empty;
            }
        }

        /// <summary>
        ///   Gets or sets the machine data service to get the data form the machine model.
        /// </summary>
        public IMachineDataService MachineDataService
        {
            get
            {
                return dataService;
            }

            set
            {
                dataService = value;
            }
        }

        /// <summary>
        ///   Gets a value indicating whether has to wait for cds before start.
        /// </summary>
        public bool HasToWaitForCdsBeforeStart
        {
            get
            {
                // A script that is not an ISample never waits, so this is false for it and
                // IsCommandSample treats it as a command sample.
                return this.referenceScript is ISample && ((ISample)this.referenceScript).Context.HasToWaitForCdsBeforeStart;
            }
        }


        /// <summary>
        ///   Gets a value indicating whether has to wait for chromatograph before start.
        /// </summary>
        public bool HasToWaitForChromatographBeforeStart
        {
            get
            {
                return this.referenceScript is ISample && ((ISample)this.referenceScript).Context.HasToWaitForChromatographBeforeStart;
            }
        }

        /// <summary>
        ///   Gets or sets the scheduler settings.
        /// </summary>
        public ISchedulerSettings SchedulerSettings { get; set; }

        /// <summary>
        ///   Gets or sets the current logger.
        /// </summary>
        public ErrorLogger CurrentErrorLogger
        {
            get
            {
                return errorLogger;
            }

            set
            {
                errorLogger = value;
            }
        }

        /// <summary>
        ///   Gets or sets the execution start time.
        /// </summary>
        public DateTime ExecutionStartTime { get; set; }

        /// <summary>
        ///   Gets or sets the execution end time.
        /// </summary>
        public DateTime ExecutionEndTime { get; set; }

        /// <summary>
        ///   Gets a value indicating whether this instance has been injected.
        /// </summary>
        public bool IsInjected
        {
            get
            {
                // Being injected means an injected signal has been stored. Setting InjectedSignal
                // back to null makes the instance report not injected again.
                return this.InjectedSignal != null;
            }
        }

        /// <summary>
        ///   Gets or sets the injected signal.
        /// </summary>
        public SignalEvent InjectedSignal { get; set; }

        /// <summary>
        ///   Gets or sets the ready signal.
        /// </summary>
        public SignalEvent ReadySignal { get; set; }

        /// <summary>
        /// Gets a value indicating whether stepwise execution is enabled.
        /// </summary>
        public bool StepwiseExecution { get; private set; }

        /// <summary>
        /// Sets <see cref="StepwiseExecution"/> to <see langword="false"/>.
        /// </summary>
        public void DisableStepwiseExecution()
        {
            StepwiseExecution = false;
        }

        /// <summary>
        /// Sets <see cref="StepwiseExecution"/> to <see langword="true"/>.
        /// </summary>
        /// <param name="callback">Callback to call before waiting for activity confirmation.</param>
        public void EnableStepwiseExecutionMode(OnWaitForActivityConfirmation callback)
        {
            // The callback is replaced on every call; a null callback still turns on stepwise mode
            // but skips the notification before each wait.
            StepwiseExecution = true;

            waitForActivityConfirmationCallback = callback;
        }

        /// <summary>
        ///   Allows the Stepwise Execution to continue.
        /// </summary>
        public void ConfirmNextStep()
        {
            // AutoResetEvent keeps a single pending Set. A confirmation sent before the wait
            // releases the next wait, but several confirmations in a row still release only one
            // step.
            this.waitActivityConfirmation.Set();
        }

        /// <summary>
        ///   Blocks Thread until next Step is Confirmend
        /// </summary>
        public void WaitActivityConfirmation()
        {
            // The callback runs on the executing thread before blocking, so a callback that waits
            // for ConfirmNextStep itself would deadlock.
            if (waitForActivityConfirmationCallback != null)
            {
                waitForActivityConfirmationCallback();
            }

            // Blocks with no timeout. RequestAbort is not checked here, so an abort cannot release
            // a step that is waiting for confirmation.
            this.waitActivityConfirmation.WaitOne();
        }

        /// <summary>
        ///   Gets or sets the currently debugged activity.
        /// </summary>
        public IActivityData CurrentActivity { get; set; }

        /// <summary>
        ///   Gets or sets the current debugged activity bounds.
        /// </summary>
        public ISourceBounds CurrentActivityBounds { get; set; }

        /// <summary>Adds the variable description.</summary>
        /// <param name="variableDescription">The variable description.</param>
        /// <exception cref="PalInvalidResourceException">variable with same name already defined: {0}</exception>
        public void AddVariableDescription(IParameterDescription variableDescription)
        {
            if (variableDescription == null)
            {
                throw new ArgumentNullException("variableDescription");
            }

            // The new description's Name is compared with the QualifiedName of each stored one,
            // which is a different property, so a duplicate plain name may pass. The cast also
            // throws InvalidCastException if a stored description does not implement
            // IScriptParameterDescription.
            if (this.variableDescriptions.FirstOrDefault(p => ((IScriptParameterDescription)p).QualifiedName == variableDescription.Name) != null)
            {
                throw new PalInvalidResourceException(string.Format("variable with same name already defined: {0}", variableDescription.Name));
            }

            // Added before the parameter is created from the default value; if that creation
            // throws, the description stays in the list.
            this.variableDescriptions.Add(variableDescription);
            variableDescription.CreateParameterFromObject(variableDescription.DefaultValue);
        }

        #region IParameterContainer Members

        /// <summary>
        /// Gets the name of the containing script.
        /// </summary>
        string IParameterContainer.Name
        {
            get
            {
                // A constant, because the environment does not belong to one named script.
                return "Unavailable";
            }
        }

        /// <summary>
        /// Gets or sets the description container.
        /// </summary>
        public IParameterDescriptionContainer DescriptionContainer
        {
            get
            {
                return this.parameterContainerHelper.DescriptionContainer;
            }

            set
            {
                this.parameterContainerHelper.DescriptionContainer = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        public IEnumerable<IParameter> Parameters
        {
            get
            {
                return this.parameterContainerHelper.Parameters;
            }

            set
            {
                this.parameterContainerHelper.Parameters = value;
            }
        }

        /// <summary>
        /// Gets the specified parameter.
        /// </summary>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <returns>
        /// The parameter.
        /// </returns>
        public IParameter GetParameter(string parameterName)
        {
            return this.parameterContainerHelper.GetParameter(parameterName);
        }

        /// <summary>
        /// Sets the specified parameter.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void SetParameter(IParameter parameter)
        {
            // Only the name and value are passed on; the parameter object itself is not stored, so
            // its other state is dropped.
            this.parameterContainerHelper.SetValue(parameter.Name, parameter.Value);
        }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <typeparam name="T">
        /// Parameter Value Type
        /// </typeparam>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <returns>
        /// The parameter.
        /// </returns>
        public Parameter<T> GetParameter<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            return this.parameterContainerHelper.GetParameter(parameterName) as Parameter<T>;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <typeparam name="T">
        /// Value Type
        /// </typeparam>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <returns>
        /// The value.
        /// </returns>
        public T GetValue<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            return (T)this.parameterContainerHelper.GetValue(parameterName, typeof(T));
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <returns>
        /// The value.
        /// </returns>
        public object GetValue(string parameterName)
        {
            return this.parameterContainerHelper.GetValue(parameterName);
        }

        /// <summary>
        /// Tries to get the values.
        /// </summary>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="value">The parameter value..</param>
        /// <returns>
        /// True if parameter found otherwise false.
        /// </returns>
        public bool TryGetValue(string parameterName, out object value)
        {
            // Searches Parameters by exact, case-sensitive name, without the helper's lookup. A
            // name that is missing gives false with value null instead of an exception.
            IParameter parameter = this.Parameters.FirstOrDefault(p => p.Name == parameterName);
            value = parameter != null ? parameter.Value : null;
            return parameter != null;
        }

        /// <summary>
        /// Tries to get the value.
        /// </summary>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="quantity">The parameter value..</param>
        /// <returns>
        /// True if parameter found otherwise false..
        /// </returns>
        public bool TryGetQuantity(string parameterName, out Quantity quantity)
        {
            IParameter parameter = this.Parameters.FirstOrDefault(p => p.Name == parameterName);
            // When nothing is found, the quantity is set to the default Quantity, which must not
            // be read as a real value.
            quantity = parameter != null ? parameter.QuantityValue : default(Quantity);
            return parameter != null;
        }

        /// <summary>
        /// Tries to get the value.
        /// </summary>
        /// <typeparam name="T">
        /// Parameter Value Type
        /// </typeparam>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="value">The parameter value..</param>
        /// <returns>
        /// True if parameter found otherwise false..
        /// </returns>
        public bool TryGetValue<T>(string parameterName, out T value) where T : IComparable<T>, IEquatable<T>
        {
            IParameter parameter = this.Parameters.FirstOrDefault(p => p.Name == parameterName);
            // A parameter that exists but holds a value of another type also gives false, so false
            // does not always mean the name is missing.
            if (parameter != null && parameter.Value is T)
            {
                value = (T)parameter.Value;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Count of the parameters.
        /// </summary>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <returns>
        /// The value.
        /// </returns>
        public Quantity GetQuantity(string parameterName)
        {
            return this.parameterContainerHelper.GetQuantity(parameterName);
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void SetValue(string parameterName, object value)
        {
            this.parameterContainerHelper.SetValue(parameterName, value);
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void SetQuantity(string parameterName, Quantity value)
        {
            this.parameterContainerHelper.SetQuantity(parameterName, value);
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <typeparam name="T">
        /// Value Type
        /// </typeparam>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void SetValue<T>(string parameterName, T value) where T : IComparable<T>, IEquatable<T>
        {
            this.parameterContainerHelper.SetValue(parameterName, typeof(T), value);
        }

        #endregion

        #region IParameterDescriptionContainer Members

        /// <summary>
        /// Gets the description name.
        /// </summary>
        string IParameterDescriptionContainer.DescriptionName
        {
            get
            {
                // This container gives no description name; callers must accept null.
                return null;
            }
        }

        /// <summary>
        /// Determines whether the specified parameter name has parameter.
        /// </summary>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <returns>
        /// True if the parameter is found.
        /// </returns>
        public bool HasParameter(string parameterName)
        {
            return this.parameterDescriptionContainerHelper.HasParameter(parameterName);
        }

        /// <summary>
        /// Gets or sets the parameter descriptions.
        /// </summary>
        public IEnumerable<IParameterDescription> ParameterDescriptions
        {
            get
            {
                return this.parameterDescriptionContainerHelper.ParameterDescriptions;
            }

            set
            {
                this.parameterDescriptionContainerHelper.ParameterDescriptions = value;
            }
        }

        /// <summary>
        /// Gets the number of paramters in this container.
        /// </summary>
        public int ParameterCount
        {
            get
            {
                return this.parameterDescriptionContainerHelper.ParameterCount;
            }
        }

        /// <summary>
        /// Gets the specified parameter description.
        /// </summary>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <returns>
        /// The parameter description.
        /// </returns>
        public IParameterDescription GetParameterDescription(string parameterName)
        {
            return this.parameterDescriptionContainerHelper.GetParameterDescription(parameterName);
        }

        /// <summary>
        /// Gets the parameter description.
        /// </summary>
        /// <typeparam name="T">
        /// Parameter Description Type
        /// </typeparam>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <returns>
        /// The parameter description.
        /// </returns>
        public IParameterDescription<T> GetParameterDescription<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            return this.parameterDescriptionContainerHelper.GetParameterDescription(parameterName, typeof(T)) as IParameterDescription<T>;
        }

        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether this instance can be overlapped.
        /// </summary>
        ///  <value>
        /// <c>true</c> if this instance can be overlapped; otherwise, <c>false</c>.
        /// </value>
        public bool IsOverlappable { get; set; }

        /// <summary>
        /// Represents all executed actions, with its realized signals.
        /// </summary>
        public Job Job { get; set; }

        /// <summary>
        ///   Gets or sets the parameter list for source/instrument module procedures.
        /// </summary>
        public List<IParameterDescription> ModuleEntryProcedure { get; set; }

        /// <summary>
        ///   Gets the <see cref="IdentificationTable" /> .
        /// </summary>
        internal IdentificationTable IdentificationTable { get; private set; }

        /// <summary>
        ///   Gets or sets the script return value.
        /// </summary>
        internal object ScriptReturnValue { get; set; }

        /// <summary>
        ///   Gets or sets the wait until wait overlap.
        /// </summary>
        public AutoResetEvent WaitUntilWaitoverlap { get; set; }

        /// <summary>
        ///   Gets or sets the wait in wait overlap.
        /// </summary>
        public AutoResetEvent WaitInWaitoverlap { get; set; }

        /// <summary>
        ///   Gets or sets the machine object cache.
        /// </summary>
        public MachineObjectDataCache MachineObjectCache { get; set; }

        /// <summary>
        ///   Gets or sets a value indicating whether cleaning up.
        /// </summary>
        public bool CleaningUp { get; set; }

        /// <summary>
        ///   Gets or sets a value indicating whether request abort.
        /// </summary>
        public bool RequestAbort { get; set; }

        /// <summary>
        ///   Determines whether [is command sample].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is command sample]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCommandSample()
        {
            // A command sample is one that waits for neither the chromatograph nor the CDS before
            // starting.
            return !HasToWaitForChromatographBeforeStart && !HasToWaitForCdsBeforeStart;
        }

        /// <summary>
        ///   Does the fake injection at appriopriate time.
        /// </summary>
        /// <param name="sampleContext">
        ///   The sample context.
        /// </param>
        public void DoFakeInjectionAtAppriopriateTime(ISampleContext sampleContext)
        {
            // With no job, or no InjectSample block in it, the fake injection runs at once. When
            // there is such a block, it runs only after the first one found has finished; before
            // that the call does nothing.
            if (Job == null)
            {
                DoRealFakeInjection(sampleContext);
                return;
            }

            ActionBlock block = Job.ActionBlocks.FirstOrDefault(p => p.Type == ActionBlockType.InjectSample);
            if (block == null)
            {
                DoRealFakeInjection(sampleContext);
                return;
            }

            if (block.IsFinished)
            {
                DoRealFakeInjection(sampleContext);
            }
        }

        /// <summary>
        /// Does the real fake injection.
        /// </summary>
        /// <param name="sampleContext">
        /// The sample context.
        /// </param>
        private void DoRealFakeInjection(ISampleContext sampleContext)
        {
        }

        /// <summary>
        /// Gets the machine object data from the cache, or from the data service if not cached yet.
        /// </summary>
        public IMachineObjectData GetCachedMachineObjectData(MachineObjectReference mor)
        {
            // Looked up by ObjectId only, so two references with the same id share one entry. A
            // null cache throws here, which includes any call after Dispose.
            if (this.MachineObjectCache.Contains(mor.ObjectId))
            {
                return this.MachineObjectCache.GetMachineObject(mor.ObjectId);
            }

            // A miss fetches the full parameter fragment and caches whatever is returned,
            // including null. Two threads that miss together each fetch, and both call Add.
            IMachineObjectData machineObjectData = this.dataService.GetMachineObject(mor, ParameterFragment.Full);
            MachineObjectCache.Add(mor.ObjectId, machineObjectData);
            return machineObjectData;
        }

        /// <summary>
        /// Clears identifiers, variable descriptions and variables. The job, signals, abort flag,
        /// stepwise state and machine cache are left as they are.
        /// </summary>
        public void Reset()
        {
            IdentificationTable.Reset();
            variableDescriptions.Clear();
            variables.Clear();
        }

        /// <summary>
        /// No finalizer is declared, so SuppressFinalize here only matches the usual dispose
        /// pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);       
        }

        protected void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // Clears lists that other objects may still reference, such as a
                // ModuleEntryProcedure list assigned from outside, so those holders see them empty
                // too.
                if(variables != null) variables.Clear();
                if(variableDescriptions != null) variableDescriptions.Clear();
                if(BrimerelProcedureList != null) BrimerelProcedureList.Clear();
                if(ModuleEntryProcedure != null) ModuleEntryProcedure.Clear();

                referenceScript = null;
                CurrentActivity = null;
                CurrentActivityBounds = null;
                // Drops only this environment's reference; a cache shared with others is not
                // cleared. Any later GetCachedMachineObjectData call throws.
                MachineObjectCache = null;
            }

            // Members are not guarded by this flag and remain callable after disposal.
            disposed = true;
        }
    }
}
