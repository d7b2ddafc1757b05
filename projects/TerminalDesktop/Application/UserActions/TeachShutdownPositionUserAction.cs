/*
 * Teaches a shutdown position by starting a TeachShutdownPositionWorkflow, after every arm model
 * has been reloaded and found both calibrated and homed. The arm comes from TryGetRobotArmModel.
 * When that yields none, the workflow goes to a selector screen listing the left and right arm
 * resources. Only technician or expert roles see the action. On dual-head robots, execution also
 * requires taught references on both arms. A missing arm or drives that are not ready are reported
 * in an error dialog.
 */
using System;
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
    internal class TeachShutdownPositionUserAction : AbstractUserAction
    {
        public TeachShutdownPositionUserAction(ModuleScreenModel screenModel, IEnumerable<string> menuPath)
            : base(TerminalResources.MenuItem_TeachShutdownPosition, menuPath)
        {
            if (screenModel == null)
            {
                throw new ArgumentNullException("screenModel");
            }

            this.screenModel = screenModel;
        }

        public override bool HasPermission(AccessLevels role)
        {
            // Bitwise test: a role passes if it carries the technician bit or the expert bit.
            return ((role & AccessLevels.TechnicianUser) | (role & AccessLevels.ExpertUser)) > 0;
        }

        public override bool IsAvailable
        {
            get
            {
                var controller = this.screenModel.Controller;

                if (controller == null)
                {
                    return false;
                }

                return this.HasPermission(controller.UserRole);
            }
        }

        public override bool IsExecutable
        {
            get
            {
                var controller = this.screenModel.Controller;

                if (controller != null)
                {
                    bool executable = true;
                    // Dual-head gate: it stays false unless both a left and a right model are
                    // found. For example, a left reference X of 0 blocks execution even when the
                    // right-arm reference is set.
                    if (controller.RobotResources.IsDualHeadRobot)
                    {
                        executable = false;
                        IRobotArmModel left = controller.RobotArmModels.FirstOrDefault(model => model.IsLeftArm);
                        IRobotArmModel right = controller.RobotArmModels.FirstOrDefault(model => model.IsRightArm);

                        if (left != null && right != null)
                        {
                            executable = left.TeachingReference.QuantityX.ValueSI > 0 && right.IsTeachingReferenceRightArmSet;
                        }
                    }

                    // Single-head robots skip the reference checks but still need a left arm, an
                    // idle machine and no edit mode in progress.
                    return this.screenModel.IsMachineIdle() && controller.RobotResources.HasLeftRobotArm && !this.screenModel.IsInEditMode
                           && executable;
                }

                return false;
            }
        }

        public override void Execute()
        {
            TerminalController controller = this.screenModel.Controller;
            if (controller == null)
            {
                return;
            }

            if (controller.RobotResources.HasLeftRobotArm || controller.RobotResources.HasRightRobotArm)
            {
                // The flags are refreshed on each model first, so the All check below reads the
                // values just retrieved.
                foreach (IRobotArmModel model in controller.RobotArmModels)
                {
                    model.Reload();
                    model.RetrieveCalibrationAndHomingFlags();
                }

                // All is true for an empty sequence, so with no arm models this branch is taken.
                if (controller.RobotArmModels.All(item => item.IsRobotArmCalibrated && item.IsRobotArmHomed))
                {
                    TeachShutdownPositionWorkflow workflow = new TeachShutdownPositionWorkflow(controller);

                    IRobotArmModel arm;

                    // When an arm is returned, it is assigned and the workflow starts at once,
                    // with no selector shown.
                    if (TryGetRobotArmModel(out arm))
                    {
                        workflow.RobotArmModel = arm;
                        controller.StartWorkflow(workflow);
                    }
                    else
                    {
                        // Otherwise the workflow is handed to the selector view model instead of
                        // being started here; DefaultSelection 0 preselects the left arm.
                        controller.ActivateNextScreen(new RobotResourcesSelectorView(),
                                                      new RobotResourcesSelectorViewModel(workflow) { SelectorItems = new[] { controller.RobotResources.LeftRobotArm, controller.RobotResources.RightRobotArm }, DefaultSelection = 0 });
                    }
                }
                else
                {
                    // If every arm is calibrated, homing must be what failed, so the not-homed
                    // message is shown. Otherwise the not-calibrated message is shown, even when
                    // homing is also missing.
                    string message = controller.RobotArmModels.All(item => item.IsRobotArmCalibrated)
                                         ? ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotHomed)
                                         : ModelTranslations.FormatMessage(MessagesKeys.MessageDrivesNotCalibrated);
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
                }
            }
            else
            {
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, ModelTranslations.FormatMessage(MessagesKeys.MessageNoRobotArm));
            }
        }
    }
}
