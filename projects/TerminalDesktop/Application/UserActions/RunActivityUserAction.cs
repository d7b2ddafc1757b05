namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    using System.Collections.Generic;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;

    using NLog;

    using Exceptions = Telbezo.Palplus.Base.Exceptions;

    /// <summary>
    /// This class performs the Run Activity user action.
    /// </summary>
    internal class RunActivityUserAction : AbstractUserAction
    {
        #region Fields

        private static readonly Logger logger = LogManager.GetLogger(typeof(RunActivityUserAction).FullName);
        private readonly IActivityData activity;
        private readonly IScreenModelRunningActivity screenModelRunningActivity;
        /// <summary>
        /// Not readonly: Execute may fill this in from the activity or the default arm, and the
        /// value is kept for later runs.
        /// </summary>
        private Base.MachineObjectReference robotResource;

        #endregion // Fields

        #region Construction and finalizing

        /// <summary>
        /// Initializes a new instance of the <see cref="RunActivityUserAction"/> class.
        /// </summary>
        /// <param name="name">The name of this user action.</param>
        /// <param name="screenModelRunningActivity">The screen model that is running the activity.</param>
        /// <param name="menuPath">The menu path.</param>
        /// <param name="activity">The activity to run by this menu action.</param>
        public RunActivityUserAction(
            string name, 
            IScreenModelRunningActivity screenModelRunningActivity, 
            IEnumerable<string> menuPath, 
            IActivityData activity)
            : base(
                name, 
                menuPath)
        {
            if (screenModelRunningActivity == null)
            {
                throw new System.ArgumentNullException("screenModelRunningActivity");
            }

            if (activity == null)
            {
                throw new System.ArgumentNullException("activity");
            }

            this.screenModelRunningActivity = screenModelRunningActivity;
            this.activity = activity;
        }

        #endregion // Construction and finalizing

        #region Properties & Events

        /// <summary>
        /// Gets or sets the robot resource. If it is null, the robot resource of the activity is used (if any).
        /// </summary>
        internal Base.MachineObjectReference RobotResource
        {
            get { return this.robotResource; }
            set { this.robotResource = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="RunActivityUserAction"/> is available.
        /// </summary>
        /// <value><c>true</c> if available; otherwise, <c>false</c>.</value>
        public override bool IsAvailable
        {
            get
            {
                var controller = this.screenModelRunningActivity.Controller;

                return controller != null
                    && this.HasPermission(controller.UserRole);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is executable.
        /// </summary>
        /// <value><c>true</c> if this instance is executable; otherwise, <c>false</c>.</value>
        public override bool IsExecutable
        {
            get
            {
                var controller = this.screenModelRunningActivity.Controller as TerminalController;
                if (controller != null)
                {
                    StateDescription stateDescription;
                    try
                    {
                        stateDescription = controller.MachineState;
                    }
                    catch (Exceptions.PalOperationFailedException e)
                    {
                        logger.ErrorException("Can not read state description", e);
                        return false;
                    }

                    // Idle or waiting is enough here, a looser rule than the fully idle machine
                    // required for utility activities.
                    return stateDescription.IsMachineIdleOrWaiting && !this.screenModelRunningActivity.IsInEditMode;
                }

                return false;
            }
        }

        #endregion // Properties & Events

        #region Methods

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            var controller = this.screenModelRunningActivity.Controller as TerminalController;
            if (controller != null)
            {
                // An explicitly set resource has priority; otherwise the activity's own robot arm
                // value is used, then the default arm.
                if (this.robotResource == null && this.activity.DescriptionContainer.HasParameter(ROBOT_ARM))
                {
                    try
                    {
                        // Failures reading the value are ignored, so the default arm below is used
                        // instead.
                        this.activity.TryGetValue(ROBOT_ARM, out this.robotResource);
                    }
                    // ReSharper disable EmptyGeneralCatchClause
                    catch (System.Exception)
                    {
                        // ignore this.
                    }
                    // ReSharper restore EmptyGeneralCatchClause

                    this.robotResource = this.robotResource ?? controller.DefaultRobotArmModel.GetRobotArm().GetReference();
                }

                // Runs even with a null resource when the activity has no robot arm parameter;
                // errors are reported as a status message.
                controller.RunUserActivity(this.robotResource, this.activity, RuntimeErrorBehaviour.OnErrorShowStatusMessage);
            }
        }

        #endregion // Methods
    }
}
