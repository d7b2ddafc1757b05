/*
 * Screen model that lists one activity's parameters for editing and writes each change straight
 * into the activity data object given to the constructor. When the screen is created, it builds
 * its actions, resets every permitted parameter except machine object and robot arm to its
 * default, and decides whether robot arm is filtered. When shown, it binds the activity data as
 * the parameter container and raises ParametersChanged for the view. While a parameter is being
 * edited, Back and Home cancel the edit and the two-button gesture is ignored.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Resources;
    using Base;
    using Base.Exceptions;
    using Base.ParameterFramework;
    using LocalTerminal.UIFramework;
    using NLog;
    using PalPlusApi;
    using Resources;
    using UserActions;
    using Utilities;

    /// <summary>
    /// displays all activity parameters and let the user edit tje to save it to the activity
    /// </summary>
    internal class ActivityParameterScreenModel : ParameterEditScreenModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ActivityParameterScreenModel).FullName);

        private readonly IActivityData activityData;
        private List<IUserAction> userActions;
        private IUserAction defaultUserAction;

        public ActivityParameterScreenModel(IActivityData activityData)
            : base(activityData)
        {
            this.activityData = activityData;
        }

        /// <summary>
        /// Must be set before the screen is created, because HandleScreenCreated reads it to decide
        /// how robot arm is treated.
        /// </summary>
        public MachineObjectReference RobotResource { get; set; }

        protected internal override ResourceManager GetLocalizationResources()
        {
            return CoreActivityResources.ResourceManager;
        }

        protected internal override string ResourcePrefix
        {
            // Parameter names are localized from CoreActivityResources, using the activity's name
            // as prefix.
            get { return activityData.ActivityName; }
        }

        public override IEnumerable<MachineObjectReference> GetMatchingMachineObjects(Parameter<MachineObjectReference> parameter)
        {
            // Keyed by ObjectName, so an object reachable from several enum values is listed once
            // and the first reference found is kept.
            Dictionary<string, MachineObjectReference> matchingObjects = new Dictionary<string, MachineObjectReference>();
            try
            {
                foreach (MachineObjectReference enumValue in parameter.Description.EnumValues.EnumValues)
                {
                    // Null entries in the enum list are skipped.
                    if (!ReferenceEquals(enumValue, null))
                    {
                        foreach (MachineObjectReference reference in MachineServices.DataService.GetMachineObjectsReferences(enumValue))
                        {
                            if (!matchingObjects.ContainsKey(reference.ObjectName))
                            {
                                matchingObjects.Add(reference.ObjectName, reference);
                            }
                        }
                    }
                }
            }
            catch (PalOperationFailedException ex)
            {
                // A data-service failure is logged and the objects gathered before it are still
                // returned, so the result can be partial or empty.
                logger.Error(CultureInfo.InvariantCulture, "Operation failed: " + ex.Message, new object[0]);
            }
            catch (PalResourceNotAvailableException ex)
            {
                logger.Error(CultureInfo.InvariantCulture, "Can not access machine resoures: " + ex.Message, new object[0]);
            }

            return matchingObjects.Values;
        }

        public override string StatusText
        {
            get { return TerminalResources.StatusText_ActivityParameterScreen; }
        }

        public override IEnumerable<IUserAction> UserActions
        {
            // Null until HandleScreenCreated has run.
            get { return userActions; }
        }

        public override IUserAction DefaultUserAction
        {
            get { return defaultUserAction; }
        }

        public override void SaveChangedParameter(string parameterName, object value)
        {
            ((IParameterContainer)activityData).SetValue(parameterName, value);
            // Notifies after the value is stored, so the view redisplays the list with it.
            OnPropertyChanged(ParametersChanged);
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            InfoText = TerminalResources.InfoText_ActivityParameterScreen;
            // Re-bound on every show, so the view lists the activity data's current values.
            ParameterContainer = activityData;
            OnPropertyChanged(ParametersChanged);
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            base.HandleScreenCreated(sender, e);
            // Actions are built here rather than in the constructor, so they exist only after the
            // screen is created.
            userActions = new List<IUserAction>
            {
                new SetDefaultValueUserAction(this, new string[0])
            };
            defaultUserAction = new DeactivateActivityParameterScreenUserAction(this, new string[0]);

            foreach (IParameterDescription description in ((IParameterDescriptionContainer)activityData.ActivityDescription).ParameterDescriptions)
            {
                // Parameters the user role may not access are left untouched. Every other
                // permitted parameter except machine object and robot arm is overwritten with its
                // description's default value.
                if (description.HasPermission(Controller.UserRole))
                {
                    if (description.Name.Equals("machineObject"))
                    {
                        parameterFilter.Add("machineObject");
                    }
                    else if (description.Name.Equals("robotArm"))
                    {
                        // Robot arm is filtered only when a robot resource was given. Otherwise
                        // its enum stops allowing a none value, which changes the shared
                        // description object itself.
                        if (!ReferenceEquals(RobotResource, null))
                        {
                            parameterFilter.Add("robotArm");
                        }
                        else
                        {
                            description.EnumValues.IsNoneAllowed = false;
                        }
                    }
                    else
                    {
                        ((IParameterContainer)activityData).SetValue(description.Name, description.DefaultValue);
                    }
                }
            }

            // Raised once after the loop, so the view sees the filtered and reset parameters.
            OnPropertyChanged(ParametersChanged);
        }

        public override IScreenResult ScreenResult
        {
            get { return new ActivityParameterScreenResult(activityData); }
        }

        public override void HandleBackButtonPressed()
        {
            // While editing, Back cancels the edit and keeps the screen; Home does the same.
            if (IsInEditMode)
            {
                HandleCancelEditingRequested();
                return;
            }

            base.HandleBackButtonPressed();
        }

        public override void HandleHomeButtonPressed()
        {
            if (IsInEditMode)
            {
                HandleCancelEditingRequested();
                return;
            }

            base.HandleHomeButtonPressed();
        }

        public override void HandleBothFunctionButtonsPressed()
        {
            // Pressing both function buttons has no effect during an edit.
            if (!IsInEditMode)
            {
                base.HandleBothFunctionButtonsPressed();
            }
        }

        public override void HandleCancelEditingRequested()
        {
            // Raised only during an edit, so calling this at other times does nothing.
            if (IsInEditMode)
            {
                OnPropertyChanged(ParameterEditCancelled);
            }
        }

        protected override string GetParameterDisplayName(ResourceManager resourceManager, IParameterDescription parameterDescription)
        {
            if (parameterDescription.Name.Equals("robotArm"))
            {
                // The robot arm label comes from the DeviceFunction/RobotArm translation, falls
                // back to the raw parameter name, and goes through TrimString with a limit of 20.
                return FormattingHelper.TrimString(ModelTranslations.ResolveText(resourceManager, "DeviceFunction", "RobotArm", (string)null) ?? parameterDescription.Name, 20);
            }

            return base.GetParameterDisplayName(resourceManager, parameterDescription);
        }

        /// <summary>
        /// An IScreenResult which returns the edited activity data.
        /// </summary>
        public class ActivityParameterScreenResult : IScreenResult
        {
            /// <summary>
            /// The same instance the screen edited, so the caller gets the changes already applied.
            /// </summary>
            private readonly IActivityData activityData;

            public ActivityParameterScreenResult(IActivityData activityData)
            {
                this.activityData = activityData;
            }

            public IActivityData ActivityData
            {
                get { return activityData; }
            }
        }
    }
}
