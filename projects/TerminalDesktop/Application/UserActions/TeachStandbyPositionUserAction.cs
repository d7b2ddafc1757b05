using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Workflows;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.UserActions
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Represents an user action for teaching the standby position for SCARA robot arms
    /// (dual arm robot: teaching point for each arm, single arm robot: one teaching point).
    /// The user action can be activated directly as well as by selecting a robot arm object from a selection list.
    /// </summary>
    internal partial class TeachStandbyPositionUserAction : AbstractUserAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TeachStandbyPositionUserAction"/> class.
        /// </summary>
        /// <param name="screenModel">A reference to the related screen model object.</param>
        /// <param name="menuPath">The menu path to which the user action belongs.</param>
        public TeachStandbyPositionUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_TeachStandbyPosition, menuPath)
        {
            // Every member reads the controller and machine state through this model, so a null
            // model is rejected at construction rather than failing later on first use.
            if (screenModel == null)
            {
                throw new System.ArgumentNullException("screenModel");
            }

            this.screenModel = screenModel;
        }

        #region User Action Overrides

        /// <summary>
        /// Gets a value indicating whether this action has access rights regarding a given role.
        /// </summary>
        /// <param name="role">The current user role.</param>
        /// <returns>
        /// <c>true</c> if this action has access to the associated controller instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool HasPermission(AccessLevels role)
        {
            // AccessLevels is tested as a bit set. Any role that includes the Engineer bit passes,
            // whatever other bits it also carries.
            return (role & AccessLevels.Engineer) > 0;
        }

        /// <summary>
        /// Gets a value indicating whether the user action is available.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the user action is available; otherwise, <see langword="false"/>.
        /// </value>
        public override bool IsAvailable
        {
            get
            {
                var controller = this.screenModel.Controller;
                // With no controller there is no machine state to query, so the action is hidden
                // instead of throwing.
                if (controller == null)
                {
                    return false;
                }

                // Check the user role access rights
                return this.HasPermission(controller.UserRole);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user action can be executed.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the user action can be executed; otherwise, <see langword="false"/>.
        /// </value>
        public override bool IsExecutable
        {
            get
            {
                var controller = this.screenModel.Controller;
                if (controller == null)
                {
                    return false;
                }

                // This starts as true so a single arm robot is never blocked by the check. Only a
                // dual head robot must show that both arms have a teaching reference.
                bool isTeachingRightArmExecutable = true;
                if (controller.RobotResources.IsDualHeadRobot)
                {
                    // On a dual head robot the action stays disabled if either arm model is
                    // missing. It is also disabled if the left arm's teaching reference X is zero
                    // or less, or if the right arm does not report its reference as set.
                    isTeachingRightArmExecutable = false;
                    var leftArmModel = controller.RobotArmModels.FirstOrDefault(model => model.IsLeftArm);
                    var rightArmModel = controller.RobotArmModels.FirstOrDefault(model => model.IsRightArm);
                    if (leftArmModel != null && rightArmModel != null)
                    {
                        isTeachingRightArmExecutable = leftArmModel.TeachingReference.QuantityX.ValueSI > 0 && rightArmModel.IsTeachingReferenceRightArmSet;
                    }
                }

                // All four conditions must hold: the machine is idle, a left arm exists, the
                // screen is not in edit mode, and the dual arm check passes. A robot with only a
                // right arm never enables this action.
                return this.screenModel.IsMachineIdle() && controller.RobotResources.HasLeftRobotArm && !this.screenModel.IsInEditMode && isTeachingRightArmExecutable;
            }
        }

        /// <summary>
        /// Execute the user action.
        /// </summary>
        public override void Execute()
        {
            var controller = this.screenModel.Controller;
            if (controller == null)
            {
                return;
            }

            // Check for availability of the robot arm
            if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
            {
                // Each arm model is reloaded and its flags refreshed before they are tested, so
                // the calibration and homing check below sees current drive state.
                foreach (var model in controller.RobotArmModels)
                {
                    model.Reload();
                    model.RetrieveCalibrationAndHomingFlags();
                }

                // Check for calibration and homing state of the drives
                if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
                {
                    IRobotArmModel armModel;

                    // Add workflow for teaching left arm and right arm (if dual arm)
                    TeachStandbyPositionWorkflow workflow = new TeachStandbyPositionWorkflow(controller);
                    // A true result is handled as a single arm robot. Otherwise the user picks an
                    // arm, with the left arm preselected at index 0, and the chosen arm goes into
                    // the same workflow.
                    if (TryGetRobotArmModel(out armModel))
                    {
                        // Single arm robot
                        workflow.RobotArmModel = armModel;
                        controller.StartWorkflow(workflow);
                    }
                    else
                    {
                        // Dual arm robot
                        controller.ActivateNextScreen(new RobotResourcesSelectorView(), new RobotResourcesSelectorViewModel(workflow)
                        {
                            SelectorItems = new MachineObjectReference[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm },
                            DefaultSelection = 0
                        });
                    }
                }
                else
                {
                    // Show error message
                    string howToTranslate = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated) ?
                        ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                        : ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                    // Calibration is reported first. The homing message is shown only when every
                    // arm is already calibrated.
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, howToTranslate);
                }
            }
            else
            {
                // No robot arm available
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
            }
        }

        #endregion
    }
}
