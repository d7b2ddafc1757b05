using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// Represents behavior for a certain state.
    /// </summary>
    /// <remarks>
    /// Applied pattern: state pattern.
    /// </remarks>
    public abstract class SampleStatusBase
    {
        #region [Fields]

        /// <summary>Represents the sample associated to this state.</summary>
        private readonly ISample sample;

        #endregion [Fields]

        #region [Public methods]

        /// <summary>Triggers the appropriate state transition when a sample can be enqueued.</summary>
        public abstract void Enqueue ();

        /// <summary>Triggers the appropriate state transition when a sample has been aborted.</summary>
        public  abstract void Abort  ();

        /// <summary>Triggers the appropriate state transition when a sample can be scheduled for execution.</summary>
        public abstract void Validated();

        /// <summary>Triggers the appropriate state transition when a sample could not be scheduled for execution.</summary>
        public abstract void ValidationTimeError();

        /// <summary>Triggers the appropriate state transition when a sample is executed.</summary>
        public abstract void Execute();

        /// <summary>Triggers the appropriate state transition when a sample finished executing.</summary>
        public abstract void EndExecution();

        /// <summary>Triggers the appropriate state transition when a sample encounters an execution time error.</summary>
        public abstract void ExecutionTimeError();

        #endregion [Public methods]

        #region [Constructors]

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="sample">The <see cref="ISample"/> to which this <see cref="SampleStatusBase"/> pertains.</param>
        /// <param name="sampleState">The <see cref="SampleState"/> associated with this <see cref="SampleStatusBase"/>.</param>
        protected SampleStatusBase(ISample sample, SampleState sampleState)
        {
            // Each state object is bound to one sample. Transitions always create a new state
            // object for the same sample rather than reusing this one.
            this.sample = sample;
            // State is fixed by the subclass constructor so the enum always matches the concrete
            // class.
            State = sampleState;
        }

        #endregion [Constructors]

        #region [Properties]

        /// <summary>Gets the sample.</summary>
        protected ISample Sample
        {
            get
            {
                // The sample is used to read State and SampleId for messages and to call
                // ChangeStatus.
                return sample;
            }
        }
        /// <summary>
        /// Gets the <see cref="SampleState"/> this instance represents.
        /// </summary>
        public SampleState State { get; protected set; }

        #endregion [Properties]

        #region [Helper methods]

        /// <summary>
        /// Throws an <see cref="PalIllegalStateException"/>.
        /// </summary>
        /// <param name="message">The message to the exception.</param>
        protected void ThrowIllegalStateException(string message)
        {
            // All illegal transitions go through this method, so every one of them is reported as
            // a PalIllegalStateException.
            throw new PalIllegalStateException(message);
        }

        #endregion [Helper methods]
    }
}
