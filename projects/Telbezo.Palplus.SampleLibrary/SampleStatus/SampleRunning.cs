using System;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// Implements the behavior for a sample in the 'Running' state.
    /// </summary>
    public class SampleRunning : SampleStatusBase
    {
        #region [Constructors]

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="sample">The <see cref="ISample"/> to which this <see cref="SampleStatusBase"/> pertains.</param>
        public SampleRunning(ISample sample) : base(sample, SampleState.Running) { }

        #endregion [Constructors]

        #region [Public methods]

        /// <summary>Triggers the appropriate state transition when a sample can be enqueued.</summary>
        public override void Enqueue()
        {
            // A running sample cannot be requeued.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample has been aborted.</summary>
        public override void Abort()
        {
            // Aborting while running goes to Aborted, which separates it from the pre-execution
            // Deleted.
            Sample.ChangeStatus(new SampleAborted(Sample));
        }

        /// <summary>Triggers the appropriate state transition when a sample can be scheduled for execution.</summary>
        public override void Validated()
        {
            // Validation is over once the sample is running.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot validate sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample could not be scheduled for execution.</summary>
        public override void ValidationTimeError()
        {
            // Refusal is only possible before execution.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Illegal validation time error transition in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample is executed.</summary>
        public override void Execute()
        {
            // A second Execute on a running sample throws, which guards against starting the same
            // sample twice.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot execute sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample finished executing.</summary>
        public override void EndExecution()
        {
            // Normal completion leads to Done.
            Sample.ChangeStatus(new SampleDone(Sample));
        }

        /// <summary>Triggers the appropriate state transition when a sample encounters an execution time error.</summary>
        public override void ExecutionTimeError()
        {
            // A failure during the run leads to Error, which accepts no further triggers.
            Sample.ChangeStatus(new SampleError(Sample));
        }

        #endregion [Public methods]
    }
}
