using System;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// Implements the behavior for a sample in the 'Error' state.
    /// </summary>
    public class SampleError : SampleStatusBase
    {
        #region [Constructors]

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="sample">The <see cref="ISample"/> to which this <see cref="SampleStatusBase"/> pertains.</param>
        public SampleError(ISample sample) : base(sample, SampleState.Error) { }

        #endregion [Constructors]

        #region [Public methods]

        /// <summary>Triggers the appropriate state transition when a sample can be enqueued.</summary>
        public override void Enqueue()
        {
            // Error has no outgoing transition, so every trigger here throws, Abort included. A
            // sample that failed during execution therefore stays in this state.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample has been aborted.</summary>
        public override void Abort()
        {
            // Abort is refused rather than ignored here, unlike the Refused state, so callers that
            // abort in bulk must catch the exception for errored samples.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot abort sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample can be scheduled for execution.</summary>
        public override void Validated()
        {
            // The placeholders are swapped in the format string: {1} is the sample id and {0} is
            // the current state, matching the argument order.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot validate sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample could not be scheduled for execution.</summary>
        public override void ValidationTimeError()
        {
            // Validation errors are only meaningful before execution starts, so they are illegal
            // once a sample has reached Error.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Illegal validation time error transition in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample is executed.</summary>
        public override void Execute()
        {
            // An errored sample cannot be re-executed in place.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot execute sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample finished executing.</summary>
        public override void EndExecution()
        {
            // Ending execution is only legal from Running.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot end execution in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample encounters an execution time error.</summary>
        public override void ExecutionTimeError()
        {
            // A second execution-time error is rejected rather than absorbed.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Illegal execution time error in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        #endregion [Public methods]
    }
}
