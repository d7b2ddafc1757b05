/*
 * VisitorEnvironment holds the per-run state a visitor reads and writes while it executes a
 * script. That state covers script parameters and variables, logging, abort and critical-section
 * flags, the tools used, scheduler declarations and stepwise-execution control. The constructor
 * builds two helper objects over private lists, and all parameter and description access is
 * forwarded to them. Stepwise execution pairs a stored callback with an AutoResetEvent:
 * WaitActivityConfirmation runs the callback, then blocks until ConfirmNextStep signals. Changing
 * CriticalSection suspends or resumes dragging on the activity session, but only when a session is
 * set.
 */
namespace Telbezo.Palplus.SampleLibrary.Visitors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
    using Telbezo.Palplus.SampleLibrary.Implementation;
    using Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies;
    using Telbezo.Palplus.SampleLibrary.Resources;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    public class VisitorEnvironment :
        IParameterContainer,
        IParameterDescriptionContainer,
        IVisitorContext,
        IAsyncCallContext
    {
        /// <summary>
        /// Invoked by WaitActivityConfirmation before it blocks. EnableStepwiseExecutionMode
        /// replaces it, and DisableStepwiseExecution leaves it as it is.
        /// </summary>
        private Action waitForActivityConfirmationCallback;
        /// <summary>
        /// Starts unsignaled and resets automatically. Each Set releases one WaitOne, and a Set
        /// made while nobody waits is kept until the next wait, so two Sets before a wait count as
        /// one.
        /// </summary>
        private readonly AutoResetEvent waitActivityConfirmation = new AutoResetEvent(false);
        /// <summary>
        /// Backing store for variable values, handed to the ParameterContainerHelper in the
        /// constructor.
        /// </summary>
        private readonly List<IParameter> variables = new List<IParameter>();
	    /// <summary>
	    /// Backing store for variable descriptions. It is shared with the
	    /// ParameterDescriptionContainerHelper and appended to by AddVariableDescription.
	    /// </summary>
	    private readonly List<IParameterDescription> variableDescriptions = new List<IParameterDescription>();
	    /// <summary>
	    /// Kept free of duplicates by AddToolUsed and exposed read-only through ToolsUsed.
	    /// </summary>
	    private readonly List<MachineObjectReference> toolsUsed = new List<MachineObjectReference>();

        private ParameterContainerHelper ParameterContainer { get; set;}
	    private ParameterDescriptionContainerHelper ParameterDescriptionContainer { get; set; }

        private OverlappingResources overlappingResources;
        private AbortRequest abortRequest;
	    private bool isOverlappable;
	    private bool disposed;
	    private bool criticalSection;

	    /// <summary>
	    /// Field initializers have already created the lists when this body runs, so the helpers
	    /// wrap live lists. The value helper also receives this instance.
	    /// </summary>
	    public VisitorEnvironment(ErrorLogger errorLogger)
		{
			ErrorLogger = errorLogger;
			Job = new Job();
            ParameterDescriptionContainer = new ParameterDescriptionContainerHelper(this.variableDescriptions);
			ParameterContainer = new ParameterContainerHelper(this.variables, this);
	        IdentificationTable = new IdentificationTable();
            ModuleEntryProcedure = new List<IParameterDescription>();
			SchedulerDeclarations = new SchedulerDeclarations();
		}

        internal IVisitor Visitor { get; set; }
		
		public ErrorLogger ErrorLogger{ get; private set; }
        public ILogger ExecutionLogger { get; set; }

		public ErrorReactionMode ErrorReactionStrategy { get; set; }

		public string ClientId { get; set; }
        public string SampleId { get; set; }

        public int ScriptLength { get; set; }
      
        public object ScriptReturnValue { get; set; }

        public IEnumerable<IScriptParameter> ScriptParameters { get; set; }

        public bool ExceptionRaisedFromScript { get; set; }

        public IActivitySession ActivitySession { get; set; }

        public AsyncCallback ActionBlockFinishedCallback { get; set; }

        public AutoResetEvent WaitUntilWaitOverlap { get; set; }
        public AutoResetEvent WaitInWaitOverlap { get; set; }
        public PalException OccurredException { get; set; }

        public bool AbortRequested
        {
            get
            {
                // Only Intrinsic and User count as an abort, so any other AbortRequest value reads
                // as false.
                return (abortRequest == Visitors.AbortRequest.Intrinsic || abortRequest == Visitors.AbortRequest.User);
            }
        }

        public AbortRequest AbortRequest
        {
            get
            {
                return abortRequest;
            }

            set
            {
                abortRequest = value;
            }
        }

        public bool ExceptionHandling { get; set; }

        public bool CriticalSection
        {
            get
            {
                return criticalSection;
            }

            set
            {
                // The old value is compared so that assigning the same value twice does not call
                // suspend or resume again. With no ActivitySession the flag still changes, but no
                // suspend happens, and a session set later is not told of it.
                bool oldValue = criticalSection;
                criticalSection = value;

                if (oldValue != criticalSection && ActivitySession != null)
                {
                    if (criticalSection)
                    {
                        ActivitySession.SuspendSystemFeatures(SystemFeature.Dragging);
                    }
                    else
                    {
                        ActivitySession.ResumeSystemFeatures(SystemFeature.Dragging);
                    }
                }
            }
        }

        public bool IsOverlappable
        {
            get
            {
                return isOverlappable;
            }

            set
            {
                isOverlappable = value;
            }
        }

        public Job Job { get; set; }

        public IMachineLayerAccess MachineAccess { get;  set; }

        public IActivityScheduler ActivityScheduler { get; set; }

        public List<IParameterDescription> ModuleEntryProcedure { get; private set; }

		internal IdentificationTable IdentificationTable { get; private set; }

		internal OverlappingResources OverlappingResources
		{
			get
			{
				return overlappingResources;
			}
		}

		public IEnumerable<IOverlappingResource> AvailableOverlappingResources
		{
			// There is a setter only. Null is ignored and keeps the previous resources; each
			// non-null assignment replaces the wrapper with a new OverlappingResources.
			set
			{
				if (value != null)
				{
					overlappingResources = new OverlappingResources(value);
				}
			}
		}

        public DataSystem ClientDataSystem { get; set; }

        public ISchedulerDeclarationContainer SchedulerDeclarations { get; private set; }

	    public IEnumerable<MachineObjectReference> ToolsUsed
	    {
	        get
	        {
	            return toolsUsed;
	        }
	    }

	    public void AddToolUsed(MachineObjectReference tool)
	    {
            // Contains uses the equality of MachineObjectReference and scans linearly, so adding
            // the same tool twice leaves one entry.
            if (!this.toolsUsed.Contains(tool))
            {
                this.toolsUsed.Add(tool);
            }
	    }

	    public string Name { get; private set; }

        public IParameterDescriptionContainer DescriptionContainer 
	    {
	        // Forwarded to the value helper, which keeps the description container itself.
	        get { return ParameterContainer.DescriptionContainer; }
            private set { ParameterContainer.DescriptionContainer = value; }
	    }

        public IEnumerable<IParameter> Parameters
	    {
	        get { return ParameterContainer.Parameters; }
            private set { ParameterContainer.Parameters = value; }
	    }

        public IParameter GetParameter(string parameterName)
	    {
	        return ParameterContainer.GetParameter(parameterName);
	    }

        public void SetParameter(IParameter parameter)
	    {
	        // Only the name and value are passed on; the given parameter object is not stored.
	        ParameterContainer.SetValue(parameter.Name, parameter.Value);
	    }

        public Parameter<T> GetParameter<T>(string parameterName)
	        where T : IComparable<T>, IEquatable<T>
	    {
	        // The as-cast yields null when the stored parameter is not a Parameter<T>, instead of
	        // throwing.
	        return ParameterContainer.GetParameter(parameterName) as Parameter<T>;
	    }

        public bool TryGetValue<T>(string parameterName, out T value)
            where T : IComparable<T>, IEquatable<T>
        {
            value = default(T);
            IParameter param = null;
            // Any exception from the lookup is turned into a false result, and value stays
            // default(T).
            try
            {
                param = ParameterContainer.GetParameter(parameterName);
            }
            catch
            {
                return false;
            }

            // The runtime type of the value must equal T exactly. For example, T = int with a
            // boxed int passes, while a value stored as long for T = int returns false.
            if (param == null
            || param.GetType() == typeof(T)
            || param.Value.GetType() != typeof(T))
            {
                return false;
            }
            value = (T)param.Value;
            return true;
        }

        public T GetValue<T>(string parameterName)
            where T : IComparable<T>, IEquatable<T>
        {
            // The requested type goes to the helper, and the result is then cast, which throws if
            // the helper returns another type.
            return (T)ParameterContainer.GetValue(parameterName, typeof(T));
        }

        public object GetValue(string parameterName)
	    {
	        return ParameterContainer.GetValue(parameterName);
	    }

        public Quantity GetQuantity(string parameterName)
        {
            return ParameterContainer.GetQuantity(parameterName);
        }

        public bool TryGetQuantity(string parameterName, out Quantity quantity)
        {
             // Assigned first so that the failure path returns with quantity at its default.
             quantity = default(Quantity);
             Quantity v;
             // Any exception from the lookup is reported as false rather than propagated.
             try
             {
                v = ParameterContainer.GetQuantity(parameterName);
             }
             catch
             {
                return false;
             }
             quantity = v;
             return true;
        }

        public void SetValue(string parameterName, object value)
	    {
	        ParameterContainer.SetValue(parameterName, value);
	    }

        public void SetQuantity(string parameterName, Quantity value)
        {
            ParameterContainer.SetQuantity(parameterName, value);
        }

        public void SetValue<T>(string parameterName, T value)
	        where T : IComparable<T>, IEquatable<T>
	    {
	        // typeof(T) is passed so the helper knows the intended type even when value is boxed.
	        ParameterContainer.SetValue(parameterName, typeof(T), value);
	    }

        public string DescriptionName { get; private set; }

        public bool HasParameter(string parameterName)
	    {
	        // Answers from the description list, not from the values held by the value helper.
	        return ParameterDescriptionContainer.HasParameter(parameterName);
	    }

        public int ParameterCount
	    {
	        get { return ParameterDescriptionContainer.ParameterCount; }
	    }

        public IEnumerable<IParameterDescription> ParameterDescriptions
	    {
	        get { return ParameterDescriptionContainer.ParameterDescriptions; }
	        set { ParameterDescriptionContainer.ParameterDescriptions = value; }
	    }

        public IParameterDescription GetParameterDescription(string parameterName)
	    {
	        return ParameterDescriptionContainer.GetParameterDescription(parameterName);
	    }

        public IParameterDescription<T> GetParameterDescription<T>(string parameterName)
	        where T : IComparable<T>, IEquatable<T>
	    {
	        return ParameterDescriptionContainer.GetParameterDescription(parameterName, typeof(T)) as IParameterDescription<T>;
	    }

        public void AddVariableDescription(IParameterDescription variableDescription)
	    {
	        // Throws ArgumentNullException on null before anything is added.
	        if (variableDescription == null)
	        {
	            throw new ArgumentNullException("variableDescription");
	        }

            // Each existing description is cast to IScriptParameterDescription, and its
            // QualifiedName is compared with the new Name. An existing "a" blocks a new "a" with
            // PalInvalidResourceException, and a stored description of another type makes the cast
            // throw.
            if (variableDescriptions.FirstOrDefault(p => ((IScriptParameterDescription)p).QualifiedName == variableDescription.Name) != null)
	        {
                throw new PalInvalidResourceException(
	                string.Format("variable with same name already defined: {0}", variableDescription.Name));
	        }
            variableDescriptions.Add(variableDescription);
            // Runs only after the description is added, creating a parameter from the
            // description's default value.
            variableDescription.CreateParameterFromObject(variableDescription.DefaultValue);
	    }

        public bool StepwiseExecution
        {
            get;
            private set;
        }

        public void DisableStepwiseExecution()
        {
            this.StepwiseExecution = false;
        }


        /// <summary>
        /// Sets the flag and stores the callback, replacing any earlier one; the event is not reset
        /// here.
        /// </summary>
        public void EnableStepwiseExecutionMode(Action callback)
        {
            this.StepwiseExecution = true;
            this.waitForActivityConfirmationCallback = callback;
    }


        public void ConfirmNextStep()
        {
            // Releases one pending or future WaitActivityConfirmation.
            this.waitActivityConfirmation.Set();
        }


        public void WaitActivityConfirmation()
        {
            // A null callback is skipped. The callback runs on the waiting thread just before it
            // blocks, so it can announce the pause.
            if(waitForActivityConfirmationCallback != null) 
            {
                waitForActivityConfirmationCallback.Invoke();
            }

            // Blocks without a timeout, and it does not check AbortRequested, so only
            // ConfirmNextStep ends the wait.
            this.waitActivityConfirmation.WaitOne();
        }


        /// <summary>
        /// Set by the caller to the activity in progress, with its source bounds kept in
        /// CurrentActivityBounds.
        /// </summary>
        public IActivityData CurrentActivity { get; set; }

        public ISourceBounds CurrentActivityBounds { get; set; }
    }
}
