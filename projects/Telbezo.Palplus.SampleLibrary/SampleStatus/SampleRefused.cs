using System;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// Implements the behavior for a sample in the 'Refused' state.
    /// </summary>
    public class SampleRefused : SampleStatusBase
    {
        #region [Constructors]

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="sample">The <see cref="ISample"/> to which this <see cref="SampleStatusBase"/> pertains.</param>
        public SampleRefused(ISample sample) : base(sample, SampleState.Refused) { }

        #endregion [Constructors]

        #region [Public methods]

        /// <summary>Triggers the appropriate state transition when a sample can be enqueued.</summary>
        public override void Enqueue()
        {
            // Refused is terminal, so no trigger may bring the sample back into the queue.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample has been aborted.</summary>
        public override void Abort()
        {
            // This state is terminal.
        }

        /// <summary>Triggers the appropriate state transition when a sample can be scheduled for execution.</summary>
        public override void Validated()
        {
            // A refused sample cannot be revalidated, so a corrected sample needs a new instance.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot validate sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample could not be scheduled for execution.</summary>
        public override void ValidationTimeError()
        {
            // The refusal has already been recorded, so a further validation error is illegal.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Illegal validation time error transition in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample is executed.</summary>
        public override void Execute()
        {
            // Refused samples never run.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot execute sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample finished executing.</summary>
        public override void EndExecution()
        {
            // Refused samples never ran, so execution cannot end.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot end execution in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample encounters an execution time error.</summary>
        public override void ExecutionTimeError()
        {
            // Refused samples never ran, so no execution-time error can occur.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Illegal execution time error in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        #endregion [Public methods]
    }
}
