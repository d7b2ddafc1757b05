using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// The state and results of one sample (job) of a batch. The job processor changes the state
    /// from the scheduler's sample events and fills in the execution log when the sample has
    /// terminated.
    /// </summary>
    internal class JobInfo : IJobInfo
    {
        private readonly object sync = new object();
        private readonly List<IDriverRuntimeError> errors = new List<IDriverRuntimeError>();
        private readonly ParameterCollection sampleParameters;
        private PalPlusSampleState jobState = PalPlusSampleState.Created;
        private string executionLog;
        private object returnValue;
        private bool fakeInjectionPerformed;
        private bool skippedSample;
        private bool sequenceAborted;

        internal JobInfo(JobBatch batch, string jobId, ISample sample, ISamplePosition location)
        {
            if (batch == null)
            {
                throw new ArgumentNullException("batch");
            }
            if (jobId == null)
            {
                throw new ArgumentNullException("jobId");
            }
            if (sample == null)
            {
                throw new ArgumentNullException("sample");
            }

            Batch = batch;
            JobId = jobId;
            JobObject = sample;
            SampleLocation = location;
            MethodName = sample.Script != null ? sample.Script.MethodName : null;
            sampleParameters = ToParameterCollection(sample.Script != null ? sample.Script.SampleListParameters : null);
            sampleParameters.SampleLocation = location;
        }

        /// <summary>
        /// The sample sent to the scheduler.
        /// </summary>
        internal ISample JobObject { get; private set; }

        public string MethodName { get; private set; }

        public IParameterCollection SampleParameters
        {
            get { return sampleParameters; }
        }

        public IJobInfoBatch Batch { get; private set; }

        public IEnumerable<IDriverRuntimeError> Errors
        {
            get
            {
                lock (sync)
                {
                    return errors.ToArray();
                }
            }
        }

        public string JobId { get; private set; }

        public PalPlusSampleState JobState
        {
            get { return jobState; }
            internal set { jobState = value; }
        }

        /// <summary>
        /// Success for a job done without errors, FakeInjected when a fake injection replaced the
        /// injection, Failed for a job that ended with an error or did not run to its end, Unknown
        /// while it runs.
        /// </summary>
        public PalPlusSampleResult JobResult
        {
            get
            {
                if (!HasCompleted)
                {
                    return PalPlusSampleResult.Unknown;
                }
                if (HasError)
                {
                    return PalPlusSampleResult.Failed;
                }
                return fakeInjectionPerformed ? PalPlusSampleResult.FakeInjected : PalPlusSampleResult.Success;
            }
        }

        public TimeSpan RemainingTime
        {
            get
            {
                var batch = Batch as JobBatch;
                return HasCompleted || batch == null ? TimeSpan.Zero : batch.Processor.GetJobRemainingTime(JobId);
            }
        }

        public bool SkippedSample
        {
            get { return skippedSample; }
        }

        public bool SequenceAborted
        {
            get { return sequenceAborted; }
        }

        /// <summary>
        /// Set on every job of a batch when the batch's sequence has terminated (all its jobs have
        /// completed).
        /// </summary>
        public bool SequenceTerminated { get; internal set; }

        public ISamplePosition SampleLocation { get; private set; }

        public object RetrieveResult()
        {
            return returnValue;
        }

        public string GetExecutionLog()
        {
            return executionLog;
        }

        /// <summary>
        /// The validation error, else the processing error, else the runtime error; null without
        /// an error.
        /// </summary>
        public string ErrorMessage
        {
            get { return ValidationError ?? ProcessingError ?? RuntimeError; }
        }

        public string ProcessingError { get; internal set; }

        public string ValidationError { get; internal set; }

        /// <summary>
        /// The messages of the errors the sample's execution log reports, one a line.
        /// </summary>
        public string RuntimeError
        {
            get
            {
                lock (sync)
                {
                    return errors.Count == 0 ? null : string.Join(Environment.NewLine, errors.Select(error => error.Message));
                }
            }
        }

        public bool HasCompleted
        {
            get
            {
                var state = jobState;
                return state == PalPlusSampleState.Done || state == PalPlusSampleState.Refused || state == PalPlusSampleState.Aborted;
            }
        }

        public bool HasError
        {
            get
            {
                var state = jobState;
                return ValidationError != null || ProcessingError != null || RuntimeError != null
                       || state == PalPlusSampleState.Refused || state == PalPlusSampleState.Aborted;
            }
        }

        /// <summary>
        /// Takes over the results of the scheduler's execution log and releases it.
        /// </summary>
        internal void SetExecutionLog(IExecutionLogData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            using (data)
            {
                lock (sync)
                {
                    executionLog = data.ExecutionLog;
                    returnValue = data.HasReturnValue ? data.ReturnValue : null;
                    fakeInjectionPerformed = data.FakeInjectionPerformed;
                    skippedSample = data.SkippedSample;
                    sequenceAborted = data.SequenceAborted;
                    errors.Clear();
                    if (data.HasErrors && data.Errors != null)
                    {
                        foreach (ILocalizableError error in data.Errors)
                        {
                            var message = string.IsNullOrEmpty(error.Message) ? error.LocalizationKey : error.Message;
                            errors.Add(new DriverRuntimeError(error.Code, error.LocalizationKey, string.IsNullOrEmpty(message) ? "Error " + error.Code : message));
                        }
                    }
                }
            }
        }

        public override string ToString()
        {
            return string.Format("[Job {0} {1} {2}{3}]", JobId, MethodName, JobState, HasError ? " error: " + ErrorMessage : string.Empty);
        }

        /// <summary>
        /// The sample parameters as driver values: quantities in their unit, object references as
        /// module references; values of other kinds (e.g. an empty object path) are left out.
        /// </summary>
        private static ParameterCollection ToParameterCollection(IEnumerable<IScriptParameter> parameters)
        {
            var collection = new ParameterCollection();
            if (parameters == null)
            {
                return collection;
            }

            foreach (IScriptParameter parameter in parameters.Where(p => p != null && p.Value != null))
            {
                try
                {
                    if (parameter.HasUnit && parameter.Value is double)
                    {
                        collection.SetValue(parameter.Name, (double)parameter.Value, parameter.Unit);
                    }
                    else if (parameter.Value is MachineObjectPath)
                    {
                        continue;
                    }
                    else
                    {
                        collection.SetPalPlusValueObjectInternal(parameter.Name, parameter.Value);
                    }
                }
                catch (ArgumentException)
                {
                    // a value the driver has no form for
                }
            }
            return collection;
        }
    }
}
