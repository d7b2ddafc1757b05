using System;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// Implements the behavior for a sample in the 'Queued' state.
    /// </summary>
    public class SampleQueued : SampleStatusBase
    {
        #region [Constructors]

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="sample">The <see cref="ISample"/> to which this <see cref="SampleStatusBase"/> pertains.</param>
        public SampleQueued(ISample sample) : base(sample, SampleState.Queued) { }

        #endregion [Constructors]

        #region [Public methods]

        /// <summary>Triggers the appropriate state transition when a sample can be enqueued.</summary>
        public override void Enqueue()
        {
            // Enqueueing an already queued sample throws, so duplicate enqueues surface as
            // exceptions.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample has been aborted.</summary>
        public override void Abort()
        {
            // A queued sample that is aborted goes to Deleted, the same as from Parsed.
            Sample.ChangeStatus(new SampleDeleted(Sample));
        }

        /// <summary>Triggers the appropriate state transition when a sample can be scheduled for execution.</summary>
        public override void Validated()
        {
            // Successful validation moves the sample to Parsed, which is the gate before Execute.
            Sample.ChangeStatus(new SampleParsed(Sample));
        }

        /// <summary>Triggers the appropriate state transition when a sample could not be scheduled for execution.</summary>
        public override void ValidationTimeError()
        {
            // Failed validation moves the sample to the terminal Refused state.
            Sample.ChangeStatus(new SampleRefused(Sample));
        }

        /// <summary>Triggers the appropriate state transition when a sample is executed.</summary>
        public override void Execute()
        {
            // A sample must be validated into Parsed before it can run.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot execute sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample finished executing.</summary>
        public override void EndExecution()
        {
            // Only Running may end execution.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Cannot end execution in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>Triggers the appropriate state transition when a sample encounters an execution time error.</summary>
        public override void ExecutionTimeError()
        {
            // Only Running may report an execution-time error.
            ThrowIllegalStateException(String.Format(CultureInfo.InvariantCulture, "Illegal execution time error in sample '{1}' state '{0}'.", Sample.State, Sample.SampleId));
        }

        #endregion [Public methods]
    }
}
