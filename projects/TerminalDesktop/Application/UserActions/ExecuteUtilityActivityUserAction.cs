/*
 * Runs a utility activity against one target machine object. If an ITerminalUtilityTaskOverride
 * extension on the target matches the activity name, the run is handed to it. Otherwise an
 * ActivityData is filled with the target and a robot arm, then run directly or opened in a
 * parameter screen first. TryGetRobotArmContext finds the arm tied to the target on a dual-head
 * robot, and IsCompatibleRobotArm checks whether the activity's ROBOT_ARM parameter accepts an
 * arm. IsAvailable and Execute both rely on these helpers. Availability also checks the activity's
 * access level against the user role. Executability needs an idle machine, no edit mode and no
 * utility activity already running.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    using System.Collections.Generic;
    using System.Linq;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.LocalTerminal.Application.Extensions;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.Application.Screens;
    using Telbezo.Palplus.LocalTerminal.Application.Utilities;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;

    using NLog;

    /// <summary>
    /// This action opens a screen where actions for the current module are listed.
    /// </summary>
    internal class ExecuteUtilityActivityUserAction : AbstractUserAction
    {
        #region Fields

        private static readonly Logger logger = LogManager.GetLogger(typeof(ExecuteUtilityActivityUserAction).FullName);
        /// <summary>
        /// The activity description, from which a fresh ActivityData is built on every execution
        /// and every compatibility probe.
        /// </summary>
        private readonly IActivityDescriptionData activity;
        /// <summary>
        /// Supplies the controller and the edit and running state that gate execution.
        /// </summary>
        private readonly IScreenModelRunningActivity screenModelRunningActivity;
        /// <summary>
        /// The machine object the activity acts on. It is used as the TARGET value and to match
        /// arms, tools and extensions.
        /// </summary>
        private readonly IMachineObjectData target;

        #endregion

        #region Construction and finalizing

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecuteUtilityActivityUserAction" /> class.
        /// </summary>
        /// <param name="activity">The activity to be executed by this action.</param>
        /// <param name="screenModelRunningActivity">The screen to be deactivated.</param>
        /// <param name="menuPath">The menu path.</param>
        /// <param name="groupId">The context menu item group identifier..</param>
        /// <param name="target">The target.</param>
        public ExecuteUtilityActivityUserAction(
            IActivityDescriptionData activity, 
            IScreenModelRunningActivity screenModelRunningActivity, 
            IEnumerable<string> menuPath, 
            int groupId,
            IMachineObjectData target)
            : base(activity.ActivityName, activity.GetDisplayName() ?? activity.ActivityName, menuPath, groupId)
        {
            // These checks let the rest of the class use the fields without guarding against null.
            if (screenModelRunningActivity == null)
            {
                throw new System.ArgumentNullException("screenModelRunningActivity");
            }

            if (activity == null)
            {
                throw new System.ArgumentNullException("activity");
            }

            if (target == null)
            {
                throw new System.ArgumentNullException("target");
            }

            this.screenModelRunningActivity = screenModelRunningActivity;
            this.activity = activity;
            this.target = target;
        }

        #endregion // Construction and finalizing

        #region Properties & Events

        public override bool HasPermission(AccessLevels role)
        {
            // The activity's access-level flags are ANDed with the role, so a single shared bit
            // grants permission. No shared bit gives 0 and makes the action unavailable.
            return ((int)(this.activity.AccessLevel & role)) > 0;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ExecuteUtilityActivityUserAction"/> is available.
        /// </summary>
        /// <value><c>true</c> if available; otherwise, <c>false</c>.</value>
        public override bool IsAvailable
        {
            get
            {
                // Only a TerminalController exposes the robot resources and arm models used here.
                // Any other controller makes the action unavailable.
                var controller = this.screenModelRunningActivity.Controller as TerminalController;
                if (controller == null)
                {
                    return false;
                }

                MachineObjectReference robotArm;
                // On a dual-head robot, the action is hidden when an arm tied to the target is
                // rejected by the activity. A true result with a null arm (no arm models or no
                // default) still probes whether null is accepted.
                if (controller.RobotResources.IsDualHeadRobot && this.TryGetRobotArmContext(out robotArm) && !this.IsCompatibleRobotArm(robotArm))
                {
                    return false;
                }

                return this.HasPermission(controller.UserRole);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is executable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is executable; otherwise, <c>false</c>.
        /// </value>
        public override bool IsExecutable
        {
            get
            {
                var controller = this.screenModelRunningActivity.Controller as TerminalController;
                if (controller != null)
                {
                    StateDescription machineState;
                    try
                    {
                        // Reading the state can throw PalOperationFailedException. The getter logs
                        // it and reports not executable instead of throwing.
                        machineState = controller.MachineState;
                    }
                    catch (PalOperationFailedException e)
                    {
                        logger.ErrorException("Can not read state description", e);
                        return false;
                    }

                    // RunActivityUserAction also accepts a waiting machine, but here the machine
                    // must be idle, with no edit mode and no utility activity running.
                    return machineState.IsMachineIdle && !this.screenModelRunningActivity.IsInEditMode && !this.screenModelRunningActivity.IsUtilityActivityRunning;
                }

                return false;
            }
        }
        #endregion // Properties & Events

        #region Methods

        public override void Execute()
        {
            var controller = this.screenModelRunningActivity.Controller as TerminalController;

            if (controller == null)
            {
                return;
            }

            // A matching extension takes over the whole run, and the standard parameter flow is
            // skipped.
            var taskOverride = this.GetUtilityTaskOverride();
            if (taskOverride == null)
            {
                MachineObjectReference robotArm;
                // The return value is ignored. Only the out arm is used, and it is null when no
                // context arm was found.
                this.TryGetRobotArmContext(out robotArm);
                // A dilutor target with no context arm falls back to the default arm when one
                // exists.
                robotArm = robotArm == null && this.IsTargetDilutor && controller.DefaultRobotArmModel != null ? controller.DefaultRobotArmModel.GetRobotArm().GetReference() : robotArm;
                var useDefaultRobotArm = robotArm == null;

                bool needsParameterConfiguration;
                // With ROBOT_ARM present, three or more parameters open the parameter screen;
                // without it, two or more do. Example: an activity with ROBOT_ARM and one other
                // parameter (count 2) runs directly. On a dual-head robot with no arm found, the
                // screen always opens.
                if (this.activity.HasParameter(ROBOT_ARM))
                {
                    if (controller.RobotResources.IsDualHeadRobot)
                    {
                        needsParameterConfiguration = useDefaultRobotArm ? true : this.activity.ParameterCount >= 3;
                    }
                    else
                    {
                        // On a single-head robot, the default arm replaces any context arm
                        // whenever a default exists.
                        robotArm = controller.DefaultRobotArmModel != null ? controller.DefaultRobotArmModel.GetRobotArm().GetReference() : robotArm;
                        needsParameterConfiguration = this.activity.ParameterCount >= 3;
                    }
                }
                else
                {
                    needsParameterConfiguration = this.activity.ParameterCount >= 2;
                }

                var activityData = new ActivityData(this.activity);
                // The target is written only if the activity declares a TARGET parameter.
                if (this.activity.HasParameter(TARGET))
                {
                    activityData.SetValue(TARGET, this.target.GetReference());
                }

                // With no chosen arm, the default arm is used. SetValue may reject the arm with a
                // PalException, in which case the failure is logged and nothing runs.
                if (this.activity.HasParameter(ROBOT_ARM) && (robotArm != null || controller.DefaultRobotArmModel != null))
                {
                    try
                    {
                        activityData.SetValue(ROBOT_ARM, robotArm ?? controller.DefaultRobotArmModel.GetRobotArm().GetReference());
                    }
                    catch (PalException ex)
                    {
                        logger.ErrorException(string.Format("Can't execute '{0}'!", this.activity.GetDisplayName()), ex);
                        return;
                    }
                }

                if (needsParameterConfiguration)
                {
                    // The chosen arm is passed as RobotResource. It may be null, and the parameter
                    // screen's model receives it that way.
                    controller.ActivateNextScreen(new ActivityParameterScreenView(), new ActivityParameterScreenModel(activityData) { RobotResource = robotArm });
                }
                else
                {
                    // The action is run at once with an empty menu path. If RobotResource is null,
                    // RunActivityUserAction falls back to the ROBOT_ARM value or the default arm.
                    controller.ExecuteUserAction(new RunActivityUserAction(activityData.ActivityName, this.screenModelRunningActivity, new string[0], activityData) { RobotResource = robotArm });
                }
            }
            else
            {
                // The extension receives only the target reference and the controller, so it
                // builds the run itself.
                taskOverride.OnUtilityActivitySelected(this.target.GetReference(), controller);
            }
        }

        /// <summary>
        /// Returns true with a null arm when there are no arm models or no default. On a
        /// single-head robot it returns true with the default arm. On a dual-head robot it returns
        /// true with the first matching arm. It returns false when nothing matches or the
        /// controller is not a TerminalController.
        /// </summary>
        private bool TryGetRobotArmContext(out MachineObjectReference robotArm)
        {
            robotArm = null;
            var controller = this.screenModelRunningActivity.Controller as TerminalController;
            if (controller != null)
            {
                if (!controller.RobotArmModels.Any() || controller.DefaultRobotArmModel == null)
                {
                    return true;
                }

                if (!controller.RobotResources.IsDualHeadRobot)
                {
                    robotArm = controller.DefaultRobotArmModel.GetRobotArm().GetReference();
                    return true;
                }

                foreach (var robotArmModel in controller.RobotArmModels)
                {
                    // The counterpart is the first model on the other side (IsLeftArm differs). An
                    // arm is picked when the activity rejects its counterpart, or the arm is the
                    // target itself, or the target is part of the arm or its tool, or the target
                    // is its tool's dilutor. Example: if only the left arm is accepted, left is
                    // picked whichever arm the loop visits first.
                    var counterpart = controller.RobotArmModels.FirstOrDefault(model => model.IsLeftArm != robotArmModel.IsLeftArm);
                    var candidateRobotArm = robotArmModel.GetRobotArm().GetReference();
                    if (!this.IsCompatibleRobotArm(counterpart != null ? counterpart.GetRobotArm().GetReference() : null)
                        || candidateRobotArm.Equals(this.target.GetReference())
                        || this.IsTargetPartOfRobotArm(robotArmModel) || this.DoesTargetBelongToMountedTool(robotArmModel))
                    {
                        robotArm = candidateRobotArm;
                        return true;
                    }
                }
            }

            return false;
        }

        private bool IsCompatibleRobotArm(MachineObjectReference robotArmReference)
        {
            bool isCompatible;
            if (this.activity.HasParameter(ROBOT_ARM))
            {
                // Compatibility is probed by setting the reference on a throwaway ActivityData,
                // and any exception counts as incompatible. Activities without ROBOT_ARM accept
                // every arm.
                var dummyActivity = new ActivityData(this.activity);
                try
                {
                    dummyActivity.SetValue(ROBOT_ARM, robotArmReference);
                    isCompatible = true;
                }
                catch (System.Exception)
                {
                    isCompatible = false;
                }
            }
            else
            {
                return true;
            }

            return isCompatible;
        }

        private bool IsTargetPartOfRobotArm(IRobotArmModel robotArmModel)
        {
            // True when the target is the arm itself, when IsPartOf reports the target, or when
            // the target is the arm's mounted tool.
            return robotArmModel.GetRobotArm().GetReference().Equals(this.target.GetReference()) || 
                   robotArmModel.IsPartOf(this.target.GetReference()) || 
                   this.IsTargetMountedTool(robotArmModel);
        }

        private bool IsTargetMountedTool(IRobotArmModel robotArmModel)
        {
            // Only targets with the ITool capability are compared with the arm's mounted tool.
            // With no tool mounted, there is no match.
            if (this.target.MachineObjectDescription.HasCapability("ITool"))
            {
                var mountedTool = robotArmModel.MountedTool;
                if (mountedTool != null)
                {
                    return mountedTool.GetReference().Equals(this.target.GetReference());
                }

                return false;
            }

            return false;
        }

        private bool IsTargetDilutor
        {
            get
            {
                return this.target.MachineObjectDescription.HasCapability("IDilutor");
            }
        }

        private bool DoesTargetBelongToMountedTool(IRobotArmModel robotArmModel)
        {
            // A dilutor target belongs to the arm when the mounted IToolDilutor tool's Dilutor
            // value equals the target reference. A tool without that value gives false.
            const string DILUTOR = "Dilutor";

            if (this.IsTargetDilutor)
            {
                var mountedTool = robotArmModel.MountedTool;
                if (mountedTool != null && mountedTool.MachineObjectDescription.HasCapability("IToolDilutor"))
                {
                    MachineObjectReference dilutorReference = null;
                    if (mountedTool.TryGetValue(DILUTOR, out dilutorReference))
                    {
                        return this.target.GetReference().Equals(dilutorReference);
                    }
                }
            }

            return false;
        }

        private ITerminalUtilityTaskOverride GetUtilityTaskOverride()
        {
            var controller = this.screenModelRunningActivity.Controller as TerminalController;
            if (controller != null)
            {
                // The first extension on the target whose UtilityActivityName equals the activity
                // name wins. The method returns null when none matches or the controller is not a
                // TerminalController.
                foreach (var extension in controller.ExtensionRegistry.GetMachineObjectExtensions<ITerminalUtilityTaskOverride>(this.target.GetReference()))
                {
                    if (extension.UtilityActivityName == this.activity.ActivityName)
                    {
                        return extension;
                    }
                }
            }

            return null;
        }
        #endregion // Methods
    }
}
