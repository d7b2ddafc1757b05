/*
 * Captures the outcome of one activity run at construction: a ParameterCollection built from the
 * activity's parameters, the non-null outputs from the result data, and a
 * DriverActivityRuntimeError when the result data carries one. ReturnValue, GetValue and
 * GetExecutionLog work only from these captured collections. ActivityName and Definition consult
 * the result data and the activity's definitions manager again on each call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities
{
    /// <summary>
    /// Outcome of one executed activity: the parameter values it was executed with, the output
    /// values the robot returned and its runtime error, if it failed.
    /// </summary>
    public class ActivityResult : IActivityResult
    {
        private readonly Activity activity;
        private readonly IActivityResultData resultData;
        private readonly ParameterCollection executedParameters;
        private readonly ParameterCollection outputs = new ParameterCollection();

        internal ActivityResult(Activity activity, IActivityResultData resultData)
        {
            this.activity = activity;
            this.resultData = resultData;
            // A null activity still gets an empty collection, so GetExecutedParameterValues and
            // the execution log never see null.
            this.executedParameters = activity != null ? new ParameterCollection(activity.GetParameters()) : new ParameterCollection();

            if (resultData != null)
            {
                foreach (var parameter in resultData.Parameters)
                {
                    // Outputs that are null or have a null value are skipped, so an activity whose
                    // outputs are all null reports HasOutput false and ReturnValue null.
                    if (parameter != null && parameter.Value != null)
                    {
                        this.outputs.SetPalPlusValueObjectInternal(parameter.Name, parameter.Value);
                    }
                }

                // Only the concrete ActivityResultData type carries RuntimeError; any other
                // IActivityResultData implementation never produces an error here.
                var data = resultData as ActivityResultData;
                if (data != null && data.RuntimeError != null)
                {
                    this.RuntimeError = new DriverActivityRuntimeError(data.RuntimeError.Message, data.RuntimeError) { Activity = activity };
                }
            }
        }

        public string ActivityName
        {
            get
            {
                // The name from the result's activity description takes precedence; the activity's
                // own Name is the fallback, and the result is null when neither exists.
                if (this.resultData != null && this.resultData.ActivityDescription != null)
                {
                    return this.resultData.ActivityDescription.ActivityName;
                }
                return this.activity != null ? this.activity.Name : null;
            }
        }

        public IActivity Activity
        {
            get { return this.activity; }
        }

        public bool HasRuntimeError
        {
            get { return this.RuntimeError != null; }
        }

        public DriverActivityRuntimeError RuntimeError { get; private set; }

        public IEnumerable<string> ParameterNames
        {
            get { return this.outputs.ParameterNames; }
        }

        public bool HasOutput
        {
            get { return this.outputs.Count > 0; }
        }

        /// <summary>
        /// The value of the first output parameter; null for an activity without output.
        /// </summary>
        public object ReturnValue
        {
            // Takes the first name that the outputs collection's ParameterNames yields, so which
            // output counts as the return value depends on that collection's order.
            get { return this.HasOutput ? this.GetValue(this.outputs.ParameterNames.First()) : null; }
        }

        public object GetValue(string parameterName)
        {
            return this.outputs.GetValue(parameterName);
        }

        public T GetValue<T>(string parameterName)
        {
            return this.outputs.GetValue<T>(parameterName);
        }

        /// <summary>
        /// Describes the output parameters of the activity; null when the activity has none.
        /// </summary>
        public IParameterDefinitionContainer Definition
        {
            get
            {
                var definitionsManager = this.activity != null ? this.activity.DefinitionsManager : null;
                if (definitionsManager == null || definitionsManager.ActivityResults == null)
                {
                    return null;
                }
                // Looked up by ActivityName, so when the name comes from the result data, that
                // name is matched rather than the activity's Name.
                return definitionsManager.ActivityResults.GetDefinition(this.ActivityName);
            }
        }

        public string GetExecutionLog()
        {
            var log = new StringBuilder();
            log.AppendFormat("Activity [{0}]", this.ActivityName);
            if (this.activity != null)
            {
                // The O format writes round-trip ISO 8601 text with fractional seconds; a result
                // without an activity gets only its name on this line.
                log.AppendFormat(" started {0:O} finished {1:O}", this.activity.StartTime, this.activity.FinishedTime);
            }
            log.AppendLine();
            log.AppendLine("Parameters: " + this.executedParameters);
            log.AppendLine("Results: " + this.outputs);
            if (this.HasRuntimeError)
            {
                log.AppendLine("Error: " + this.RuntimeError);
            }
            return log.ToString();
        }

        public IParameterCollection GetExecutedParameterValues()
        {
            return this.executedParameters;
        }

        public override string ToString()
        {
            // Example: a failed activity named Wash with error message Timeout prints
            // [ActivityResult Wash failed: Timeout].
            return string.Format("[ActivityResult {0}{1}]", this.ActivityName, this.HasRuntimeError ? " failed: " + this.RuntimeError.Message : string.Empty);
        }
    }
}
