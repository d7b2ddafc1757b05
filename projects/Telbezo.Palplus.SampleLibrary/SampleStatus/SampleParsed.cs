using System;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// Implements the behavior for a sample in the 'Parsed' state.
    /// </summary>
    public class SampleParsed : SampleStatusBase
    {
        #region [Constructors]

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="sample">The <see cref="ISample"/> to which this <see cref="SampleStatusBase"/> pertains.</param>
        public SampleParsed(ISample sample) : base(sample, SampleState.Parsed) { }

        #endregion [Constructors]

        #region [Public methods]

        /// <summary>Triggers the appropriate state transition when a sample can be enqueued.</summary>
        public override void Enqueue()
        {
            // A parsed sample has already left the queue, so enqueueing it again is illegal.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample has been aborted.</summary>
        public override void Abort()
        {
            // Abort before execution goes to Deleted, not Aborted. Aborted is reserved for samples
            // that were already Running.
            Sample.ChangeStatus(new SampleDeleted(Sample));
        }

        /// <summary>Triggers the appropriate state transition when a sample can be scheduled for execution.</summary>
        public override void Validated()
        {
            // Validation already happened on the way from Queued to Parsed, so a second Validated
            // throws.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot validate sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample could not be scheduled for execution.</summary>
        public override void ValidationTimeError()
        {
            // A parsed sample can still be refused if scheduling fails after parsing.
            Sample.ChangeStatus(new SampleRefused(Sample));
        }

        /// <summary>Triggers the appropriate state transition when a sample is executed.</summary>
        public override void Execute()
        {
            // Parsed is the only state shown that can start execution.
            Sample.ChangeStatus(new SampleRunning(Sample));
        }

        /// <summary>Triggers the appropriate state transition when a sample finished executing.</summary>
        public override void EndExecution()
        {
            // Execution has not started, so it cannot end.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot end execution in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample encounters an execution time error.</summary>
        public override void ExecutionTimeError()
        {
            // Execution-time errors require Running.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Illegal execution time error in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        #endregion [Public methods]
    }
}
