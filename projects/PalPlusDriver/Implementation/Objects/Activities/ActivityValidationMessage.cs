using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities
{
    /// <summary>
    /// Validation error of an activity. The topic is the parameter concerned (or the activity
    /// name when the message concerns the whole activity).
    /// </summary>
    public class ActivityValidationMessage : ValidationMessage, IActivityValidationMessage
    {
        internal ActivityValidationMessage(IActivity activity, string message)
            : this(activity, message, null)
        {
        }

        internal ActivityValidationMessage(IActivity activity, string message, string parameterName)
            : base(parameterName ?? (activity != null ? activity.Name : null), null, message, MessageSeverity.Error)
        {
            this.Activity = activity;
            this.ParameterName = parameterName;
        }

        public string ParameterName { get; private set; }

        public IActivity Activity { get; private set; }
    }
}
