using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities
{
    /// <summary>
    /// Base of the activity classes: a bag of parameter values for one activity of the robot
    /// (DataObject names its description). A direct execution session executes it and stores the
    /// outcome in Result.
    /// </summary>
    public abstract class Activity : DriverObject<IActivityDefinition>, IActivity
    {
        /// <summary>
        /// For the XML deserializer and CreateActivity&lt;T&gt;(); the session fills in the data.
        /// </summary>
        protected Activity()
        {
            this.ObjectId = Guid.NewGuid();
        }

        /// <summary>
        /// Creates an activity bound to the given session, which fills in its description.
        /// </summary>
        protected Activity(IDirectExecutionSession directExecutionSession)
            : this()
        {
            if (directExecutionSession == null)
            {
                throw new ArgumentNullException("directExecutionSession");
            }
            var sessionInternal = directExecutionSession as IDirectExecutionSessionInternal;
            if (sessionInternal != null)
            {
                sessionInternal.InitActivityData(this);
            }
            this.ExecutionSession = directExecutionSession;
        }

        /// <summary>
        /// Wraps the given activity data (used for scripting).
        /// </summary>
        internal Activity(ActivityData dataObject)
            : this()
        {
            if (dataObject == null)
            {
                throw new ArgumentNullException("dataObject");
            }
            this.DataObject = dataObject;
        }

        /// <summary>
        /// The robot's activity data this activity is executed as; its description names the
        /// activity.
        /// </summary>
        internal ActivityData DataObject { get; set; }

        /// <summary>
        /// The session this activity belongs to and is executed in.
        /// </summary>
        public IDirectExecutionSession ExecutionSession { get; internal set; }

        public IActivityResult Result { get; internal set; }

        public DateTime StartTime { get; internal set; }

        public DateTime FinishedTime { get; internal set; }

        /// <summary>
        /// The activity name of the description; before the session has filled in the data, the
        /// name of the class.
        /// </summary>
        public override string TypeName
        {
            get { return this.DataObject != null && this.DataObject.ActivityName != null ? this.DataObject.ActivityName : this.GetType().Name; }
        }

        public override string Name
        {
            get { return this.TypeName; }
        }

        public override string Description
        {
            get { return this.DataObject != null && this.DataObject.ActivityDescription != null ? this.DataObject.ActivityDescription.DescriptionName : this.TypeName; }
        }

        internal override IParameterDefinitionContainer GetDefinition()
        {
            if (this.DefinitionsManager == null || this.DefinitionsManager.Activities == null)
            {
                return null;
            }
            return this.DefinitionsManager.Activities.GetClientDefinition(this.TypeName);
        }

        public bool Equals(IActivity other)
        {
            return other != null && (object.ReferenceEquals(this, other) || this.ObjectId == other.ObjectId);
        }

        /// <summary>
        /// A copy for validation: same session and description, own parameter values and own
        /// activity data, so resolving vials during validation leaves this activity as it is.
        /// </summary>
        internal Activity CloneForValidation()
        {
            var clone = (Activity)this.MemberwiseClone();
            clone.CopyParametersFrom(this);
            if (this.DataObject != null && this.DataObject.ActivityDescription != null)
            {
                clone.DataObject = new ActivityData(this.DataObject.ActivityDescription);
            }
            clone.Result = null;
            return clone;
        }
    }
}
